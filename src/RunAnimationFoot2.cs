/*
 * Runs the same 21-frame foot swing as RunAnimationFoot1 with the X offsets swapped, so this foot
 * starts at 2 and moves to -2.
 */
using UnityEngine;

[System.Serializable]
public class RunAnimationFoot2 : MonoBehaviour
{

    public bool isMoving;
    public int t;


    // Use this for initialization
    virtual public void Start()
    {
    }

    // Update is called once per frame
    virtual public void Update()
    {
        // Each component keeps its own t; releasing all four buttons zeroes it, so the next press
        // always starts at the X = 2 pose on t = 1.
        t++;

        if (Input.GetButton("w") || Input.GetButton("a") || Input.GetButton("s") || Input.GetButton("d"))
        {
            isMoving = true;
        }
        else
        {
            isMoving = false;
        }

        if (isMoving == true && t > 0 && t < 10)
        {
            transform.localPosition = new Vector3(2, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        if (isMoving == true && t > 10 && t < 20)
        {
            transform.localPosition = new Vector3(-2, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        // The counter is zeroed here before the idle pose below is applied, and also once a held
        // cycle reaches t = 21.
        if (isMoving == false || t > 20)
        {
            t = 0;
        }

        if (isMoving == false)
        {
            transform.localPosition = new Vector3(0, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

    }
}

/*
 * Mirrors RunAnimationHand1 in time, with the rest pose for t of 1 to 9 and a raised pose at (13,
 * 12.5, -6) for 11 to 19, so two hands with matching counters alternate.
 */
using UnityEngine;

[System.Serializable]
public class RunAnimationHand2 : MonoBehaviour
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
            transform.localPosition = new Vector3(0, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        if (isMoving == true && t > 10 && t < 20)
        {
            transform.localPosition = new Vector3(13, 12.5f, -6);
            transform.localRotation = new Quaternion(0, 0, 90, 90);
        }

        // Reset on release or at t = 21; the next press starts again from the rest pose on t = 1.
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

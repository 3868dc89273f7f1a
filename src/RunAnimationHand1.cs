/*
 * While w, a, s or d is held, moves a hand between a raised pose at (13, 12.5, 8) with its own
 * rotation and the local origin, using the same 21-frame counter as the foot scripts; with nothing
 * held it stays at the origin.
 */
using UnityEngine;

[System.Serializable]
public class RunAnimationHand1 : MonoBehaviour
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

        // The hand is raised for t of 1 to 9 and at rest for 11 to 19; on frames 10 and 20 it
        // keeps the previous frame's pose.
        if (isMoving == true && t > 0 && t < 10)
        {
            transform.localPosition = new Vector3(13, 12.5f, 8);
            transform.localRotation = new Quaternion(0, 0, 90, 90);
        }

        if (isMoving == true && t > 10 && t < 20)
        {
            transform.localPosition = new Vector3(0, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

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

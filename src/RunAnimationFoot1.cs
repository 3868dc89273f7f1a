/*
 * Swings a foot between local X of -2 and 2 while any of the w, a, s or d buttons is held, and
 * puts it back at the local origin once none is held.
 */
using UnityEngine;

[System.Serializable]
public class RunAnimationFoot1 : MonoBehaviour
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

        // Timing is counted in frames: t of 1 to 9 sets the left pose and 11 to 19 the right,
        // while at 10 and 20 neither range matches and the previous pose holds.
        if (isMoving == true && t > 0 && t < 10)
        {
            transform.localPosition = new Vector3(-2, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        if (isMoving == true && t > 10 && t < 20)
        {
            transform.localPosition = new Vector3(2, 0, 0);
            transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        // When a held cycle pushes t to 21 it drops back to 0, so one swing lasts 21 frames.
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

/*
 * Manages the held weapon. Start spawns nullweapon, and each Update moves the object tagged "gun"
 * to weaponLocation with a height offset chosen by cam. A call to Gun sets weaponCollect, and the
 * next Update destroys the current gun and spawns one of four weapon prefabs at random. Cam1 to
 * Cam3 change the offset mode. Spawned copies are never stored and are reached only through the
 * "gun" tag, so every prefab used here has to carry that tag for the per-frame placement to find
 * it.
 */
using UnityEngine;

[System.Serializable]
public class WeaponScript : MonoBehaviour
{
    public int itemNumber;
    public GameObject weapon;
    public GameObject weaponLocation;
    public AudioSource audio1;
    public GameObject taser;
    public GameObject paintballGun;
    public GameObject potatoCannon;
    public GameObject fireExtinguisher;
    public GameObject nullweapon;
    /// <summary>
    /// Offset mode: 1 lifts the gun 1.5 units above weaponLocation, 2 and 3 lift it by 1, and any
    /// other value leaves the gun in place.
    /// </summary>
    public int cam;
    public bool weaponCollect;
   
	// Use this for initialization
	virtual public void Start ()
	{
        
        cam = 1;
        
        weapon = nullweapon;

        // The copy returned by Instantiate is discarded; later steps locate it by tag.
        Instantiate(weapon, weaponLocation.transform.position, weaponLocation.transform.rotation);


	}
	
	// Update is called once per frame
	virtual public void Update ()
	{
		if(cam == 1)
        {
            // The gun copies weaponLocation's rotation, then turns -90 degrees about its own up
            // axis.
            GameObject.FindWithTag("gun").transform.position = weaponLocation.transform.position + new Vector3(0, 1.5f, 0);
            GameObject.FindWithTag("gun").transform.rotation = weaponLocation.transform.rotation;
            GameObject.FindWithTag("gun").transform.Rotate(Vector3.up * -90);
        }
         if(cam == 2)
        {
           GameObject.FindWithTag("gun").transform.position = weaponLocation.transform.position + new Vector3(0, 1, 0);
           GameObject.FindWithTag("gun").transform.rotation = weaponLocation.transform.rotation;
           GameObject.FindWithTag("gun").transform.Rotate(Vector3.up * -90);

        }
         if (cam == 3)
        {
            GameObject.FindWithTag("gun").transform.position = weaponLocation.transform.position + new Vector3(0, 1, 0);
            GameObject.FindWithTag("gun").transform.rotation = weaponLocation.transform.rotation;
            GameObject.FindWithTag("gun").transform.Rotate(Vector3.up * -90);

        }

        // The integer overload of Random.Range excludes the upper bound, so itemNumber is 1 to 4
        // and is drawn every frame. Because every value has a branch, a pending swap always
        // happens in the same Update: 1 gives paintballGun, 2 potatoCannon, 3 fireExtinguisher and
        // 4 taser, each with chance 1 in 4.
        itemNumber = Random.Range(1, 5);

        if (weaponCollect == true)
        {
            if (itemNumber == 4)
            {
                weapon = taser;

                // Destroy takes effect at the end of the frame, so by the next Update the old copy
                // is gone.
                Destroy(GameObject.FindWithTag("gun"));

                Instantiate(weapon, weaponLocation.transform.position, weaponLocation.transform.rotation);
                // Clearing the flag turns any number of Gun calls before one Update into a single
                // swap.
                weaponCollect = false;
            }

            else if (itemNumber == 1)
            {
                weapon = paintballGun;

                Destroy(GameObject.FindWithTag("gun"));

                Instantiate(weapon, weaponLocation.transform.position, weaponLocation.transform.rotation);
                weaponCollect = false;
            }

            else if (itemNumber == 2)
            {
                weapon = potatoCannon;

                Destroy(GameObject.FindWithTag("gun"));

                Instantiate(weapon, weaponLocation.transform.position, weaponLocation.transform.rotation);
                weaponCollect = false;
            }
            else if (itemNumber == 3)
            {
                weapon = fireExtinguisher;

                Destroy(GameObject.FindWithTag("gun"));

                Instantiate(weapon, weaponLocation.transform.position, weaponLocation.transform.rotation);
                weaponCollect = false;
            }

            
            
        }
	}

    /// <summary>
    /// Marks a swap as due for the next Update and plays audio1; WeaponPickup sends a message with
    /// this name.
    /// </summary>
    virtual public void Gun()
    {
        weaponCollect = true;
        audio1.Play();
    }

    virtual public void Cam1()
    {
        cam= 1;
    }

    virtual public void Cam2()
    {
        cam = 2;
    }
     virtual public void Cam3()
    {
        cam = 3;
    }
}

/*
 * A pickup that spins r degrees about Y per frame; on touching the object tagged "player" it sends
 * that object a Gun message and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class WeaponPickup : MonoBehaviour
{

	public  float r = 5;
	public GameObject gun;

	virtual public void Start()
	{
	
	}
	
	virtual public void Update()
	{
		transform.Rotate(0, r, 0);
	}

	virtual public void OnTriggerEnter(Collider col)
	{
		// FindWithTag returns a single tagged object, and only a collider on that object triggers
		// the pickup.
		if(col.gameObject == GameObject.FindWithTag("player"))
		{
            gun = GameObject.FindWithTag("player");
            gun.gameObject.SendMessage("Gun");

			Destroy(gameObject);
		}
	}
}

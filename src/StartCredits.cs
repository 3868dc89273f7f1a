/*
 * Plays audio1, then loads the "credits" scene when this collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class StartCredits : MonoBehaviour
{

	virtual public void Start()
	{
	
	}
	
	virtual public void Update()
	{
	
	}


	virtual public void OnMouseDown()
	{
		audio1.Play ();
		Application.LoadLevel("credits");
	}

	public AudioSource audio1;
	


}

/*
 * Plays audio1, then loads the "controls" scene when this collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class StartControls : MonoBehaviour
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
		Application.LoadLevel("controls");
	}

	public AudioSource audio1;
	

}

/*
 * Plays audio1, then loads the "scene 1" scene when this collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class StartGame : MonoBehaviour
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
		Application.LoadLevel("scene 1");
	}

	public AudioSource audio1;
	

}

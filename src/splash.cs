/*
 * Unity runs this IEnumerator Start as a coroutine, so the mainMenu scene loads three seconds
 * after the scene begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splash : MonoBehaviour
{

	virtual public IEnumerator Start()
	{
		yield return new WaitForSeconds(3);

		Application.LoadLevel("mainMenu");

	}
	
	virtual public void Update()
	{
	
	}
}

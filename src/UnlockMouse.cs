/*
 * Makes the cursor visible and unlocked on every frame, so any lock set elsewhere lasts only until
 * this runs.
 */
using UnityEngine;

[System.Serializable]
public class UnlockMouse : MonoBehaviour
{


	virtual public void Start()
	{
	
	}
	
	virtual public void Update()
	{
		Cursor.visible = true;

		Cursor.lockState = CursorLockMode.None;
	}
}

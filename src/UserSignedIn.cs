/*
 * On each frame, writes into t whether the GameJolt API manager currently has a user.
 */
using UnityEngine;
using UnityEngine.UI;
using GameJolt.API;
using GameJolt.API.Core;

[System.Serializable]
public class UserSignedIn : MonoBehaviour
{
	public bool isSignedIn;
	public Text t;

	virtual public void Start()
	{
	
	}
	


	virtual public void Update()
	{
		// A non-null CurrentUser counts as signed in.
		isSignedIn = (MonoSingleton<GameJolt.API.Manager>.Instance.CurrentUser != null);
	
		if (isSignedIn)
		{
			t.text = "Signed in to GameJolt!" ;
		}
		else
		{
			t.text = "Not Signed in to GameJolt!" ;
		}
	
	}
}

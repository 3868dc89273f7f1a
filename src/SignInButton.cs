/*
 * Opens the GameJolt sign-in window through the UI manager singleton when this collider is
 * clicked.
 */
using UnityEngine;

[System.Serializable]
public class SignInButton : MonoBehaviour {
  virtual public void Start () 
  {
  
  }
  
  virtual public void Update () 
  {
  
  }

  virtual public void OnMouseDown () {
     GameJolt.API.Core.MonoSingleton<GameJolt.UI.Manager>.Instance.ShowSignIn();   
  }

} 

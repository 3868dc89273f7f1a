/*
 * Opens the GameJolt leaderboard window when this object's collider is clicked.
 */
using UnityEngine;

[System.Serializable]
public class ShowScores : MonoBehaviour {
  virtual public void Start () 
  {
  
  }
  
  virtual public void Update () 
  {
  
  }

  virtual public void OnMouseDown () {
     GameJolt.API.Core.MonoSingleton<GameJolt.UI.Manager>.Instance.ShowLeaderboards();   
  }

} 

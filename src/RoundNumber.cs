/*
 * Shows the round number in a UI Text each frame; a NewRound message, as RoundController sends,
 * adds one.
 */
using UnityEngine;
using UnityEngine.UI;
 [System.Serializable]
public class RoundNumber : MonoBehaviour 
{
public int round = 1;
public UnityEngine.UI.Text t;
public virtual void Update () 
    {
        t.text = round.ToString();
}
    public virtual void NewRound () 
    {
        round++;
}
}

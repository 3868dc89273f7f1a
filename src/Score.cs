/*
 * Holds the count in s, redraws it each frame as "Subs:" plus the number, and each frame forwards
 * it to the Health object as a Score message. Add1 and the coroutines raise the count and play a
 * click pattern on audio1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Score : MonoBehaviour
{
    public Text t;
    public int s;
    public AudioSource audio1;
    public GameObject Health;



    // Use this for initialization 
    virtual public void Start()
    {
        t.text = "Subs:0";
         
    }

    // Update is called once per frame
    virtual public void Update()
    {
        t.text = "Subs:" + s.ToString();

        // SendMessage calls a method named Score on the components of Health every frame.
        Health.gameObject.SendMessage("Score", s);

    }

    virtual public void Add1()
    {
        s++;
        audio1.Play();
    }

    /// <summary>
    /// The body runs only when started with StartCoroutine; a plain call builds the iterator and
    /// leaves s unchanged.
    /// </summary>
    virtual public IEnumerator Add10()
    {
        s = s + 10;
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
    }

    /// <summary>
    /// Adds 25, then plays the sound four times 0.02 s apart; calling Play on an AudioSource that
    /// is already sounding restarts the clip.
    /// </summary>
    virtual public IEnumerator Add100()
    {
        s = s + 25;
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
    }

    /// <summary>
    /// Adds 100 and plays the sound 11 times with ten 0.02 s gaps, about 0.2 s in all.
    /// </summary>
    virtual public IEnumerator Add1000()
    {
        s = s + 100;
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
        yield return new WaitForSeconds(0.02f);
        audio1.Play();
    }


}

/*
 * Cycles the renderer's main texture through t1 to t4 as a slideshow counted in frames.
 */
using UnityEngine;

[System.Serializable]
public class TVScreen : MonoBehaviour
{
	public  Texture t1;
	public  Texture t2;
	public  Texture t3;
	public  Texture t4;
	public int time;

	virtual public void Start()
	{

	}
	
	virtual public void Update()
	{
		// time goes 2, 4, 6, 8 for t1, 12 to 18 for t2, and so on; at 10, 20, 30 and 40 no range
		// matches and the texture holds, and at 42 it returns to 0.
		time = time + 2;

		if (time > 0 && time < 10)
		{
			GetComponent<Renderer>().material.mainTexture = t1;
		}

		if (time > 10 && time < 20)
		{
			GetComponent<Renderer>().material.mainTexture = t2;
		}

		if (time > 20 && time < 30)
		{
			GetComponent<Renderer>().material.mainTexture = t3;
		}

		if (time > 30 && time < 40)
		{
			GetComponent<Renderer>().material.mainTexture = t4;
		}

		if (time > 40)
		{
			time = 0;
		}
	}
}

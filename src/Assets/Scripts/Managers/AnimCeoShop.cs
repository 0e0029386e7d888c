/*
 * Fades a scroll mask along with the "SHOP izlazi" clip. The event methods set the sign of
 * alphaGradient, and while the mask is active Update adds that value to the mask's alpha every
 * frame.
 */
using UnityEngine;

public class AnimCeoShop : MonoBehaviour {

	public GameObject maskaScroll;
	float alphaGradient=6f;

	// Use this for initialization
	void Start () {
		maskaScroll = GameObject.Find("MaskaScroll");
		maskaScroll.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	if (maskaScroll.activeSelf)
		{
		// At 6/255 per frame, the fade-in stops once another step would pass 200/255. A fade-out
		// step that would reach zero or below deactivates the mask instead of going negative.
		if (maskaScroll.GetComponent<Renderer>().material.color.a + alphaGradient > 0)
			{
			if (maskaScroll.GetComponent<Renderer>().material.color.a + alphaGradient < (200.0f/255.0f))
				{
				maskaScroll.GetComponent<Renderer>().material.color = new Color(maskaScroll.GetComponent<Renderer>().material.color.r, maskaScroll.GetComponent<Renderer>().material.color.g, maskaScroll.GetComponent<Renderer>().material.color.b, maskaScroll.GetComponent<Renderer>().material.color.a + alphaGradient);
				}
			}
			else
			{
			maskaScroll.SetActive(false);
			}
		}
	}

	public void StartEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["SHOP izlazi"].speed == 1)
		{ 
		alphaGradient = 6 / 255.0f;
		maskaScroll.SetActive(true);
		}
	}

	public void EndEvent()
	{
		if (this.gameObject.GetComponent<Animation>()["SHOP izlazi"].speed == -1)
		{
			// A reverse run fades the mask out, and in LAKOVI or PATERNS mode it also replays
			// "izalzi lak" on "Lak holder".
			alphaGradient = (-6 / 255.0f);

			if (ModeManager.mode == "LAKOVI" || ModeManager.mode == "PATERNS")
			{
				Debug.Log("izalzi lak");
				GameObject.Find("Lak holder").GetComponent<Animation>().PlayFromStart("izalzi lak");
			}
		}
	}
}

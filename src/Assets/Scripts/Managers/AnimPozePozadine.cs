/*
 * Switches between two slide-out clips on one Animation, "Poze izlaze" and "Pozadine izlaze".
 * Clicking the closed one first rewinds the open one with PlayFromEnd, and the start event for
 * that reverse run then opens the requested clip. The colliders on the POZE and POZADINE children
 * stay off until a forward run ends. SetPoza sets the hand's Animator integers, and SetPozadina
 * changes the WorldSphere texture and tint.
 */
using UnityEngine;

public class AnimPozePozadine : MonoBehaviour {

	bool isPosesPresed;
	bool isPozadinePresed;

	/// <summary>
	/// Starts as "Poza1", so choosing Poza1 first counts as no change.
	/// </summary>
	string lastPoza = "Poza1";

	public void OnClickPoze()
	{
		// The other panel is open, so rewind it first. StartEventPozadine then sees the reverse
		// run and opens "Poze izlaze".
		if (isPozadinePresed)
		{
			isPozadinePresed = false;
			// Both child colliders stay off until EndEventPoze or EndEventPozadine sees a forward
			// run and turns them back on.
			DisableColliders();
			gameObject.GetComponent<Animation>().PlayFromEnd("Pozadine izlaze");
		}
		else
		{
			if (!isPosesPresed)
			{
			isPosesPresed = true;
			DisableColliders();
			gameObject.GetComponent<Animation>().PlayFromStart("Poze izlaze");
			}
			else
			{
				Debug.Log("PozePretisnute");
			}
		}
	}

	public void OnClickPozadine()
	{
		if (isPosesPresed)
		{
			isPosesPresed = false;
			DisableColliders();
			GetComponent<Animation>().PlayFromEnd("Poze izlaze");
		}
		else
		{
			if (!isPozadinePresed)
			{
			isPozadinePresed = true;
			DisableColliders();
			gameObject.GetComponent<Animation>().PlayFromStart("Pozadine izlaze");
			}
		}
	}

	void DisableColliders()
	{
		this.transform.FindChild("POZADINE").GetComponent<BoxCollider>().enabled = false;
		this.transform.FindChild("POZE").GetComponent<BoxCollider>().enabled = false;
	}

	void EnableColliders()
	{
		this.transform.FindChild("POZADINE").GetComponent<BoxCollider>().enabled = true;
		this.transform.FindChild("POZE").GetComponent<BoxCollider>().enabled = true;
	}

	public void StartEventPozadine()
	{
		// Speed -1 means OnClickPoze rewound this clip, so this event chains into opening the
		// other one.
		if (this.gameObject.GetComponent<Animation>()["Pozadine izlaze"].speed == -1)
		{
			isPosesPresed = true;
			DisableColliders();
			gameObject.GetComponent<Animation>().PlayFromStart("Poze izlaze");
		}
	}

	public void StartEventPoze()
	{
		if (this.gameObject.GetComponent<Animation>()["Poze izlaze"].speed == -1)
		{
			isPozadinePresed = true;
			DisableColliders();
			gameObject.GetComponent<Animation>().PlayFromStart("Pozadine izlaze");
		}
	}

	public void EndEventPozadine()
	{
		// Only a forward run turns the colliders back on. A reverse run instead hands over to the
		// other clip through the start events.
		if (this.gameObject.GetComponent<Animation>()["Pozadine izlaze"].speed == 1)
		{
			EnableColliders();
		}
	}

	public void EndEventPoze()
	{
		if (this.gameObject.GetComponent<Animation>()["Poze izlaze"].speed == 1)
		{
			EnableColliders();
		}
	}
	
	public void SetPoza(string pozaName)
	{
		// Choosing the current pose again only logs.
		if (lastPoza != pozaName)
		{
			Debug.Log("SetPoza " + pozaName);
			lastPoza = pozaName;
			// "flag" is set to the previous "flagPoza" plus 2, before "flagPoza" is updated. For
			// example, going from Poza1 to Poza3 sets flag to 3 and then flagPoza to 3.
			int lastFlagPoza = GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().GetInteger("flagPoza");
			GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flag", lastFlagPoza+2);

		// A name other than Poza1 to Poza4 still updates lastPoza and "flag" but leaves "flagPoza"
		// as it was.
		switch (pozaName) {
		case "Poza1":
			GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flagPoza",1);
			break;
		case "Poza2":
			GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flagPoza",2);
			break;
		case "Poza3":
			GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flagPoza",3);
			break;
		case "Poza4":
			GameObject.Find("HandLoRezNailsHiRezLinked06 1").GetComponent<Animator>().SetInteger("flagPoza",4);
			break;
		}
		}
		else
		{
			Debug.Log("Ista Poza");
		}
	}

	public void SetPozadina(string pozadinaName)
	{
		Texture2D txt = null;
		// The default tint is grey at 98/255. Every case below except pozadina1 replaces it.
		Color newCol = new Color(98.0f/255.0f,98.0f/255.0f,98.0f/255.0f);
		
		switch (pozadinaName) {
		case "pozadina1":
			txt = (Texture2D)Resources.Load("Texture/back_Default");
			break;
		case "pozadina2":
			txt = (Texture2D)Resources.Load("Texture/back_Svetalca");
			newCol = new Color(38.0f/255.0f,4.0f/255.0f,19.0f/255.0f);
			break;
		case "pozadina3":
			txt = (Texture2D)Resources.Load("Texture/back_Towel");	
			newCol = new Color(73.0f/255.0f,24.0f/255.0f,35.0f/255.0f);
			break;
		case "pozadina4":
			txt = (Texture2D)Resources.Load("Texture/back_WhiteSatin");	
			newCol = new Color(111.0f/255.0f,85.0f/255.0f,91.0f/255.0f);
			break;
		}

		// An unknown name, or a texture that fails to load, keeps the sphere's current texture,
		// but the tint below is still applied.
		if (txt!=null)
		{
			GameObject.Find("WorldSphere").GetComponent<Renderer>().material.SetTexture("_node_2",txt);
		}

		GameObject.Find("WorldSphere").GetComponent<Renderer>().material.SetColor("_node_41",newCol);
	}
}

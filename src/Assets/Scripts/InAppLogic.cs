using UnityEngine;

// Panel sa novcicima (video, preuzimanje, prijava, poziv, deljenje) na "IN App Holder levi"
public class InAppLogic : MonoBehaviour
{
	public GameObject maska;	// "MaskaInAppInterface", aktivna dok je panel otvoren
	public GameObject login;
	public GameObject invate;
	public GameObject share;

	void Awake()
	{
		if(maska == null)
		{
			maska = transform.FindChild("MaskaInAppInterface").gameObject;
		}
		maska.SetActive(false);
	}

	public void ShowInAppHolder()
	{
		maska.SetActive(true);
		Animation animacija = GetComponent<Animation>();
		if(animacija != null)
		{
			animacija.PlayFromStart("In app levi");
		}
		SoundManager.PlayPopout();
	}

	public void HideInAppHolder()
	{
		maska.SetActive(false);
		Animation animacija = GetComponent<Animation>();
		if(animacija != null)
		{
			animacija.PlayFromEnd("In app levi");
		}
	}
}

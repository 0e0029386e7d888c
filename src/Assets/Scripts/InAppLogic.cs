using UnityEngine;

// Panel sa novcicima (video, preuzimanje, prijava, poziv, deljenje) na "IN App Holder levi"
public class InAppLogic : MonoBehaviour
{
	public GameObject maska;	// "MaskaInAppInterface", aktivna dok je panel otvoren
	public GameObject login;
	public GameObject invate;
	public GameObject share;

	public void ShowInAppHolder()
	{
		maska.SetActive(true);
		SoundManager.PlayPopout();
	}

	public void HideInAppHolder()
	{
		maska.SetActive(false);
	}
}

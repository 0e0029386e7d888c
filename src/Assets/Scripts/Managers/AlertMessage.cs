/*
 * Shows a popup alert on one object kept across scene loads. SetAlertText hands the text to
 * LanguageManager and calls ShowAlert, which picks one of two fixed positions depending on whether
 * "MENI prvi" exists. ShowAlert then plays "Popup reset" and schedules HideAlert three seconds
 * later. Start must run before SetAlertText, because langManager is looked up there.
 */
using UnityEngine;
using System.Collections;

public class AlertMessage : MonoBehaviour {

	LanguageManager langManager;

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);

		// A copy from a later scene finds the first one and destroys itself, so only the earliest
		// instance survives.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {

		langManager = GameObject.Find("LanguageManager").GetComponent<LanguageManager>();

	}
	
	public void ShowAlert()
	{
		if (GameObject.Find("MENI prvi") != null)
		{
			this.transform.localPosition = new Vector3(-108.92f,1.252f,18.944f);
		}
		else
		{
			this.transform.localPosition = new Vector3(-165.8767f,2.4698f,-7.213207f);
		}

		this.GetComponent<Animation>().PlayFromStart("Popup reset");
		// Stopping first restarts the three-second timer, so each new alert stays up the full
		// time.
		StopCoroutine("HideAlertAfterWait");
		StartCoroutine("HideAlertAfterWait",3.0f);
	}

	IEnumerator HideAlertAfterWait(float time)
	{
		yield return new WaitForSeconds(time);
		HideAlert();
	}

	public void HideAlert()
	{
		this.transform.localPosition = new Vector3(-108.92f,19.1f,27.22f);
		this.GetComponent<Animation>().PlayFromEnd("Popup reset");
	}

	public void SetAlertText(string text)
	{
		langManager.SetTextMesh(this.transform.FindChild("New Text").gameObject,text);
		ShowAlert();
	}
}

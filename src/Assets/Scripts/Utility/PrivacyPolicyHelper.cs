/*
 * Opens policyURL with Application.OpenURL when the object's collider receives a mouse press.
 */
using UnityEngine;

public class PrivacyPolicyHelper : MonoBehaviour {
	public string policyURL = string.Empty;
	
	void OnMouseDown () {
		Application.OpenURL(policyURL);
	}

}

/*
 * Lets the user select a placed gem in edit mode. Each press raycasts the gem layer; a hit moves
 * the interface's edit popup to the gem's screen position and a miss moves it to a fixed
 * off-screen point. The last gem chosen, by click or by Jewel.SetJewel, is kept for RemoveJewel.
 */
using UnityEngine;

public class Jewelovanje : MonoBehaviour {
	public static bool isInJewelMode = false;
	
	public Camera kamera;
	
	RaycastHit pogodak;
	
	GameObject jewel;
	
	public GameObject maskaScroll;
	
	Vector3 prethodnaPozicija = new Vector3(0,0,0);
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored while a removal is in progress, outside edit mode, or while the scroll
		// mask is active.
		if(Interfejs.isJewelRemovePresed || !InterfejsAnimacije.isInEditMode || maskaScroll.activeSelf)	return;
		
		if(Input.GetMouseButtonDown (0))
		{
			prethodnaPozicija = Input.mousePosition;
			
			jewel = PronadjiJewel(Input.mousePosition);
			
			if(jewel != null)
			{
				ShowJewelEditCommandHolder(jewel);
			}
			else
			{
				GameObject.Find ("Interfejs kamera").GetComponent<Interfejs>().SetJewelEditComandHolder (new Vector3(500, 500, 0));
			}
		}
	}
	
	GameObject PronadjiJewel(Vector3 rayVector)
	{
		// Only layer 16 is hit, up to 500 units from kamera.
		int layerMask = 1 << 16;
		
		if (Physics.Raycast (kamera.ScreenPointToRay(rayVector), out pogodak, 500, layerMask)) 
		{
			return pogodak.collider.gameObject;
		}
		
		return null;
	}
	
	public void ShowJewelEditCommandHolder(GameObject tempJewel)
	{
		jewel = tempJewel;
		
		GameObject.Find ("Interfejs kamera").GetComponent<Interfejs>().SetJewelEditComandHolder (kamera.WorldToScreenPoint(jewel.transform.position));
	}
	
	/// <summary>
	/// Acts on the last selected gem, so a gem must have been chosen first.
	/// </summary>
	public void RemoveJewel()
	{
		jewel.GetComponent<Jewel>().RemoveJewel();
	}
}

/*
 * Holds one gem slot. Setting a JewelItem builds the ring and optional rhinestone from meshes and
 * materials found by name, and turns the slot's renderers and collider on. Removing one turns them
 * off. The ring renderer's enabled state is the slot's "occupied" flag, which GetJewel reads.
 * After each set it asks Jewelovanje to place the edit popup at the slot.
 */
using UnityEngine;

public class Jewel : MonoBehaviour {
	public JewelItem dataItem;
	
	Transform ringsMesh;
	
	void Awake()
	{
		// Each slot starts empty, with its renderers and collider off.
		RemoveJewel();

		ringsMesh = GameObject.Find ("RingsMesh").transform;
	}
	

	
	/// <summary>
	/// Returns null for an empty slot even if dataItem still holds an earlier value.
	/// </summary>
	public JewelItem GetJewel()
	{
		if(transform.FindChild("RingWithStone").GetComponent<Renderer>().enabled)
		{
			return dataItem;
		}
		else
		{
			return null;
		}
	}
	
	public void SetJewel(JewelItem data)
	{
		dataItem = data;
		
		// The three material names become the ring's three material slots, in order 0, 1, 2.
		Material mat = (Material)Resources.Load("Material/"+dataItem.materialDragulj0);
		
		Material mat2 = (Material)Resources.Load("Material/"+dataItem.materialDragulj1);
		
		Material mat3 = (Material)Resources.Load("Material/"+dataItem.materialDragulj2);
		
		Material[] untreatedRingMaterial = new Material[3];
		
		untreatedRingMaterial[0] = mat;
		untreatedRingMaterial[1] = mat2;
		untreatedRingMaterial[2] = mat3;
		
		// The cached transform is looked up again if SetJewel runs before Awake has filled it.
		if(ringsMesh == null)
		{
			ringsMesh = GameObject.Find ("RingsMesh").transform;
		}
		
		transform.FindChild("RingWithStone").GetComponent<MeshFilter>().mesh = ringsMesh.FindChild(dataItem.mesh).GetComponent<MeshFilter>().mesh;
		transform.FindChild("RingWithStone").GetComponent<MeshRenderer>().materials = untreatedRingMaterial;
		
		transform.FindChild("RingWithStone").GetComponent<Renderer>().enabled = true;
		// The collider is enabled so Jewelovanje's layer 16 raycast can pick the slot.
		GetComponent<Collider>().enabled = true;
		
		// Only the first rhinestone in the list is shown; an empty list hides the rhinestone.
		if(dataItem.listCirkon.Count > 0)
		{
			CirkonItem tempCirkon;
			
			tempCirkon = dataItem.listCirkon[0];
			
			transform.FindChild("Rhinestone").GetComponent<MeshFilter>().mesh = GameObject.Find ("RhinestonesMesh").transform.FindChild(tempCirkon.mesh).GetComponent<MeshFilter>().mesh;
			transform.FindChild("Rhinestone").GetComponent<Renderer>().material.SetColor("_BaseColor", tempCirkon.baseColor);
			
			transform.FindChild("Rhinestone").GetComponent<Renderer>().enabled = true;
		}
		else{
			transform.FindChild("Rhinestone").GetComponent<Renderer>().enabled = false;
		}
		
		GameObject.Find ("Farbanje").GetComponent<Jewelovanje> ().ShowJewelEditCommandHolder (gameObject);	// Kreira se popoup za jewel i setuje se dragulj
	}
	
	public void RemoveJewel()
	{
		Debug.Log("RemoveJewel "+transform.name);
		
		transform.FindChild("RingWithStone").GetComponent<Renderer>().enabled = false;
		transform.FindChild("Rhinestone").GetComponent<Renderer>().enabled = false;
		
		GetComponent<Collider>().enabled = false;
	}
	
	public void StartEvent()
	{
		
		// Switches to the idle clip only when the appear clip's speed is -1.
		if(GetComponent<Animation>()["Gem se pojavljuje"].speed == -1)
		{
			GetComponent<Animation>().PlayFromStart("Idle Gems");
		}
	}
}

/*
 * Shows one rhinestone. SetCirkon takes the mesh from the child of RhinestonesMesh named by the
 * item and sets the base color, and SetCirkonXML also applies the stored transform. GetDataItem
 * writes the current transform back into the item it holds.
 */
using UnityEngine;

public class Cirkon : MonoBehaviour {
	public CirkonItem dataItem;

	Transform rhinstoneMesh;

	void Awake(){
		rhinstoneMesh = GameObject.Find ("RhinestonesMesh").transform; 
	}

	public void SetCirkon(CirkonItem data){
		dataItem = data;
		
		gameObject.GetComponent<MeshFilter> ().mesh = rhinstoneMesh.FindChild (dataItem.mesh).GetComponent<MeshFilter> ().mesh;
		
		gameObject.GetComponent<Renderer> ().material.SetColor ("_BaseColor", dataItem.baseColor);
		
		
	}
	
	public void SetCirkonXML(CirkonItem data){
		SetCirkon (data);
		
		transform.localScale=data.localScale;
		transform.localEulerAngles=data.localRotation;
		transform.localPosition=data.localPosition;
		
	}

	public CirkonItem GetDataItem(){
		dataItem.localPosition = transform.localPosition;
		dataItem.localRotation = transform.localEulerAngles;
		dataItem.localScale = transform.localScale;

		// Returns the held object itself, not a copy, so the caller shares it with this component.
		return dataItem;
	}

	public void StartEvent(){
		
		
		if (this.gameObject.GetComponent<Animation>()["Gem se pojavljuje"].speed == -1) {
			
			this.gameObject.GetComponent<Animation>().PlayFromStart("Idle Gems");
		}
	}
}

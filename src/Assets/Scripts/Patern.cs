/*
 * Shows one pattern swatch by tinting the Quad child's material and picking a region of its
 * texture from the item's offsets.
 */
using UnityEngine;

public class Patern : MonoBehaviour 
{
	public PaternItem dataItem;
	public Patern(){}
	
	private void Awake()
	{
	}
	
	private void Update ()
	{
	}
	
	public void SetPatern(PaternItem data)
	{
		dataItem = data;
		SetColor(dataItem.mainColor);
		// The scale is 0.1 and each offset unit moves 0.25, plus 0.075. For example, texOffsetX 2
		// gives 0.575.
		gameObject.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureScale ("_node_2", new Vector2 (0.1f,0.1f));
		gameObject.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureOffset ("_node_2", new Vector2 (0.25f*dataItem.texOffsetX+0.075f,0.25f*dataItem.texOffsetY+0.075f));
	}
	
	public void SetColor(Color color)
	{
		gameObject.transform.FindChild("Quad").GetComponent<Renderer>().material.SetColor("_node_7",color);
	}
}

/*
 * Gives a sticker its texture cell and keeps its StikerItem in step with the transform, so the
 * item can be saved and copied.
 */
using UnityEngine;

// Nalepnica: na polici, u shopu i na noktu
public class Stiker : MonoBehaviour
{
	public StikerItem dataItem;

	// Slicica nalepnice je jedno polje 4x4 mreze teksture materialTextura
	public void SetStiker(StikerItem data)
	{
		dataItem = data;

		Material material = gameObject.GetComponent<Renderer>().material;
		material.mainTexture = (Texture2D)Resources.Load("Texture/" + dataItem.materialTextura);
		material.mainTextureScale = new Vector2(0.25f, 0.25f);
		// Example: texOffsetX 2 and texOffsetY 1 show the cell that starts at UV (0.5, 0.25).
		material.mainTextureOffset = new Vector2(0.25f * dataItem.texOffsetX, 0.25f * dataItem.texOffsetY);
	}

	public void SetStikerXML(StikerItem data)
	{
		SetStiker(data);

		transform.localScale = data.localScale;
		transform.localEulerAngles = data.localRotation;
		transform.localPosition = data.localPosition;
	}

	public StikerItem GetDataItem()
	{
		// Writes the current transform back into dataItem before returning it, so any move, scale
		// or rotation on the nail is kept.
		dataItem.localPosition = transform.localPosition;
		dataItem.localRotation = transform.localEulerAngles;
		dataItem.localScale = transform.localScale;

		return dataItem;
	}
}

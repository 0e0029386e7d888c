/*
 * Rotates this object around the world up axis while the left mouse button drags sideways, after a
 * press that hit a collider on the raycast layer. Input is ignored whenever
 * Interfejs.copyActiveState is not -1.
 */
using UnityEngine;

public class RotacijaRuke : MonoBehaviour 
{
	public Camera mainCamera;
	private GameObject clickedItem;
	private GameObject releasedItem;
	private bool isRotating;
	private Vector3 prethodnaPozicija = new Vector3(0,0,0);
	private Vector3 defaultRotacija;

	public RotacijaRuke (){}

	void Start () 
	{
		defaultRotacija = transform.eulerAngles;
	}

	private void Update () 
	{
		if(Interfejs.copyActiveState != -1)return;
		if (Input.GetMouseButtonDown (0)) 
		{
			prethodnaPozicija=Input.mousePosition;
			clickedItem = RaycastFunction(Input.mousePosition);
			if(clickedItem!=null)
				isRotating=true;
			else
				isRotating=false;
		}
		else if (Input.GetMouseButtonUp (0)) 
		{
			releasedItem =RaycastFunction(Input.mousePosition);
			if(releasedItem!=null && clickedItem!=null)
			{
				Debug.Log("releasedItem.name "+releasedItem.name);
				if(clickedItem.name==releasedItem.name)
				{

				}
			}
		}
		else if (Input.GetMouseButton (0) && ((Vector2.Distance (prethodnaPozicija,  Input.mousePosition))>((Screen.width)/200)) && isRotating ) 
		{
			// A drag only rotates after the pointer moves more than Screen.width/200 pixels, using
			// integer division (5 on a 1080-wide screen). Presses that land on either blocker
			// never rotate.
			if(clickedItem.name=="2D_Blocker" || clickedItem.name=="3D_Blocker")return;
			// The horizontal pixel movement is divided by the camera aspect. prethodnaPozicija
			// then advances, so each frame uses only the new movement.
			float speed = (Input.mousePosition.x - prethodnaPozicija.x)/mainCamera.aspect;
			prethodnaPozicija=Input.mousePosition;
			RotateHand(speed);
		}
	}

	public void ResetRotate () 
	{
		transform.eulerAngles=defaultRotacija;
	}

	public void RotateHand (float speed) 
	{
		speed=speed*1.0f;
		Quaternion q = Quaternion.Euler (0.0f, 90.0f, 0.0f);
		// q.y of a 90 degree turn about y is sin 45°, about 0.707. A speed of 10 therefore turns
		// 10*0.707*0.75, about 5.3 degrees.
		float up = q.y;
		gameObject.transform.Rotate (new Vector3 (0, 1, 0), speed * up * 0.75f, Space.World);
	}

	private GameObject RaycastFunction (Vector3 vector) 
	{
		// 32768 is 1<<15, so only colliders on layer 15 within 500 units are hit.
		int layerMask = 32768;
		Ray ray  = mainCamera.ScreenPointToRay(vector);
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 500, layerMask))
		{
			return hit.collider.gameObject;
		}
		return null;
	}
}

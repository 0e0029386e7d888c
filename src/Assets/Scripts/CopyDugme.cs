/*
 * Draws an animated line from the button's current position to the position it had at Start, and
 * switches the button between an idle-playing and an idle-stopped sprite. Start caches both
 * sprites from children of the grandparent, and PlayIdle and StopIdle swap them in.
 */
using UnityEngine;

public class CopyDugme : MonoBehaviour {
	Sprite spriteStopIdle;
	Sprite spritePlayIdle;
	public Vector3 endPosition;
	float offset=0;
	// Use this for initialization
	void Start () {
		endPosition = transform.position;

		this.GetComponent<Animation> ().SetOnStart ("CopyPaste in");




		spriteStopIdle = transform.parent.parent.FindChild ("Textura Dugmici_38").GetComponent<SpriteRenderer> ().sprite;
		spritePlayIdle = transform.parent.parent.FindChild ("Textura Dugmici_39").GetComponent<SpriteRenderer> ().sprite;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 StartPosition = transform.position;
		// Works on a local copy, so the trimming below never changes the stored endpoint.
		Vector3 endPosition = this.endPosition;

		float distance = Vector3.Distance(StartPosition, endPosition);
		float speed = 0.9f;


		// offset
		offset+=0.03f;
		// Keeps the scrolling offset between 0 and 1 as it advances by 0.03 each frame.
		if(offset>1)offset-=1;
		this.gameObject.GetComponent<LineRenderer>().material.mainTextureOffset = new Vector2(offset,0f);
		this.gameObject.GetComponent<LineRenderer>().material.mainTextureScale = new Vector2(distance*1.5f,1f);



		// Trims both ends of the line. For a distance of 3, the start moves 0.9 toward the end (t
		// = 0.3); then the end moves about 0.31 of the remaining 2.1 back toward it, about 0.65.
		StartPosition = Vector3.Lerp(StartPosition,endPosition, speed/distance);
		endPosition = Vector3.Lerp(endPosition, StartPosition, speed/(distance-.1f));
		

		
		// Set the positions
		
		this.gameObject.GetComponent<LineRenderer>().SetPosition(0, StartPosition);
		this.gameObject.GetComponent<LineRenderer>().SetPosition(1, endPosition);



	}

	public void  PlayIdle(float time){
		
		this.GetComponent<Animation>() ["Idle copy"].normalizedTime = time;
		this.GetComponent<Animation>() ["Idle copy"].speed = 1;
		this.GetComponent<Animation>().Play("Idle copy");

		this.gameObject.GetComponent<SpriteRenderer> ().sprite = spritePlayIdle;

	}

	public void StopIdle(){
		this.GetComponent<Animation>().SetOnStart("Idle copy");
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = spriteStopIdle;
	}

	
}

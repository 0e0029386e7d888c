using UnityEngine;

public class rotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//be called when animations are finishes
	public void AnimationOver()
	{
		// Zero-delay Invoke defers the rotation rather than running it inside the animation event.
		Invoke("RotateParent",0);
	}

	private void RotateParent()
	{
		// Random.Range with ints excludes the max, so the parent gains 0 to 359 degrees on z. It
		// needs a parent.
		gameObject.transform.parent.eulerAngles = new Vector3(0f,0f,gameObject.transform.parent.eulerAngles.z + Random.Range(0,360));
	}
}

/*
 * Drives a vertical shop list built from five rows that all play one scroll clip at staggered
 * points. Opening a category sizes the list in cards of thumbCount items, types each row's slots
 * and, after a short delay, fills them. Update tells a tap on a slot from a drag. A tap goes to
 * the slot's ShopItem subclass for the open category, while a drag builds a force that moves every
 * row's clip and then decays. The static pressedShopItem is shared with the rows and slots.
 */
using UnityEngine;
using System.Collections;

public class ShopKarticeManager : MonoBehaviour {

	public GameObject kamera;
	public bool isBackward = false;
	/// <summary>
	/// Number of cards the list cycles through; it is recomputed when a category opens.
	/// </summary>
	public int countKartice = 200;
	/// <summary>
	/// Items per card, used here and by ShopKartica to index the item list.
	/// </summary>
	public int thumbCount = 3;	
	public float speed = 10;
	
	private float aspectRatio;

	private float StartY = 0;
	private float EndY;
	/// <summary>
	/// Scroll velocity: drags add to it, and Update spends and damps it each frame. Its sign sets
	/// isBackward.
	/// </summary>
	private float force;
	private GameObject clickedOn;	
	/// <summary>
	/// True when the current press is a drag rather than a tap on a slot.
	/// </summary>
	private bool isScrollMode = false;
	private Vector3 myOldPosition;
	
	private string karticaScrol = "SCROLL shopa";

	/// <summary>
	/// The string "null" stands for no open category.
	/// </summary>
	private string lastCategory = "null";
	
	/// <summary>
	/// The slot whose buy prompt is open, or null.
	/// </summary>
	public static ShopItem pressedShopItem = null;
		
	private IEnumerator OpenCategory(string category)
	{
		// Reopening the open category does no setup; it only plays SHOP izlazi when there are
		// items.
		if(lastCategory == category)
		{
			if(ModeManager.listCurrentModeItems != null && ModeManager.listCurrentModeItems.Count > 0)
			{
				transform.parent.GetComponent<Animation>().PlayFromStart("SHOP izlazi");
			}
			yield break;
		}
		else
		{
			lastCategory = category;
		}
		
		// With no items the category is still recorded, but nothing is built.
		if(ModeManager.listCurrentModeItems != null && ModeManager.listCurrentModeItems.Count > 0)
		{			
			
			transform.parent.GetComponent<Animation>().PlayFromStart("SHOP izlazi");
			
			// Rounds up: 10 items with thumbCount 3 give 3 + 1 = 4 cards.
			countKartice = (ModeManager.listCurrentModeItems.Count/thumbCount) + ((ModeManager.listCurrentModeItems.Count%thumbCount) == 0 ? 0 : 1);
			
			// Filling the rows waits 0.1 s, so it runs after SetTypeKartice below has typed the
			// slots that MyCurrentCardNum writes to.
			transform.FindChild("Holder kupovina red_0").GetComponent<ShopKartica>().StartCoroutine("SetStartNum", (0.1f));			
			transform.FindChild("Holder kupovina red_1").GetComponent<ShopKartica>().StartCoroutine("SetStartNum", (0.1f));			
			transform.FindChild("Holder kupovina red_2").GetComponent<ShopKartica>().StartCoroutine("SetStartNum", (0.1f));			
			transform.FindChild("Holder kupovina red_3").GetComponent<ShopKartica>().StartCoroutine("SetStartNum", (0.1f));			
			transform.FindChild("Holder kupovina red_4").GetComponent<ShopKartica>().StartCoroutine("SetStartNum", (0.1f));		
			
			setStartPosition();

			
			SetTypeKartice(category);
		}
	}

	public void ClearKartice()
	{
		transform.FindChild("Holder kupovina red_0").GetComponent<ShopKartica>().ClearThumb();
		transform.FindChild("Holder kupovina red_1").GetComponent<ShopKartica>().ClearThumb();
		transform.FindChild("Holder kupovina red_2").GetComponent<ShopKartica>().ClearThumb();
		transform.FindChild("Holder kupovina red_3").GetComponent<ShopKartica>().ClearThumb();
		transform.FindChild("Holder kupovina red_4").GetComponent<ShopKartica>().ClearThumb();
	}

	private void SetTypeKartice(string category)
	{		
		transform.FindChild("Holder kupovina red_0").GetComponent<ShopKartica>().SetTypeThumb(category);
		transform.FindChild("Holder kupovina red_1").GetComponent<ShopKartica>().SetTypeThumb(category);
		transform.FindChild("Holder kupovina red_2").GetComponent<ShopKartica>().SetTypeThumb(category);
		transform.FindChild("Holder kupovina red_3").GetComponent<ShopKartica>().SetTypeThumb(category);
		transform.FindChild("Holder kupovina red_4").GetComponent<ShopKartica>().SetTypeThumb(category);
	}
	
	public void SetLanguage()
	{
		
		transform.FindChild("Holder kupovina red_0").GetComponent<ShopKartica>().SetLanguage();
		transform.FindChild("Holder kupovina red_1").GetComponent<ShopKartica>().SetLanguage();
		transform.FindChild("Holder kupovina red_2").GetComponent<ShopKartica>().SetLanguage();
		transform.FindChild("Holder kupovina red_3").GetComponent<ShopKartica>().SetLanguage();
		transform.FindChild("Holder kupovina red_4").GetComponent<ShopKartica>().SetLanguage();
		
	}

	public void StopOpenCategory()
	{
		StopCoroutine("OpenCategory");
		// Forgetting the category lets the next OpenCategory run its full setup, even for the same
		// category.
		lastCategory = "null";
	}

	/// <summary>
	/// Waits one frame, then lowers force by 0.6.
	/// </summary>
	private IEnumerator ForceScroll()
	{
		yield return null;
		force -= 0.6f;
	}
	
	void Awake()
	{
		myOldPosition = transform.localPosition;
	}
	
	// Use this for initialization
	void Start () {		
		
		// Screen pixels per world unit vertically; 1080 pixels with an orthographic size of 5 give
		// 108.
		aspectRatio = (float)Screen.height/(kamera.GetComponent<Camera>().orthographicSize * 2.0f);		
	}
	
	public void setStartPosition()
	{
		// Each row is frozen (speed 0) at its own point of the scroll clip, 0.2 apart from 0 to
		// 0.8, so the five are spread evenly along one path. After that, movement comes from
		// PlayFrame in Update.
		transform.FindChild("Holder kupovina red_0").GetComponent<Animation>()[karticaScrol].normalizedTime = 0f;
		transform.FindChild("Holder kupovina red_0").GetComponent<Animation>()[karticaScrol].speed = 0;
		transform.FindChild("Holder kupovina red_0").GetComponent<Animation>().Play(karticaScrol);
		
		transform.FindChild("Holder kupovina red_1").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.20f;
		transform.FindChild("Holder kupovina red_1").GetComponent<Animation>()[karticaScrol].speed = 0;
		transform.FindChild("Holder kupovina red_1").GetComponent<Animation>().Play(karticaScrol);
		
		transform.FindChild("Holder kupovina red_2").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.40f;
		transform.FindChild("Holder kupovina red_2").GetComponent<Animation>()[karticaScrol].speed = 0;
		transform.FindChild("Holder kupovina red_2").GetComponent<Animation>().Play(karticaScrol);
		
		transform.FindChild("Holder kupovina red_3").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.60f;
		transform.FindChild("Holder kupovina red_3").GetComponent<Animation>()[karticaScrol].speed = 0;
		transform.FindChild("Holder kupovina red_3").GetComponent<Animation>().Play(karticaScrol);
		
		transform.FindChild("Holder kupovina red_4").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.8f;
		transform.FindChild("Holder kupovina red_4").GetComponent<Animation>()[karticaScrol].speed = 0;
		transform.FindChild("Holder kupovina red_4").GetComponent<Animation>().Play(karticaScrol);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Input is ignored while the parent sits below local y 10.
		if(transform.parent.localPosition.y < 10)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{	
			// A press on one of the three slots starts as a possible tap; a press on anything
			// else, or on nothing, is a scroll.
			clickedOn = RaycastFunction (Input.mousePosition);
			if(clickedOn != null)
			{
				if(clickedOn.name == "Predmet za kupovinu3" || clickedOn.name == "Predmet za kupovinu2" || clickedOn.name == "Predmet za kupovinu1")
				{
					isScrollMode = false;
				}
				else
				{
					isScrollMode = true;
				}
			}
			else
			{
				isScrollMode = true;
			}
			
			StartY = EndY = Input.mousePosition.y;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			GameObject clickOther = RaycastFunction (Input.mousePosition);
			
			// A tap counts only if it never turned into a drag and the release hits the same
			// object as the press.
			if(!isScrollMode)
				if(clickOther == clickedOn)
			{	
				if(clickedOn.name == "Predmet za kupovinu3" || clickedOn.name == "Predmet za kupovinu2" || clickedOn.name == "Predmet za kupovinu1")
				{
					// The component fetched must match the category's slot type, using the same
					// mapping as ShopKartica.SetTypeThumb.
					switch(lastCategory)
					{
					case("CIRKONI"):
						clickedOn.GetComponent<ShopItemCirkon>().clikOnMe();
						break;
					case("JEWELS"):
						clickedOn.GetComponent<ShopItemJewel>().clikOnMe();
						break;
					case("LAKOVI"):
						clickedOn.GetComponent<ShopItemLak>().clikOnMe();
						break;
					case("STICKERS"):
						clickedOn.GetComponent<ShopItemStiker>().clikOnMe();
						break;
					case("PATERNS"):
						clickedOn.GetComponent<ShopItemPatern>().clikOnMe();
						break;
					}
				}
				else
				{
					Debug.Log(" clickOther = "+clickOther.name);
				}			
			}
		}
		
		if(Input.GetMouseButton(0))
		{	
			
			// Force grows only while the press hit a non-null object other than DugmeBack0. worldY
			// is the world y of screen y 0, so subtracting it turns a pixel offset into world
			// units.
			if(clickedOn != null && clickedOn.name != "DugmeBack0")
			{
				float worldY = kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,0,0)).y;
				if(!isScrollMode)
				{
					// A slot press becomes a drag once the pointer moves more than a tenth of the
					// slot collider's height; for a slot 1 unit tall, that is 0.1 world units.
					if(Mathf.Abs(kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,Input.mousePosition.y-StartY,0)).y - worldY) > 0.1f* clickedOn.GetComponent<Collider>().bounds.size.y)
					{
						isScrollMode = true;
					}
				}
				else
				{
					EndY = Input.mousePosition.y;
					// The pointer's movement since last frame, in world units, times deltaTime and
					// speed, is added to force, and moving up adds a negative amount. StartY then
					// follows the pointer.
					force += (kamera.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0,StartY-EndY,0)).y - worldY )*Time.deltaTime*speed;	
					StartY = EndY;
				}
			}
		}
		
		// A force above 0.00001 in size moves all five rows through PlayFrame and is then damped,
		// by 0.92 per frame while held and 0.95 after release. A released force of 1 falls to
		// about 0.6 in 10 frames, and anything below the threshold is zeroed.
		if(Mathf.Abs(force) > 0.00001f)	
		{
			if(force > 0)
			{
				isBackward = true;
			}
			else
			{
				isBackward = false;
			}
			StartCoroutine(transform.FindChild("Holder kupovina red_0").GetComponent<Animation>().PlayFrame(karticaScrol, force,200, transform.FindChild("Holder kupovina red_0").GetComponent<ShopKartica>()));
			StartCoroutine(transform.FindChild("Holder kupovina red_1").GetComponent<Animation>().PlayFrame(karticaScrol, force,200, transform.FindChild("Holder kupovina red_1").GetComponent<ShopKartica>()));
			StartCoroutine(transform.FindChild("Holder kupovina red_2").GetComponent<Animation>().PlayFrame(karticaScrol, force,200, transform.FindChild("Holder kupovina red_2").GetComponent<ShopKartica>()));
			StartCoroutine(transform.FindChild("Holder kupovina red_3").GetComponent<Animation>().PlayFrame(karticaScrol, force,200, transform.FindChild("Holder kupovina red_3").GetComponent<ShopKartica>()));
			StartCoroutine(transform.FindChild("Holder kupovina red_4").GetComponent<Animation>().PlayFrame(karticaScrol, force,200, transform.FindChild("Holder kupovina red_4").GetComponent<ShopKartica>()));
			if(Input.GetMouseButton(0))
			{
				force *= 0.92f;
			}
			else			
				force *= 0.95f;
		}
		else
		{
			force = 0;
		}
	}

	
	private GameObject RaycastFunction(Vector3 vector){
		// Mask 1 hits only layer 0 within 500 units; the method returns null on a miss.
		int layerMask = 1;

		Ray ray = kamera.GetComponent<Camera>().ScreenPointToRay(vector);
		RaycastHit hit;
		if (Physics.Raycast(ray,out hit, 500, layerMask)){
			return hit.collider.gameObject;
		}
		return null;
	}
}

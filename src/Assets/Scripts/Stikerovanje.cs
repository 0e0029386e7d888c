/*
 * Handles touch editing of decorations on nails. A press raycasts through the main camera on layer
 * 13 to pick a Cirkon or Stiker, and holding and moving drags it. A press that hits neither a
 * decoration nor the StikerComandHolder buttons seen by the interface camera clears the selection.
 * The selected Transform is also set by StikerManager for each new item, and the command buttons
 * are kept next to it in screen space. Input is ignored unless both stikerovanje and edit mode are
 * on and neither the shop nor the coin panel is open.
 */
using UnityEngine;

// Izbor, pomeranje, uvecanje, rotacija, kopiranje i brisanje cirkona i nalepnica na noktima
public class Stikerovanje : MonoBehaviour
{
	public static bool isInStikerovanjeMode = false;

	/// <summary>
	/// Layer 13 is the layer that StikerManager gives every decoration it creates.
	/// </summary>
	const int stikerLayerMask = 1 << 13;

	Camera kamera;
	Camera kameraInterfejs;
	Interfejs interfejs;
	AnimCeoShop ceoShop;	// prodavnica je otvorena dok je njen maskaScroll aktivan
	InAppLogic inAppLogic;	// panel sa novcicima je otvoren dok je njegova maska aktivna

	Transform stiker;	// Izabrani cirkon ili nalepnica
	bool isPomeranje;
	Vector3 prethodnaPozicija;

	void Awake()
	{
		kamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		GameObject interfejsKamera = GameObject.Find("Interfejs kamera");
		interfejs = interfejsKamera.GetComponent<Interfejs>();
		kameraInterfejs = interfejsKamera.GetComponent<Camera>();
		ceoShop = GameObject.Find("Ceo SHOP").GetComponent<AnimCeoShop>();
		inAppLogic = GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>();
	}

	void Update()
	{
		if(!isInStikerovanjeMode || !InterfejsAnimacije.isInEditMode || ceoShop.maskaScroll.activeSelf || inAppLogic.maska.activeSelf)
		{
			return;
		}

		if(Input.GetMouseButtonDown(0))
		{
			prethodnaPozicija = Input.mousePosition;
			Transform pogodjen = PronadjiStiker(Input.mousePosition);
			if(pogodjen != null)
			{
				SelectStiker(pogodjen);
				isPomeranje = true;
			}
			else
			{
				isPomeranje = false;
				// A press on a command button keeps the selection, so zoom, rotate, copy and
				// remove still have a target.
				if(!PogodjenaKomanda(Input.mousePosition))
				{
					SelectStiker(null);
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			isPomeranje = false;
		}
		else if(Input.GetMouseButton(0) && isPomeranje && stiker != null && Vector2.Distance(prethodnaPozicija, Input.mousePosition) > (Screen.width / 200))
		{
			// Uses the decoration's own depth, so the screen movement becomes a world movement in
			// the plane where it lies.
			float z = kamera.WorldToScreenPoint(stiker.position).z;
			Vector3 sada = kamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, z));
			Vector3 pre = kamera.ScreenToWorldPoint(new Vector3(prethodnaPozicija.x, prethodnaPozicija.y, z));
			stiker.position = stiker.position + (sada - pre);
			prethodnaPozicija = Input.mousePosition;
			CheckStikerCommandHolderPosition();
		}
	}

	Transform PronadjiStiker(Vector3 rayVector)
	{
		RaycastHit pogodak;
		if(Physics.Raycast(kamera.ScreenPointToRay(rayVector), out pogodak, 500f, stikerLayerMask))
		{
			return pogodak.collider.transform;
		}
		return null;
	}

	// Da li je pritisnuta komanda za stiker (zoom, rotacija, kopiranje, brisanje)
	bool PogodjenaKomanda(Vector3 rayVector)
	{
		RaycastHit pogodak;
		// Mask 1 is layer 0, the layer the scene builder gives to buttons.
		if(Physics.Raycast(kameraInterfejs.ScreenPointToRay(rayVector), out pogodak, 500f, 1))
		{
			for(Transform t = pogodak.collider.transform; t != null; t = t.parent)
			{
				if(t.name == "StikerComandHolder")
				{
					return true;
				}
			}
		}
		return false;
	}

	public void SelectStiker(Transform izabran)
	{
		stiker = izabran;
		CheckStikerCommandHolderPosition();
	}

	// Komande za stiker stoje pored izabranog, ili se sklanjaju
	public void CheckStikerCommandHolderPosition()
	{
		if(stiker != null && isInStikerovanjeMode)
		{
			interfejs.SetStikerComandHolder(kamera.WorldToScreenPoint(stiker.position));
		}
		else
		{
			// (-500, -500) puts the holder off screen when nothing is selected or the mode is off.
			interfejs.SetStikerComandHolder(new Vector3(-500, -500, 0));
		}
	}

	public void ZoomStiker(float distance)
	{
		if(stiker == null)
		{
			return;
		}
		// Example: distance 150 gives factor 1.5, 600 is clamped to 1.5, and -300 gives 0.5. The
		// whole change is skipped if x would leave the range 0.2 to 5.
		float faktor = Mathf.Clamp(1f + distance / 300f, 0.5f, 1.5f);
		Vector3 scale = stiker.localScale * faktor;
		if(scale.x > 0.2f && scale.x < 5f)
		{
			stiker.localScale = scale;
		}
	}

	public void RotateStiker(float distance)
	{
		if(stiker == null)
		{
			return;
		}
		Vector3 ugao = stiker.localEulerAngles;
		stiker.localEulerAngles = new Vector3(ugao.x, ugao.y, ugao.z + distance);
	}

	public void RemoveStiker()
	{
		if(stiker == null)
		{
			return;
		}
		// Unparenting removes it from the nail's children at once, because Destroy only finishes
		// at the end of the frame.
		stiker.parent = null;
		Destroy(stiker.gameObject);
		stiker = null;
	}

	// Kopija izabranog, malo pomerena, postaje izabrana
	public void CopyStiker()
	{
		if(stiker == null)
		{
			return;
		}
		StikerManager stikerManager = GetComponent<StikerManager>();
		Transform kopija;
		if(stiker.GetComponent<Cirkon>() != null)
		{
			Cirkon cirkon = stikerManager.NapraviCirkon(stiker.parent);
			cirkon.SetCirkonXML(stiker.GetComponent<Cirkon>().GetDataItem().GetCopy());
			kopija = cirkon.transform;
		}
		else
		{
			Stiker novi = stikerManager.NapraviStiker(stiker.parent);
			novi.SetStikerXML(stiker.GetComponent<Stiker>().GetDataItem().GetCopy());
			kopija = novi.transform;
		}
		Vector3 ekran = kamera.WorldToScreenPoint(stiker.position);
		// Places the copy 20 pixels right of and above the original, at the same depth from the
		// camera.
		kopija.position = kamera.ScreenToWorldPoint(new Vector3(ekran.x + 20, ekran.y + 20, ekran.z));
		SelectStiker(kopija);
	}
}

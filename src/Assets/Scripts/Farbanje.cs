/*
 * Paints onto five per-finger textures by casting rays from the pointer into nail meshes and
 * blending a brush's pixels into a color texture and a half-resolution glitter mask. Start makes
 * working copies and hands them to the finger objects from Parser.getSakaObject.
 * SetNokatZaFrabanje must then select one of them, which loads the pixel arrays, the texture size
 * and the brush that later strokes write into. Update turns press, drag, hold and release into
 * texel positions, NamestiListuBojaZaTexturu blends the brush at each one, and the arrays are
 * written back and applied after each step. Each finished stroke or pattern pushes copies of both
 * textures onto undo stacks of at most five entries, and brush setters only flag a rebuild that
 * Update performs at the start of its next frame.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using UnityEngine.Rendering;
using System.Linq;

public class Farbanje : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it; when false, Update returns before handling any input.
	/// </summary>
	public static bool isInFarbanjeMode = true;

	public Camera kamera = null;

	/// <summary>
	/// Set once the current press has changed pixels; on release an undo snapshot is pushed only
	/// when it is true.
	/// </summary>
	private bool isDrawSomething;
	/// <summary>
	/// Set by PushToUndo when it evicts the oldest snapshot, and cleared by nail selection and
	/// Clear.
	/// </summary>
	private bool isRemoveSomething;

	public Texture2D teksturaFarbe = null;
	public Texture2D teksturaFarbeOld = null;
	public Texture2D teksturaFarbeClear = null;
	public Texture2D teksturaFarbeMaskaSljokice;
	public Texture2D teksturaFarbeClearMaskaSljokice;
	/// <summary>
	/// Width and height of the selected paint texture, used both to turn hit UVs into texels and to
	/// index arrayFarbe row by row.
	/// </summary>
	private Point dimenzijeFarbe;
	private int indexPiksela = 0;

	public List<Texture2D> listTexture;
	public List<Texture2D> listTextureMaskaSljokice;

	public GameObject maskaScroll;

	public Texture2D teksturaCetkice = null;
	private Point dimenzijeCetkice;

	/// <summary>
	/// Brush extent on each side of its center pixel; the cetMax fields hold these extents clipped
	/// at the texture edges for the current stamp, and cetIndexCentra is the center's index in
	/// arrayCetkice.
	/// </summary>
	private int poluvisinaCetkice = 0;
	private int polusirinaCetkice = 0;
	private int cetMaxDole = 0;
	private int cetMaxGore = 0;
	private int cetMaxLevo = 0;
	private int cetMaxDesno = 0;
	private int cetIndexCentra = 0;

	/// <summary>
	/// These pick the brush kind: spray or parametric, both built from a falloff curve, or, when
	/// both are false, a stamp taken from teksturaCetkice.
	/// </summary>
	public bool sprejCetkica = false;
	public bool parametarskaCetkica = false;
	/// <summary>
	/// Set by the brush setters; Update rebuilds the brush at the start of its next frame and
	/// clears it.
	/// </summary>
	public bool promenjeniParametri;
	public byte intenzitetAlfe;
	/// <summary>
	/// Brush radius in texels for the curve brushes; the parametric brush changes it during a
	/// stroke, and poludimenzijaMax keeps the size it grows back to.
	/// </summary>
	public int poludimenzija;
	private int poludimenzijaMax = 0;
	/// <summary>
	/// Brush color; paint pixels exactly equal to it, alpha included, are skipped when blending.
	/// </summary>
	public Color32 bojaAlfe;

	public List<Texture2D> listUndo = new List<Texture2D>();
	public List<Texture2D> listUndoMaskaSljokice = new List<Texture2D>();
    /// <summary>
    /// Cap on both undo lists; a push at this count evicts the oldest entry first.
    /// </summary>
    private int maxUndo = 5;

	private float stdDev;
	/// <summary>
	/// Alpha against distance from the brush center divided by the radius: 0 is the center, 1 is
	/// the midpoint of an edge.
	/// </summary>
	public AnimationCurve fallofKriva = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 0.8f), new Keyframe(1.0f, 0.0f));
	public AnimationCurve fallofKrivaSprej = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.36f, 0.28f), new Keyframe(1f, 0f));

	/// <summary>
	/// CPU copies of the selected paint texture, its mask and the brush; strokes edit these and
	/// then write them back with SetPixels32 and Apply.
	/// </summary>
	Color32[] arrayFarbeMaskaSljokice;
	Color32[] arrayFarbe;
	Color32[] arrayCetkice;

	private Color32 bojaFarbe;
	private Color32 bojaCetkice;
	private Color32 bojaNova;
	private int alfa1;
	private int alfa2;

	private RaycastHit pogodak;
	private Renderer rendererPogodak;
	private MeshCollider colliderPogodak;
	private Point texPozicijaOld = new Point(0, 0);
	private Vector3 prethodnaPozicija = new Vector3(0f, 0f, 0f);
	public Renderer rendererTrenutnogNokta;
	private Point texPozicija;

	private Vector3 lastDirection = new Vector3(0f, 0f, 0f);

    private int brX;
    private int brY;
    private int brInd;
	private int recAlfa;

	private float lastDistance = 0f;

	/// <summary>
	/// Radius change per size step when a parametric stroke tapers at its end or widens after its
	/// start; SetBrush derives the start value from the radius.
	/// </summary>
	private int suzenjeNaKraju = 1;
	private int suzenjeNaPocetku = 1;

	/// <summary>
	/// Counts frames so a held spray stamps every second frame.
	/// </summary>
	private int countFrame = 0;

	/// <summary>
	/// Row and column of the cell picked from an 8×8 sticker atlas when isTackastaPecat is set.
	/// </summary>
	public int stikerX = 0;
	public int stikerY = 0;

	/// <summary>
	/// Brush texture downsampling step; 2 keeps every second row and column.
	/// </summary>
	public int scaleTex = 2;
	public bool teksturaSaBojenjem = false;
	public bool isTackastaPecat = false;

	/// <summary>
	/// "glitter" adds brush alpha to the mask in black; any other value subtracts it in white.
	/// </summary>
	public string lakType = "glitter";

	void Awake ()
	{
	}

	void Start ()
	{
		// One copy of the starting paint and mask textures per finger object 1 to 5, so painting
		// one nail leaves the source textures and the other nails untouched.
		listTexture = new List<Texture2D> ();
		listTextureMaskaSljokice = new List<Texture2D> ();

		for (int i = 0; i < 5; ++i) {
			listTexture.Add (UnityEngine.Object.Instantiate (teksturaFarbe) as Texture2D);
			listTextureMaskaSljokice.Add (UnityEngine.Object.Instantiate (teksturaFarbeMaskaSljokice) as Texture2D);

			Parser.getSakaObject (i + 1).GetComponent<NokatBase> ().SetTexCrtanje (listTexture [i]);
			Parser.getSakaObject (i + 1).GetComponent<NokatBase> ().SetTexMaskaSljokice (listTextureMaskaSljokice [i]);
		}

		// Copied before any painting, so Clear and ResetTexture restore the textures as they were
		// at Start.
		teksturaFarbeClear = UnityEngine.Object.Instantiate (teksturaFarbe) as Texture2D;
		teksturaFarbeClearMaskaSljokice = UnityEngine.Object.Instantiate (teksturaFarbeMaskaSljokice) as Texture2D;

		// The radius set in the inspector becomes the size the parametric brush grows back to.
		poludimenzijaMax = poludimenzija;    
	}

	/// <summary>
	/// Rebuilds both lists from the textures the five finger objects currently hold.
	/// </summary>
	public void LoadTextureFromHand ()
	{
		Debug.Log ("LoadTextureFromHand");
		listTexture.Clear ();
		listTextureMaskaSljokice.Clear ();
		for (int i = 1; i <= 5; ++i) {
			GameObject nokat = Parser.getSakaObject (i);
			listTexture.Add (nokat.GetComponent<NokatBase> ().GetTexCrtanje ());
			listTextureMaskaSljokice.Add (nokat.GetComponent<NokatBase> ().GetTexMaskaSljokice ());
		}
	}

	/// <summary>
	/// Gives every finger fresh copies of the clear textures; the previous copies are only dropped
	/// from the lists.
	/// </summary>
	public void ResetTexture ()
	{
		listTexture.Clear ();
		listTextureMaskaSljokice.Clear ();
		for (int i = 0; i < 5; ++i) {
			listTexture.Add(UnityEngine.Object.Instantiate(teksturaFarbeClear) as Texture2D);
			listTextureMaskaSljokice.Add(UnityEngine.Object.Instantiate(teksturaFarbeClearMaskaSljokice) as Texture2D);

			Parser.getSakaObject (i + 1).GetComponent<NokatBase>().SetTexCrtanje(listTexture[i]);
			Parser.getSakaObject (i + 1).GetComponent<NokatBase>().SetTexMaskaSljokice(listTextureMaskaSljokice[i]);
		}
	}

	/// <summary>
	/// Must run before any stroke, since it loads the arrays, texture size and brush that painting
	/// indexes; index 0 to 4 maps to finger object index + 1. The undo lists are emptied and seeded
	/// with one snapshot of the current state, the entry undo falls back to.
	/// </summary>
	public void SetNokatZaFrabanje (int index)
	{
		teksturaFarbe = listTexture [index];
		teksturaFarbeMaskaSljokice = listTextureMaskaSljokice [index];

		arrayFarbe = null;
		arrayFarbeMaskaSljokice = null;
        UcitajFarbu();
        UcitajCetkicu();
		// Destroying the previous snapshot first keeps only one such texture alive per selection.
		UnityEngine.Object.Destroy(teksturaFarbeOld);
		teksturaFarbeOld = new Texture2D (teksturaFarbe.width, teksturaFarbe.height);
		teksturaFarbeOld.SetPixels32 (teksturaFarbe.GetPixels32 ());
		teksturaFarbeOld.Apply (false);
		isRemoveSomething = false;
		for (int i = 0; i < listUndo.Count; ++i) {
			UnityEngine.Object.Destroy(listUndo[i]);
		}
		listUndo.Clear ();
		for (int i = 0; i < listUndoMaskaSljokice.Count; ++i) {
			UnityEngine.Object.Destroy(listUndoMaskaSljokice[i]);
		}
		listUndoMaskaSljokice.Clear ();
		PushToUndo ();
		GameObject.Find ("Interfejs kamera").GetComponent<Interfejs> ().HideUndoButton ();
	}

	/// <summary>
	/// Copies one nail's textures into another's list slot; any index outside the list leaves both
	/// untouched.
	/// </summary>
	public void CopyDizajn (int from, int to)
	{
		if (from < listTexture.Count && from >= 0 && to < listTexture.Count && to >= 0) {
			listTexture [to] = UnityEngine.Object.Instantiate (listTexture [from]) as Texture2D;
			listTextureMaskaSljokice [to] = UnityEngine.Object.Instantiate (listTextureMaskaSljokice [from]) as Texture2D;
		}
	}

	/// <summary>
	/// Resets only the selected nail, and restarts its undo history with the clear state as the
	/// sole entry.
	/// </summary>
	public void Clear ()
	{
		arrayFarbe = null;
		arrayFarbe = teksturaFarbeClear.GetPixels32 ();
		teksturaFarbe.SetPixels32 (arrayFarbe);
		teksturaFarbe.Apply (false, false);
		arrayFarbeMaskaSljokice = null;
		arrayFarbeMaskaSljokice = teksturaFarbeClearMaskaSljokice.GetPixels32 ();
		teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
		teksturaFarbeMaskaSljokice.Apply (false, false);
		isRemoveSomething = false;
		for (int i = 0; i < listUndo.Count; ++i) {
			UnityEngine.Object.Destroy(listUndo[i]);
		}
		listUndo.Clear ();
		for (int i = 0; i < listUndoMaskaSljokice.Count; ++i) {
			UnityEngine.Object.Destroy(listUndoMaskaSljokice[i]);
		}
		listUndoMaskaSljokice.Clear ();
		PushToUndo ();
		GameObject.Find ("Interfejs kamera").GetComponent<Interfejs> ().HideUndoButton ();
	}   

	/// <summary>
	/// Pushes follow each change, so the top entry holds the current state; undo drops it and
	/// restores the one below, and with one entry left nothing is removed and that entry is
	/// reapplied. Example: after selection and two strokes the stack is [start, s1, s2]; one undo
	/// leaves [start, s1] and shows s1.
	/// </summary>
	public void UndoAction ()
	{
		if (listUndo.Count > 0) {
			if (listUndo.Count > 1) {
				UnityEngine.Object.Destroy(listUndo[listUndo.Count-1]);
				listUndo.RemoveAt(listUndo.Count-1);

				if(listUndo.Count == 1) {
					GameObject.Find ("Interfejs kamera").GetComponent<Interfejs> ().HideUndoButton ();
				}
			}
			
			if (listUndo.Count > 0) {
				Texture2D texUndo = listUndo [listUndo.Count-1];
				arrayFarbe = null;
				arrayFarbe = texUndo.GetPixels32 ();
				teksturaFarbe.SetPixels32 (arrayFarbe);
				teksturaFarbe.Apply (false, false);
			}
		}
		
		// The mask stack moves in step with the color stack, because every push adds to both.
		if (listUndoMaskaSljokice.Count > 0) {
			if(listUndoMaskaSljokice.Count > 1) {
				UnityEngine.Object.Destroy(listUndoMaskaSljokice[listUndoMaskaSljokice.Count-1]);
				listUndoMaskaSljokice.RemoveAt(listUndoMaskaSljokice.Count-1);
			}
			
			if (listUndoMaskaSljokice.Count > 0) {
				Texture2D texUndo = listUndoMaskaSljokice [listUndoMaskaSljokice.Count - 1];
				arrayFarbeMaskaSljokice = null;
				arrayFarbeMaskaSljokice = texUndo.GetPixels32 ();
				teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
				teksturaFarbeMaskaSljokice.Apply (false, false);
			}
		}
	}

	void PushToUndo ()
	{	
		Debug.Log("PushToUndo");
		
		if (listUndo.Count == maxUndo) {
			isRemoveSomething = true;
			UnityEngine.Object.Destroy(listUndo[0]);
			listUndo.RemoveAt (0);
		}
		
		// Instantiate makes a separate texture, so later edits to teksturaFarbe leave the snapshot
		// unchanged.
		Texture2D undo = UnityEngine.Object.Instantiate (teksturaFarbe) as Texture2D;
		
		listUndo.Add (undo);
		
		if (listUndoMaskaSljokice.Count == maxUndo) {
			UnityEngine.Object.Destroy(listUndoMaskaSljokice[0]);
			listUndoMaskaSljokice.RemoveAt (0);
		}
		
		undo = UnityEngine.Object.Instantiate (teksturaFarbeMaskaSljokice) as Texture2D;
		
		listUndoMaskaSljokice.Add (undo);
	}


	void Update ()
	{
		// Rebuilding before input handling means a brush change already applies to this frame's
		// stamps, even while input is blocked.
		if(promenjeniParametri) {
            UcitajCetkicu ();
			promenjeniParametri = false;
		}

		// Input is ignored outside paint or edit mode, or while either overlay mask is shown.
		if(!isInFarbanjeMode || !InterfejsAnimacije.isInEditMode || maskaScroll.activeSelf
		   || GameObject.Find(Parser.GetInAppHolderName()).GetComponent<InAppLogic>().maska.activeSelf) {
			return;
		}
		if (Input.GetMouseButtonDown (0)) {
			prored = 0;
			if(parametarskaCetkica) {
				// Parametric strokes start thin, at radius 4, and widen as the drag goes on.
				poludimenzija = 4;
				UcitajCetkicu();
			}
			isDrawSomething = false;
			prethodnaPozicija = Input.mousePosition;
			if (PronadjiTackuSudara (Input.mousePosition)) {
				// The first hit texel becomes the start of the first drag's interpolation.
				texPozicijaOld = texPozicija;
				
			}
			if(Vector2.Distance(prethodnaPozicija, Input.mousePosition) < Screen.width/200) {
				if (PronadjiTackuSudara (Input.mousePosition)) {
					if (!isDrawSomething) {
						// A tap stamps at full radius; the five copies of one point blend the
						// brush five times there, so its alpha builds up.
						if(parametarskaCetkica) {
							poludimenzija = poludimenzijaMax;
						UcitajCetkicu();
						}
						int n = 5;
						Point[] array = new Point[n];
						for(int i = 0; i < n; ++i) {
							array[i] = texPozicija;
						}
						NamestiListuBojaZaTexturu(array, n, false);
						// Both arrays are written back, applied and handed to the hit nail's
						// NokatBase.
						teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
						teksturaFarbeMaskaSljokice.Apply (false, false);
						rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexMaskaSljokice (teksturaFarbeMaskaSljokice);
						teksturaFarbe.SetPixels32 (arrayFarbe);
						teksturaFarbe.Apply (false, false);
						rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexCrtanje (teksturaFarbe);
						isDrawSomething = true;
					}
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			// On release the parametric brush adds a tapering tail along the last drag direction.
			if(parametarskaCetkica) {
			Ray2D ray2D = new Ray2D(prethodnaPozicija, lastDirection);
			
			// The tail reaches at most 16 screen pixels; Ray2D normalizes its direction, so
			// GetPoint(d) lies d pixels past the release point.
			lastDistance = Mathf.Clamp(lastDistance, 0, 16);
				suzenjeNaKraju = 4 - (int)lastDistance / 8;
				suzenjeNaKraju = 1;
			// Tries the farthest point first and steps back one pixel until one hits a nail; that
			// hit is drawn from the last texel with isEndOfLine set, so the radius shrinks along
			// it, and the loop ends. If no point hits, nothing is drawn.
			while(lastDistance > 0) {
				prethodnaPozicija = ray2D.GetPoint(lastDistance);
				if(PronadjiTackuSudara(prethodnaPozicija)) {			
					if(texPozicijaOld.x != texPozicija.x
					   || texPozicijaOld.y != texPozicija.y) {
						Point[] arrayPoint = NamestiListuTacakaZaFarbanje();
						NamestiListuBojaZaTexturu(arrayPoint, arrayPoint.Length, true);
						
						teksturaFarbe.SetPixels32 (arrayFarbe);
						teksturaFarbe.Apply (false, false);
						rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexCrtanje (teksturaFarbe);
						
						teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
						teksturaFarbeMaskaSljokice.Apply (false, false);
						rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexMaskaSljokice (teksturaFarbeMaskaSljokice);
					}
					lastDistance = 0;
				} else {
					--lastDistance;
				}
			}
			}
			// (0,0) marks that there is no previous texel, so the next stroke starts with a single
			// stamp.
			texPozicijaOld = new Point(0, 0);
			
			// Only a press that changed pixels adds an undo step.
			if(isDrawSomething) {
				PushToUndo ();
				GameObject.Find ("Interfejs kamera").GetComponent<Interfejs> ().ShowUndoButton ();
			}
		} else if(Input.GetMouseButton(0) && Vector2.Distance(prethodnaPozicija, Input.mousePosition) > Screen.width/200) {
			// Direction and length of this move, kept for the release tail.
			lastDirection = Input.mousePosition - prethodnaPozicija;
			float distance = Vector2.Distance(prethodnaPozicija, Input.mousePosition);
			
			prethodnaPozicija = Input.mousePosition;
			if (PronadjiTackuSudara (Input.mousePosition)) {
				if(texPozicijaOld.x != texPozicija.x
				   || texPozicijaOld.y != texPozicija.y) {

					// Curve brushes fill the gap from the last texel with overlapping stamps.
					if(parametarskaCetkica || sprejCetkica) {
					Point[] arrayPoint = NamestiListuTacakaZaFarbanje();
					NamestiListuBojaZaTexturu(arrayPoint, arrayPoint.Length, false);
					
					teksturaFarbe.SetPixels32 (arrayFarbe);
					teksturaFarbe.Apply (false, false);
					isDrawSomething = true;
					rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexCrtanje (teksturaFarbe);

					teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
					teksturaFarbeMaskaSljokice.Apply (false, false);
					rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexMaskaSljokice (teksturaFarbeMaskaSljokice);
					texPozicijaOld = texPozicija;
					lastDistance = distance;
					} else {
						// Texture stamps are placed only once the hit is more than 1.15 brush
						// widths from the last stamp, so stickers come out spaced; texPozicijaOld
						// stays put until then, so the distance keeps growing.
						if(Vector2.Distance(new Vector2(texPozicijaOld.x, texPozicijaOld.y), new Vector2(texPozicija.x, texPozicija.y))
						   > dimenzijeCetkice.x * 1.15f) {
							int n = 5;
							Point[] array = new Point[n];
							for(int i = 0; i < n; ++i) {
								array[i] = texPozicija;
							}
							NamestiListuBojaZaTexturu(array, n, false);
							teksturaFarbe.SetPixels32 (arrayFarbe);
							teksturaFarbe.Apply (false, false);
							isDrawSomething = true;
							rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexCrtanje (teksturaFarbe);

							teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
							teksturaFarbeMaskaSljokice.Apply (false, false);
							rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexMaskaSljokice (teksturaFarbeMaskaSljokice);
							texPozicijaOld = texPozicija;
							lastDistance = distance;
						}
					}
				}
			} else {
				// Leaving the nail forgets the last texel, so the next hit does not draw a line
				// across the gap.
				texPozicijaOld = new Point(0, 0);
			}
		}
		else if(Input.GetMouseButton(0) && sprejCetkica && PronadjiTackuSudara (Input.mousePosition)) {
			countFrame++;
			
			if(countFrame == 2) {
				countFrame = 0;
				int n = 1;
				Point[] array = new Point[n];
				for(int i = 0; i < n; ++i) {
					array[i] = texPozicija;
				}
				NamestiListuBojaZaTexturu(array, n, false);
				teksturaFarbe.SetPixels32 (arrayFarbe);
				teksturaFarbe.Apply (false, false);
				isDrawSomething = true;
				rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexCrtanje (teksturaFarbe);
				
				teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
				teksturaFarbeMaskaSljokice.Apply (false, false);
				rendererTrenutnogNokta.gameObject.GetComponent<NokatBase> ().SetTexMaskaSljokice (teksturaFarbeMaskaSljokice);
			}
		}
	}

	/// <summary>
	/// Points spaced poludimenzija/stepDivider texels apart from texPozicijaOld toward texPozicija,
	/// the last one exactly at texPozicija. Example: radius 16 and divider 8 give a step of 2; a
	/// distance of 9 gives 4 points, about 2, 4 and 6 texels along, then the endpoint.
	/// </summary>
	private Point[] NamestiListuTacakaZaFarbanje() {
		float distance = Vector2.Distance(new Vector2(texPozicijaOld.x, texPozicijaOld.y), new Vector2(texPozicija.x, texPozicija.y));
			
		// A smaller divider spaces stamps wider: 3 for spray, 5 at radius 40, otherwise 8.
		float stepDivider = 8f;
		if(sprejCetkica) {
			stepDivider = 3;
		} else if(poludimenzija == 40) {
			stepDivider = 5f;
		}

			int firstPhaseCount = (int)Mathf.Floor(distance / (poludimenzija / stepDivider));
			Point[] firstPhaseArray = null;
			// A previous texel with either coordinate 0 counts as none; that case, or a move
			// shorter than one step, yields a single point at texPozicija.
			if(firstPhaseCount > 0 && (texPozicijaOld.x != 0 && texPozicijaOld.y != 0)) {
				firstPhaseArray = new Point[firstPhaseCount];
				for(int i = 1; i < firstPhaseCount ; ++i) {
					Vector2 tacka = Vector2.Lerp(new Vector2(texPozicijaOld.x, texPozicijaOld.y), new Vector2(texPozicija.x, texPozicija.y), i * (poludimenzija / stepDivider) / distance);
					firstPhaseArray[i-1] = new Point((int)Mathf.Floor(tacka.x), (int)Mathf.Floor(tacka.y));
				}
				firstPhaseArray[firstPhaseCount-1] = texPozicija;
			} else {
			firstPhaseCount = 1;
				firstPhaseArray = new Point[firstPhaseCount];
				firstPhaseArray[0] = texPozicija;
			}
		return firstPhaseArray;
	}
	
	/// <summary>
	/// Counts points between parametric size changes; each press resets it.
	/// </summary>
	int prored = 0;
	/// <summary>
	/// Blends the brush at each of the first n points into arrayFarbe and the mask array; callers
	/// write the arrays back afterwards.
	/// </summary>
	private void NamestiListuBojaZaTexturu (Point[] arrayOfPozicije, int n, bool isEndOfLine)
	{	
		for(int i = 0; i < n; ++i) {	
			if(parametarskaCetkica) {
				// With a threshold of 1, prored cycles 1, 2, 0, so the radius shrinks by
				// suzenjeNaKraju every third point, never below 5, and the brush is rebuilt.
				if(isEndOfLine) {
					var morePreHlad = 1;
					if(prored > morePreHlad) {
						prored = 0;
					} else {
						prored++;
					}
					
					if(poludimenzija != 5 && prored == morePreHlad) {
						poludimenzija -= suzenjeNaKraju;
						if(poludimenzija < 5) {
							poludimenzija = 5;
						}
						UcitajCetkicu ();
					}
				} else {
                    // The threshold is 50 divided by the radius, and a change happens once per
                    // threshold + 2 points: radius 4 gives 12, one step per 14 points; radius 25
                    // gives 2, one step per 4 points.
                    var morePreHlad = 50 / poludimenzija;
					if(prored > morePreHlad) {
						prored = 0;
					} else {
						prored++;
					}
					
					if(poludimenzija != poludimenzijaMax && prored == morePreHlad) {
						poludimenzija += suzenjeNaPocetku;
						if(poludimenzija > poludimenzijaMax) {
							poludimenzija = poludimenzijaMax;
						}
						UcitajCetkicu ();
					}
				}
			}
			
			texPozicija = arrayOfPozicije[i];
			
			// The mask has half the paint texture's width and height, so each 2×2 block of texels
			// shares one mask pixel. Example on a 512-wide texture: texel (10, 7) gives mask index
			// 5 + 3 × 256 = 773.
			indexPiksela = texPozicija.x + texPozicija.y * dimenzijeFarbe.x;
			int indMask = texPozicija.x/2 + texPozicija.y/2 * dimenzijeFarbe.x/2;


			// Clips the brush at the texture edges, so stamps there are cut off instead of
			// wrapping into the next row; with radius 31 at x = 10, only 10 columns are drawn to
			// the left.
			cetMaxLevo = texPozicija.x < polusirinaCetkice ? texPozicija.x : polusirinaCetkice;
			cetMaxDole = texPozicija.y < poluvisinaCetkice ? texPozicija.y : poluvisinaCetkice;
			
			float doIvice = (dimenzijeFarbe.x-1)-(texPozicija.x);
			cetMaxDesno = doIvice < polusirinaCetkice ? (int)doIvice : polusirinaCetkice;
			doIvice = (dimenzijeFarbe.y-1)-(texPozicija.y);
			cetMaxGore = doIvice < poluvisinaCetkice ? (int)doIvice : poluvisinaCetkice;


			brX = -cetMaxLevo;
			while (brX < (cetMaxDesno + 1)) {
				brY = -cetMaxDole;
				while (brY < (cetMaxGore + 1)) {
					// The same x and y offset from the center indexes both the paint array and,
					// via cetIndexCentra, the brush array.
					brInd = indexPiksela + brY * dimenzijeFarbe.x + brX;
					bojaFarbe = arrayFarbe [brInd];
					
					if (!(bojaAlfe.r == bojaFarbe.r
						&& bojaAlfe.g == bojaFarbe.g
						&& bojaAlfe.b == bojaFarbe.b
						&& bojaAlfe.a == bojaFarbe.a)) {		
						bojaCetkice = arrayCetkice [cetIndexCentra + brY * dimenzijeCetkice.x + brX];
						
						// New alpha is the clamped sum; each color channel is the average weighted
						// by the two alphas. Example: paint (200,0,0,100) under brush (0,0,200,50)
						// becomes (133,0,66,150).
						if(bojaFarbe.a > 0 || bojaCetkice.a > 0) {
							recAlfa = bojaFarbe.a + bojaCetkice.a;
							bojaNova.a = (byte)(Mathf.Clamp(bojaFarbe.a + bojaCetkice.a, 0, 255));
							bojaNova.r = (byte)((bojaFarbe.r * bojaFarbe.a + bojaCetkice.r * bojaCetkice.a) / recAlfa);
							bojaNova.g = (byte)((bojaFarbe.g * bojaFarbe.a + bojaCetkice.g * bojaCetkice.a) / recAlfa);
							bojaNova.b = (byte)((bojaFarbe.b * bojaFarbe.a + bojaCetkice.b * bojaCetkice.a) / recAlfa);
							arrayFarbe [brInd] = bojaNova;
							
						}
					}
					
					
					// Offsets are halved the same way as the center, so neighbouring offsets land
					// on the same mask pixel and change its alpha several times per stamp.
					var brIndMask = indMask + (brY/2 * dimenzijeFarbe.x/2 + brX/2);
					if(lakType == "glitter") {
						byte v = 0;
						arrayFarbeMaskaSljokice[brIndMask] = new Color32(v, v, v, (byte)(Mathf.Clamp(arrayFarbeMaskaSljokice[brIndMask].a + bojaCetkice.a, 0, 255)));
					} else { //glitter off
						byte v = 255;
						arrayFarbeMaskaSljokice[brIndMask] = new Color32(v, v, v, (byte)(Mathf.Clamp(arrayFarbeMaskaSljokice[brIndMask].a - bojaCetkice.a, 0, 255)));
					}
					++brY;
				}
				++brX;
			}
		}
	}


    /// <summary>
    /// Strokes then touch only these arrays until they are written back.
    /// </summary>
    private void UcitajFarbu() {
        arrayFarbe = teksturaFarbe.GetPixels32 ();
		arrayFarbeMaskaSljokice = teksturaFarbeMaskaSljokice.GetPixels32();
        dimenzijeFarbe = new Point (teksturaFarbe.width, teksturaFarbe.height);
    }
    /// <summary>
    /// Rebuilds arrayCetkice and the brush extents for the current brush kind.
    /// </summary>
    private void UcitajCetkicu () {
		if(parametarskaCetkica || sprejCetkica) {
			// A square of side 2r+1 filled with bojaAlfe, whose alpha is intenzitetAlfe times the
			// curve at distance/r. Example r = 4: the center gets intenzitetAlfe, and (4,0) reads
			// the curve at 1, which the default curves set to 0.
			dimenzijeCetkice = new Point(2*poludimenzija + 1, (2*poludimenzija + 1));
			arrayCetkice = new Color32[(int)Mathf.Pow(dimenzijeCetkice.x, 2)];
			
			poluvisinaCetkice = poludimenzija;
			polusirinaCetkice = poludimenzija;
			// Row-major index of the center: r rows of 2r+1 plus r, so 40 for r = 4.
			cetIndexCentra = poludimenzija*dimenzijeCetkice.x + poludimenzija;
			brX = -poludimenzija;
			while (brX < (poludimenzija + 1)) {
				brY = -poludimenzija;
				while (brY < (poludimenzija + 1)) {
					
					stdDev = Mathf.Sqrt(Mathf.Pow(brX, 2) + Mathf.Pow(brY, 2)) / poludimenzija;
					if(sprejCetkica) {
						alfa1 = (int)(intenzitetAlfe * fallofKrivaSprej.Evaluate(stdDev));
					} else {
						alfa1 = (int)(intenzitetAlfe * fallofKriva.Evaluate(stdDev));
					}
					bojaCetkice = bojaAlfe;
					bojaCetkice.a = (byte)alfa1;
					arrayCetkice [cetIndexCentra + brY * dimenzijeCetkice.x + brX] = bojaCetkice;
					
					++brY;
				}
				++brX;
			}
		} else {
			Color32[] teksturaCetkicePomColor32;
			// Uses the whole texture as the stamp or, in sticker mode, a 127×127 cell of an atlas
			// read as 1024 pixels wide with 128-pixel cells.
			if(!isTackastaPecat) {
				teksturaCetkicePomColor32 = teksturaCetkice.GetPixels32();
				dimenzijeCetkice = new Point (teksturaCetkice.width, teksturaCetkice.height);
			} else {
				var tc = teksturaCetkice.GetPixels32();
				teksturaCetkicePomColor32 = new Color32[127*127];
				dimenzijeCetkice = new Point(127, 127);
				for(int i = 0; i < 127; ++i) {
					for (int j = 0; j < 127; ++j) {
						// GetPixels32 rows run bottom to top, so cell row 7 - stikerX counts from
						// the top: stikerX 0 reads the highest row of cells.
						teksturaCetkicePomColor32[i*127 + j] = tc[((7 - stikerX)*128 + i) * 1024 + (stikerY*128 + j)];
					}
				}
			}
			
			//Reskaliranje
			var widthH = dimenzijeCetkice.x;
			var heightH = dimenzijeCetkice.y;
			var newind = 0;
			// Keeps pixels whose row and column satisfy index % scaleTex == scaleTex - 1; scale 1
			// keeps all. Example: 127 pixels at scale 2 keep indices 1, 3 … 125, 63 per side,
			// matching 127/2.
			arrayCetkice = new Color32[widthH/scaleTex * (heightH/scaleTex)];
			Debug.Log("lenght: " + arrayCetkice.Length);
			for (int i = 0; i < heightH; ++i) {
				if((i%scaleTex != scaleTex -1) && (scaleTex != 1)) {
					continue;
				}
				for (int j = 0; j < widthH; ++j) {		
					if((j%scaleTex != scaleTex-1) && (scaleTex != 1)) {
						continue;
					}
					var pom = (Color)teksturaCetkicePomColor32[i*widthH + j];
					// Pixels with any channel below 0.95 are multiplied by bojaAlfe; near-white
					// pixels keep their color.
					if(teksturaSaBojenjem) {
						if((pom.r < 0.95f)
					         || (pom.g < 0.95f)
					         || (pom.b < 0.95f)) {
							pom = new Color(pom.r * ((Color)bojaAlfe).r, pom.g * ((Color)bojaAlfe).g, pom.b * ((Color)bojaAlfe).b, (pom.a));
							}
					}
					arrayCetkice[newind] = pom;
					++newind;
				}
			}
			dimenzijeCetkice = new Point(widthH/scaleTex, heightH/scaleTex);
			Debug.Log("dimenzijeCetkice" +dimenzijeCetkice);
			
			// For an odd side the center lands exactly in the middle: 63 gives half-size 31 and
			// center 1984 = 31 × 63 + 31.
			poluvisinaCetkice = (int)Mathf.Floor (((dimenzijeCetkice.y - 1)) / 2);
			polusirinaCetkice = (int)Mathf.Floor (((dimenzijeCetkice.x - 1)) / 2);
			cetIndexCentra = (int)Mathf.Floor ((float)((dimenzijeCetkice.x * dimenzijeCetkice.y) / 2));
			
		}
    }

	/// <summary>
	/// Casts against layer 8 within 500 units and, on a usable hit, sets texPozicija from the hit
	/// UV; a miss, a "3D_Blocker" hit, or a collider lacking a renderer, material or MeshCollider
	/// returns false. Unity fills textureCoord only for MeshCollider hits.
	/// </summary>
	private bool PronadjiTackuSudara(Vector3 rayVector) {
		int layerMask = 1 << 8;    	
		if (Physics.Raycast (kamera.ScreenPointToRay (rayVector), out pogodak, 500f, layerMask)) {
			
			if (pogodak.collider.name == "3D_Blocker") {
				return false;
			}
			
			// Taken from the collider's grandparent before the checks below, so it changes even
			// when they return false.
			rendererTrenutnogNokta = pogodak.collider.gameObject.transform.parent.parent.GetComponent <Renderer>();
			
			rendererPogodak = pogodak.collider.GetComponent <Renderer> ();
			colliderPogodak = pogodak.collider.GetComponent <MeshCollider> ();
			
			if (rendererPogodak == null || rendererPogodak.sharedMaterial == null || colliderPogodak == null) {
				return false;
			}
			
			if(pogodak.transform.parent.name == "3MiddleFemaleAlmondNAIL_OBJ") {
				Debug.Log("Udaren: " + pogodak.transform.parent.name);
			}
			
			// UV times the selected texture's size: u 0.5 on a 512-wide texture gives x 256.
			texPozicija = new Point ((int)Mathf.Floor (pogodak.textureCoord.x * dimenzijeFarbe.x), (int)Mathf.Floor (pogodak.textureCoord.y * dimenzijeFarbe.y));

            indexPiksela = texPozicija.x + texPozicija.y * dimenzijeFarbe.x;

			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Overlays one atlas cell on the whole selected paint texture, treated as 512×512 with a
	/// 256×256 mask. Cell (paternX, paternY) is a 256-pixel square in a 1024-wide atlas, each pixel
	/// covering 2×2 texels, tinted by bojaPatern.
	/// </summary>
	public void SetPatern(Texture2D teksturaPaterna, int paternX, int paternY, Color bojaPatern)
	{
        Debug.Log("Patern color: " + bojaPatern.ToString());
		Color32[] arrayOfPatern = teksturaPaterna.GetPixels32 ();

		Debug.Log("SetPatern " + paternX + " : " + paternY);
		
		for (int k = 0; k < 512; ++k) { 
			for (int l = 0; l < 512; ++l) { 
				Color c = arrayOfPatern [(paternY * 256 + k/2) * 1024 + paternX * 256 + l/2];
				c = new Color(c.r * bojaPatern.r, c.g * bojaPatern.g, c.b * bojaPatern.b, c.a);
                bojaFarbe = arrayFarbe [k * 512 + l];
				bojaCetkice = c;

				// Each of three rounds mixes the pattern into the previous round's result, so its
				// weight grows: opaque white under opaque black gives red 127, then 63, then 31.
				// Alpha is the larger of the two.
				for(int i = 0; i < 3; ++i) {
					if(bojaFarbe.a > 0 || bojaCetkice.a > 0) {
						recAlfa = bojaFarbe.a + bojaCetkice.a; //NE MENJAJ
						bojaNova.r = (byte)((bojaFarbe.r * bojaFarbe.a + bojaCetkice.r * bojaCetkice.a) / recAlfa);
						bojaNova.g = (byte)((bojaFarbe.g * bojaFarbe.a + bojaCetkice.g * bojaCetkice.a) / recAlfa);
						bojaNova.b = (byte)((bojaFarbe.b * bojaFarbe.a + bojaCetkice.b * bojaCetkice.a) / recAlfa);
						
					} else {
						recAlfa = 0;
					}
					alfa1 = bojaFarbe.a;
					alfa2 = bojaCetkice.a;
					bojaNova.a = (byte)(Mathf.Max(alfa1, alfa2));
					bojaFarbe = bojaNova;
				}
                arrayFarbe [k * 512 + l] = bojaNova;

				var indMask = k/2 * 256 + l/2;
				if(lakType == "glitter") {
					byte v = 0;
					arrayFarbeMaskaSljokice[indMask] = new Color32(v, v, v, (byte)(Mathf.Clamp(arrayFarbeMaskaSljokice[indMask].a + bojaCetkice.a, 0, 255)));
				} else { //glitter off
					byte v = 255;
					arrayFarbeMaskaSljokice[indMask] = new Color32(v, v, v, (byte)(Mathf.Clamp(arrayFarbeMaskaSljokice[indMask].a - bojaCetkice.a, 0, 255)));
				}
			}
		}
		teksturaFarbe.SetPixels32 (arrayFarbe);
		teksturaFarbe.Apply (false, false);
		teksturaFarbeMaskaSljokice.SetPixels32 (arrayFarbeMaskaSljokice);
		teksturaFarbeMaskaSljokice.Apply (false, false);
		// A pattern counts as one undoable step.
		PushToUndo ();
		GameObject.Find ("Interfejs kamera").GetComponent<Interfejs> ().ShowUndoButton ();
		StartCoroutine(Refresh());
	}

	/// <summary>
	/// Changes only the color; the brush is rebuilt on the next Update.
	/// </summary>
	public void SetBrush (Color32 colorAlfa)
	{
		bojaAlfe = colorAlfa;
		promenjeniParametri = true;
	}
	/// <summary>
	/// Sets the radius and its maximum without flagging a rebuild; the growth step is (r + 5) / 10,
	/// so 2 for radius 16.
	/// </summary>
	public void SetBrush (int poluDim)
	{
		poludimenzija = poluDim;
		poludimenzijaMax = poludimenzija;
		suzenjeNaPocetku = (poludimenzija + 5) / 10;
	}
	/// <summary>
	/// The color overload sets the rebuild flag, so this one rebuilds too; a null curve keeps the
	/// current one.
	/// </summary>
	public void SetBrush (int poluDim, Color32 colorAlfa, AnimationCurve kriva)
	{
		SetBrush (poluDim);
		SetBrush (colorAlfa);
		if (kriva != null) {
			fallofKriva = kriva;
		}
	}
	/// <summary>
	/// Radius 100 makes a 201×201 spray brush.
	/// </summary>
	public void SetSprejCetkicu ()
	{
		parametarskaCetkica = false;
		sprejCetkica = true;
		intenzitetAlfe = 255;
		poludimenzija = 100;
		promenjeniParametri = true;
    }
	public void SetParametarskuCetkicu (int size)
	{
		parametarskaCetkica = true;
		sprejCetkica = false;
		intenzitetAlfe = 255;
		SetBrush (size);
		promenjeniParametri = true;
	}
	
	/// <summary>
	/// Does nothing unless teksturaSaBojenjem is set; otherwise it copies the paint texture, writes
	/// the copy back and applies it one frame later, and destroys the copy a frame after that.
	/// </summary>
	IEnumerator Refresh() {
		if (teksturaSaBojenjem) {
			
			//YIELD NULL!!
			Texture2D tempTeksturaFarbe = UnityEngine.Object.Instantiate (teksturaFarbe) as Texture2D;
            yield return null;

			arrayFarbe = null;
			arrayFarbe = tempTeksturaFarbe.GetPixels32 (); 
			teksturaFarbe.SetPixels32 (arrayFarbe);
			teksturaFarbe.Apply (false, false);

			//YIELD NULL!!
			yield return null;

			UnityEngine.Object.Destroy(tempTeksturaFarbe);
		}
	}

	/// <summary>
	/// Switches to a tinted texture stamp downsampled by scale.
	/// </summary>
	public void SetTeksturaCetkicu (int scale)
	{
		teksturaSaBojenjem = true;
		parametarskaCetkica = false;
		sprejCetkica = false;
		intenzitetAlfe = 255;
		scaleTex = scale;
		promenjeniParametri = true;
		
		Debug.Log("SetTeksturaCetkicu " + scale);

		StartCoroutine(Refresh());
	}

}

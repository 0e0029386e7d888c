/*
 * Runs a vertical carousel of four category cards (CIRKONI, JEWELS, LAKOVI, STICKERS) and switches
 * the active shop category when a card is tapped. Each card's position is a point in one shared
 * scroll clip. Update turns mouse drags into a single force that moves all four clips together and
 * decays each frame. Once the button is released and the force is small, the card nearest the 0.4
 * rest point snaps into place. A tap that stays under the drag threshold and lands on a different
 * card changes the static mode, reloads the static item list from Parser, and switches the
 * painting or sticker edit flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModeManagerOld : MonoBehaviour
{
    private Camera kamera;
    /// <summary>
    /// Updated on every frame the force is non-zero. It is true while the force is positive, which
    /// happens when the pointer moves down the screen, since force grows by StartY minus EndY.
    /// </summary>
    public bool isBackward;
    private float aspectRatio;

    private float StartY;
    private float EndY;
    /// <summary>
    /// Scroll velocity in clip time, shared by all four cards. Dragging adds to it, Update damps it
    /// each frame, and Snap and SnapToMode set it to zero.
    /// </summary>
    private float force;

    private GameObject clickedOn;
    /// <summary>
    /// False between press and release only while the press is still a candidate tap on a card.
    /// Dragging past the threshold, or pressing anywhere other than a card, sets it to true.
    /// </summary>
    private bool isScrollMode = false;

    /// <summary>
    /// Items of the active category, refreshed from Parser.GetCategoryShop whenever mode changes.
    /// It is static, so every reader shares the same list.
    /// </summary>
    public static List<object> listCurrentModeItems;

    private InterfejsAnimacije interfaceAnimacije;

    private Vector3 myOldPosition;

    public int countKartice = 200;
    /// <summary>
    /// Current category, which names one of the four child cards. Tapping the card that already
    /// matches it does nothing.
    /// </summary>
    public static string mode = "LAKOVI";

    public float speed = 10f;

    /// <summary>
    /// Frame count of the scroll clip, used to turn normalized time into frames. With 200 frames,
    /// the 80-frame rest point is normalized time 0.4.
    /// </summary>
    float frameCount = 200f;

    /// <summary>
    /// Name of the clip each card child plays to move along the carousel path.
    /// </summary>
    string karticaScrol = "Rolovanje alatki";
    string lastCategory = "null";

    private IEnumerator OpenCategory(string category)
    {
        yield break;
    }

    public void StopOpenCategory()
    {
        // StopCoroutine with a string only stops coroutines that were started with the same string
        // overload.
        StopCoroutine("OpenCategory");
        lastCategory = "null";
    }

    private IEnumerator ForceScroll()
    {
        yield return null;
        force -= 0.6f;
    }

    private void Awake()
    {
        myOldPosition = transform.localPosition;
        // Both components come from the same camera object. kamera is used later to turn screen
        // drags into world distances and to cast rays.
        kamera = GameObject.Find("Interfejs kamera").GetComponent<Camera>();
        interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
        // Parsing must come first because SetListCurrentModeItems reads the category data it
        // produces.
        Parser.readXMLShopItems();
        SetListCurrentModeItems(mode);
    }

    private void SetListCurrentModeItems(string cat)
    {
        listCurrentModeItems = Parser.GetCategoryShop(cat);
    }

    // Use this for initialization
    void Start ()
    {
        aspectRatio = Screen.height / (kamera.orthographicSize * 2);
        setStartPosition();
        StartCoroutine("ForceScroll");
	}

    public void setStartPosition()
    {
        // Each card is frozen at its own point in the same clip, a quarter of the clip apart (0,
        // 0.25, 0.5, 0.75). Speed 0 makes Play hold that pose instead of running, so later
        // scrolling moves all four cards by the same amount and keeps the spacing.
        transform.FindChild("CIRKONI").GetComponent<Animation>()[karticaScrol].normalizedTime = 0 / frameCount;
        transform.FindChild("CIRKONI").GetComponent<Animation>()[karticaScrol].speed = 0.0f;
        transform.FindChild("CIRKONI").GetComponent<Animation>().Play(karticaScrol);
        //------------------------------------
        transform.FindChild("JEWELS").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.25f;
        transform.FindChild("JEWELS").GetComponent<Animation>()[karticaScrol].speed = 0.0f;
        transform.FindChild("JEWELS").GetComponent<Animation>().Play(karticaScrol);
        //-----------------------------
        transform.FindChild("LAKOVI").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.50f;
        transform.FindChild("LAKOVI").GetComponent<Animation>()[karticaScrol].speed = 0.0f;
        transform.FindChild("LAKOVI").GetComponent<Animation>().Play(karticaScrol);
        //-----------------------------
        transform.FindChild("STICKERS").GetComponent<Animation>()[karticaScrol].normalizedTime = 0.75f;
        transform.FindChild("STICKERS").GetComponent<Animation>()[karticaScrol].speed = 0.0f;
        transform.FindChild("STICKERS").GetComponent<Animation>().Play(karticaScrol);
        //-----------------------------
    }

    // Update is called once per frame
    void Update ()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A press on one of the four card colliders may become a tap. A press on anything else
            // the ray hits, or on nothing, starts in scroll mode.
            clickedOn = RaycastFunction(Input.mousePosition);
            if (clickedOn != null)
            {
                if(clickedOn.name == "CIRKONI" || clickedOn.name == "JEWELS" || clickedOn.name == "LAKOVI" || clickedOn.name == "STICKERS")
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

            // Both ends are reset so the first drag frame measures movement from the press point
            // only.
            StartY = EndY = Input.mousePosition.y;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            GameObject upOn = RaycastFunction(Input.mousePosition);
            // A tap counts only if no drag turned it into a scroll and the release ray hits the
            // same object as the press.
            if(!isScrollMode && upOn == clickedOn)
            {
                if(upOn.name != mode)
                {
                    if (upOn.name == "CIRKONI" || upOn.name == "JEWELS" || upOn.name == "LAKOVI" || upOn.name == "STICKERS")
                    {
                        Parser.ShowAd++;

                        interfaceAnimacije.MoveCurrentModPaleta();
                        mode = upOn.name;
                        // mode is set before SnapToMode centres its card. The edit flags are
                        // cleared before the switch below turns on the one for the new category.
                        SnapToMode(mode);
                        SetListCurrentModeItems(mode);
                        DisableAllFlagsForEdit();

                        // The switch reads the static ModeManager.mode. CIRKONI and STICKERS turn
                        // on sticker editing, LAKOVI and PATERNS turn on painting, and JEWELS
                        // leaves both off.
                        switch (ModeManager.mode)
                        {
                            case "CIRKONI":
                                Stikerovanje.isInStikerovanjeMode = true;
                                break;
                            case "JEWELS":
                                break;
                            case "LAKOVI":
                                Farbanje.isInFarbanjeMode = true;
                                break;
                            case "PATERNS":
                                Farbanje.isInFarbanjeMode = true;
                                break;
                            case "STICKERS":
                                Stikerovanje.isInStikerovanjeMode = true;
                                break;
                        }
                    }
                }
            }
        }
        // Drag handling runs only while the button is held after a press that hit something, so
        // drags that start on empty space move nothing.
        if (Input.GetMouseButton(0) && clickedOn != null)
        {
            // World y of the screen origin. Subtracting it from ScreenToWorldPoint of a pixel
            // delta leaves that delta in world units.
            float coordinate = kamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
            if (!isScrollMode)
            {
                // Example: with a card collider 2 units tall, moving more than 0.4 world units
                // since the press cancels the tap and starts scrolling.
                if (Mathf.Abs(kamera.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y - StartY, 0)).y - coordinate) > 0.2 * clickedOn.GetComponent<Collider>().bounds.size.y)
                {
                    isScrollMode = true;
                }
            }
            else
            {
                EndY = Input.mousePosition.y;
                // Adds StartY minus EndY in world units, scaled by deltaTime and speed. StartY
                // then moves to EndY, so each frame adds only that frame's movement.
                force += (kamera.ScreenToWorldPoint(new Vector3(0, StartY - EndY, 0)).y - coordinate) * Time.deltaTime * speed;
                StartY = EndY;
            }
        }

        // Below 0.00001 the force is cleared to zero instead of decaying forever.
        if (Mathf.Abs(force)>0.00001f)
        {
            if(force > 0)
            {
                isBackward = true;
            }
            else
            {
                isBackward = false;
            }
            // Once released and slower than 0.1, the carousel stops and Snap aligns it. The return
            // skips this frame's PlayFrame and damping.
            if (!Input.GetMouseButton(0) && Mathf.Abs(force) < 0.1f)
            {
                // snap.
                Snap();
                return;
            }
            // All four cards get the same force, so their quarter-clip spacing is kept.
            StartCoroutine(transform.FindChild("CIRKONI").GetComponent<Animation>().PlayFrame(karticaScrol, force, frameCount));
            StartCoroutine(transform.FindChild("JEWELS").GetComponent<Animation>().PlayFrame(karticaScrol, force, frameCount));
            StartCoroutine(transform.FindChild("LAKOVI").GetComponent<Animation>().PlayFrame(karticaScrol, force, frameCount));
            StartCoroutine(transform.FindChild("STICKERS").GetComponent<Animation>().PlayFrame(karticaScrol, force, frameCount));
            // Friction is stronger while held (0.92) than while coasting (0.98). A released force
            // of 0.5 falls below the 0.1 snap limit after about 80 frames.
            if (Input.GetMouseButton(0))
            {
                force = force * 0.92f;
            }
            else
            {
                force = force * 0.98f;
            }
        }
        else
        {
            force = 0;
        }
    }

    void Snap()
    {
        // The rest point is frame 80 of 200, which is normalized time 0.4.
        float offset = 80f / frameCount;
        force = 0;
        // Finds the card nearest the rest point by comparing each card's distance from 0.4 and
        // keeping the smallest, with its sign.
        float snapDistance = transform.FindChild("CIRKONI").GetComponent<Animation>()[karticaScrol].normalizedTime - offset;
        if (Mathf.Abs(snapDistance) > Mathf.Abs(transform.FindChild("JEWELS").GetComponent<Animation>()[karticaScrol].normalizedTime - offset))
        {
            snapDistance = transform.FindChild("JEWELS").GetComponent<Animation>()[karticaScrol].normalizedTime - offset;
        }
        if (Mathf.Abs(snapDistance) > Mathf.Abs(transform.FindChild("LAKOVI").GetComponent<Animation>()[karticaScrol].normalizedTime - offset))
        {
            snapDistance = transform.FindChild("LAKOVI").GetComponent<Animation>()[karticaScrol].normalizedTime - offset;
        }
        if (Mathf.Abs(snapDistance) > Mathf.Abs(transform.FindChild("STICKERS").GetComponent<Animation>()[karticaScrol].normalizedTime - offset))
        {
            snapDistance = transform.FindChild("STICKERS").GetComponent<Animation>()[karticaScrol].normalizedTime - offset;
        }
        // The distance is negated so the move brings that card onto 0.4. Example: a nearest card
        // at 0.47 gives -0.07, about -14 frames after Floor, applied to all four cards.
        snapDistance *= -1;
        StartCoroutine(transform.FindChild("CIRKONI").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("JEWELS").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LAKOVI").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("STICKERS").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
    }
    void SnapToMode(string mode)
    {
        float offset = 80f / frameCount;
        force = 0;
        // Same move as Snap, but the card to centre is the one named by the argument rather than
        // the nearest. Example: LAKOVI at 0.5 gives a shift of -0.1, or -20 frames, for every
        // card.
        float snapDistance = transform.FindChild(mode).GetComponent<Animation>()[karticaScrol].normalizedTime - offset;
        snapDistance *= -1;
        StartCoroutine(transform.FindChild("CIRKONI").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("JEWELS").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("LAKOVI").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
        StartCoroutine(transform.FindChild("STICKERS").GetComponent<Animation>().Play(karticaScrol, Mathf.Floor(snapDistance * frameCount), frameCount));
    }

    GameObject RaycastFunction(Vector3 vector)
    {
        // Only colliders on layer 11 within 500 units are hit. The first hit's object is returned,
        // or null when nothing is hit.
        int layerMask = (1 << 11);
        Ray ray = kamera.ScreenPointToRay(vector);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 500.0f, layerMask))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    void DisableAllFlagsForEdit()
    {
        // Both edit modes are switched off so that only the one chosen for the new category is
        // turned on afterwards.
        Farbanje.isInFarbanjeMode = false;
        Stikerovanje.isInStikerovanjeMode = false;
    }
}

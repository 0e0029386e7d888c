/*
 * Serves fixed camera, colour and field-of-view values, finger objects and bottle meshes, and also
 * loads the shop catalogue and writes and reads saved nail designs as XML. Each getter builds its
 * list or dictionary on the first call, either from inline numbers or from scene objects found
 * with GameObject.Find. Later calls answer by index or key, and a miss gives a zero vector, null,
 * white or a default number. readXMLShopItems must run before GetCategoryShop, SetFreeItems,
 * SetFirstItemsFromDictionary and SetListPaternColor, because those read dicCategoryShop and never
 * build it. Each design goes to its own file named after saveIndex, while listSaveItem and
 * SavedItems.xml hold the index of all saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System;
using System.IO;
using System.Globalization;

/// <summary>
/// Every member is static, so the caches and the selection state below are shared by all callers
/// for as long as the program runs.
/// </summary>
public class Parser {

    #region   PODESAVANJE KAMERE I OBJEKATA PRILIKOM BIRANJA PRSTA

  

    /// <summary>
    /// Index of the last interface place chosen through getInterfaceChangePlaceVector, or -1 before
    /// any valid choice and after ClearAll.
    /// </summary>
    public static int lastCirkonPresed = -1;
    /// <summary>
    /// Index of the last finger selected through getCameraVector; only values 1 to 5 are stored
    /// there.
    /// </summary>
    public static int lastPrstPresed = 1;
    /// <summary>
    /// True while the camera is on the overview position (index 0 of getCameraVector) and false
    /// after a finger is selected.
    /// </summary>
    public static bool isZoomOut = true;

    public static bool isFirstStart = true;

    /// <summary>
    /// Number used in the design file name SakaSave{saveIndex}.xml and as the index of a new save
    /// entry; SetSaveIndex overwrites this starting value from PlayerPrefs.
    /// </summary>
    public static int saveIndex = 2;

    /// <summary>
    /// Camera positions built on the first call to getCameraVector; ClearAll keeps them because
    /// they are constants.
    /// </summary>
    static List<Vector3> listCameraMove;

    /// <summary>
    /// Scene objects for the hand (index 0) and the five finger nails (1 to 5), found by name on
    /// first use; ClearAll empties it so the objects are looked up again in a reloaded scene.
    /// </summary>
    static List<GameObject> listSakaObject;

    /// <summary>
    /// Interface positions picked once by screen aspect ratio on the first call; a later change of
    /// screen size doesn't rebuild them.
    /// </summary>
    static List<Vector3> listInterfaceChangePlace;

    /// <summary>
    /// Cap meshes poklopac_1 to poklopac_11 stored at positions 0 to 10; getMeshPoklopca takes a
    /// one-based index.
    /// </summary>
    static List<Mesh> listMeshPoklopci;

    static List<Color> listSakaColor;

    /// <summary>
    /// Shop catalogue keyed by category name (LAKOVI, CIRKONI, STICKERS, PATERNS, JEWELS); each
    /// list holds objects of that category's item class, and callers cast them back.
    /// </summary>
    static Dictionary<string, List<object>> dicCategoryShop;
    /// <summary>
    /// The two mesh caches are keyed by the child names under "All Polishes2" and hold each child's
    /// MeshFilter.mesh.
    /// </summary>
    static Dictionary<string, Mesh> dicMeshStaklo;
    static Dictionary<string, Mesh> dicMeshLak;
    /// <summary>
    /// Field-of-view values per nail shape, fixed at the first call together with the aspect-ratio
    /// offset.
    /// </summary>
    static Dictionary<string, float> dicFieldOfView;


    /// <summary>
    /// Index of saved designs as read from or written to SavedItems.xml; it stays null until
    /// ReadXMLsavedDesign runs.
    /// </summary>
    public static List<SaveItem> listSaveItem;

    public static SaveItem saveItemPressed;

    public static int semafor = 0;
    public static int semaforLimit = 1;

    static int updateCount;

	/// <summary>
	/// Drops only the caches that point at scene objects or their meshes and resets the selection
	/// state. The camera, interface, colour and field-of-view caches are kept, so values chosen by
	/// aspect ratio stay as they were.
	/// </summary>
	public static void ClearAll(){
		if(listSakaObject!=null){
			listSakaObject.Clear ();
			listSakaObject = null;
		}
		if(listMeshPoklopci!=null){
			listMeshPoklopci.Clear ();
			listMeshPoklopci = null;
		}
		if(dicMeshStaklo!=null){
			dicMeshStaklo.Clear ();
			dicMeshStaklo = null;
		}
		if(dicMeshLak!=null){
			dicMeshLak.Clear ();
			dicMeshLak = null;
		}
		lastCirkonPresed = -1;
		lastPrstPresed = 1;
		isZoomOut = true;
	}

    public static string GetInAppHolderName()
    {
        return "IN App Holder levi";
    }

    /// <summary>
    /// Lazily builds four colours and returns one by index. Each byte channel is divided by 255 to
    /// fit Unity's 0 to 1 range, so 191 becomes about 0.749. Any index outside 0 to 3 gives
    /// Color.white instead of throwing.
    /// </summary>
    public static Color getSakaColor(int index) {
        if (listSakaColor == null) {
            listSakaColor = new List<Color>();
            listSakaColor.Add(new Color(191/255.0f,191/255.0f,191/255.0f));
            listSakaColor.Add(new Color(167/255.0f,164/255.0f,161/255.0f));
            listSakaColor.Add(new Color(178/255.0f,172/255.0f,145/255.0f));
            listSakaColor.Add(new Color(86/255.0f,84/255.0f,82/255.0f));
        }
        if (index >= 0 && index < listSakaColor.Count) {
            return listSakaColor[index];
        }
        return Color.white;
    }

    /// <summary>
    /// The offset depends on the height/width ratio at the first call. On 1920x1080 the ratio is
    /// 0.5625, so there is no offset and "New4" gives 41. On 1024x768 the ratio is 0.75, so 4 is
    /// added and "New4" gives 45.
    /// </summary>
    public static float getFieldOfView(string shape) {
        if (dicFieldOfView == null) {
            dicFieldOfView = new Dictionary<string, float>();
            float ratio = (float)Screen.height / (float)Screen.width;
            float offset = 0;
            if (ratio > 0.7f) {
                offset = 4;
            }

            dicFieldOfView.Add("saka", 27 + offset);
            dicFieldOfView.Add("New1", 27 + offset);
            dicFieldOfView.Add("New2", 30 + offset);
            dicFieldOfView.Add("New3", 31 + offset);
            dicFieldOfView.Add("New4", 41 + offset);
            dicFieldOfView.Add("New5", 33 + offset);
            dicFieldOfView.Add("New6", 30 + offset);
            dicFieldOfView.Add("New7", 26 + offset);
            dicFieldOfView.Add("New8", 18 + offset);
            dicFieldOfView.Add("New9", 24 + offset);
            dicFieldOfView.Add("New10", 24 + offset);
            dicFieldOfView.Add("New11", 33 + offset);
           
        }

        // An unknown shape gets 27 with no offset, even on a screen where the known shapes get 4
        // added.
        if (dicFieldOfView.ContainsKey(shape)) {
            return dicFieldOfView[shape];
        }
        return 27;
    }

    /// <summary>
    /// Only indexes 1, 2, 4 and 5 have their own value; 0, 3 and every other number fall to the
    /// default 0.
    /// </summary>
    public static float GetCameraRotation(int index)
    {
        switch (index)
        {
            case 1:
                return 2;
            case 2:
                return 9.96f;
            case 4:
                return - 12;
            case 5:
                return - 27;
            default:
                return 0;
        } 
    }

    /// <summary>
    /// Returns the camera position for an index and, as a side effect, updates the selection state.
    /// Index 0 marks the view as zoomed out. Indexes 6 and 7 change nothing. Indexes 1 to 5 select
    /// that finger's nail. Any other index logs and returns Vector3.zero with no state change.
    /// </summary>
    public static Vector3 getCameraVector(int index)
    {
        if (listCameraMove == null)
        {
			listCameraMove = new List<Vector3> ();
            listCameraMove.Add(new Vector3(-4.798257f, 0f, -17.00039f));

            listCameraMove.Add(new Vector3(-2.613155f, -1.362409f, -7.556581f));

            listCameraMove.Add(new Vector3(-1.739086f, 0.8391604f, -9.83996f));

            listCameraMove.Add(new Vector3(-0.568215f, 1.287473f, -10.95169f));

            listCameraMove.Add(new Vector3(1.04478f, 0.9587517f, -10.58823f));

            listCameraMove.Add(new Vector3(2.203501f, 0.2333763f, -10.2975f));

			listCameraMove.Add(new Vector3(-3.743857f, 2.5488129f, -14.65161f));

			listCameraMove.Add(new Vector3(-3.98f, 0.77f, -15.81f));
        }

        // The list has eight entries, so valid indexes are 0 to 7.
        if (index >= 0 && index < listCameraMove.Count)
        {
            if (index == 0)
            {
                isZoomOut = true;

            }
			else if(index==6 || index==7)
			{

			}
            else
            {
                // getSakaObject holds only indexes 0 to 5, so this branch must not get 6 or 7. A
                // finger whose object wasn't found in the scene makes .transform throw here.
                StikerManager.currentNail = getSakaObject(index).transform;
                lastPrstPresed = index;
                isZoomOut = false;

            }

            

            // The position is returned as a new Vector3, so a caller that changes the result can't
            // change the cached table.
            return new Vector3(listCameraMove[index].x, listCameraMove[index].y, listCameraMove[index].z);
        }
        
        Debug.Log("return ZERO");
        return Vector3.zero;
    }

    /// <summary>
    /// Returns one of five interface positions and records its index in lastCirkonPresed.
    /// Out-of-range indexes return Vector3.zero and leave lastCirkonPresed unchanged.
    /// </summary>
    public static Vector3 getInterfaceChangePlaceVector(int index)
    {
        Debug.Log("getInterfaceChangePlaceVector:" + index);
        if (listInterfaceChangePlace == null)
        {
			listInterfaceChangePlace = new List<Vector3> ();
            // Screens taller than 0.7 of their width get the first set of positions. For example
            // 1024x768 gives 0.75. Wider screens such as 1920x1080 get the second set.
            if (((float)Screen.height / (float)Screen.width) > 0.7f)
            {
                // In both sets entry 3 repeats entry 0's coordinates, so indexes 0 and 3 place the
                // interface in the same spot.
                listInterfaceChangePlace.Add(new Vector3(-161.6667f, 6.279693f, 23.3724f));
				listInterfaceChangePlace.Add(new Vector3(-161.2549f, 4.941108f, 23.3724f));
				listInterfaceChangePlace.Add(new Vector3(-160.6998f, 3.689374f, 23.3724f));

				//dodato
				listInterfaceChangePlace.Add(new Vector3(-161.6667f, 6.279693f, 23.3724f));
				listInterfaceChangePlace.Add(new Vector3(-162.09f, 4.67305f, 23.3724f));
            }
            else
            {              
                listInterfaceChangePlace.Add(new Vector3(-159.8138f, 6.897502f, 23.37244f));
                listInterfaceChangePlace.Add(new Vector3(-159.0415f, 5.385882f, 23.37244f));
                listInterfaceChangePlace.Add(new Vector3(-157.9204f, 3.740857f, 23.37244f));

				//dodato
				listInterfaceChangePlace.Add(new Vector3(-159.8138f, 6.897502f, 23.37244f));
				listInterfaceChangePlace.Add(new Vector3(-160.7063f, 5.084932f, 23.37244f));
             
            }
        }

        if (index >= 0 && index < listInterfaceChangePlace.Count)
        {
            lastCirkonPresed = index;

            return new Vector3(listInterfaceChangePlace[index].x, listInterfaceChangePlace[index].y, listInterfaceChangePlace[index].z);
        }
        
        Debug.Log("return ZERO");
        return Vector3.zero;
    }

    /// <summary>
    /// Returns the hand or a nail object by index 0 to 5. GameObject.Find returns null for a
    /// missing or inactive object, and that null stays cached until ClearAll.
    /// </summary>
    public static GameObject getSakaObject(int index)
    {
        if (listSakaObject == null)
        {
			listSakaObject = new List<GameObject> ();
            listSakaObject.Add(GameObject.Find("femaleHand"));

            listSakaObject.Add(GameObject.Find("1ThumbEdgeNAIL_OBJ"));

            listSakaObject.Add(GameObject.Find("2IndexEdgeNAIL_OBJ"));

            listSakaObject.Add(GameObject.Find("3MiddleEdgeNAIL_OBJ"));

            listSakaObject.Add(GameObject.Find("4RingEdgeNAIL_OBJ"));

            listSakaObject.Add(GameObject.Find("5PinkyEdgeNAIL_OBJ"));
        }

        if (index >= 0 && index < listSakaObject.Count )
        {
            return listSakaObject[index];
        }
        Debug.Log("return ZERO");
        return null;
    }

    /// <summary>
    /// The index is one-based: 1 returns the mesh of poklopac_1. After the decrement only 1 to 11
    /// are in range, so 0 or 12 logs and returns null.
    /// </summary>
    public static Mesh getMeshPoklopca(int index)
    {
        if (listMeshPoklopci == null)
        {
			listMeshPoklopci = new List<Mesh> ();
			// A missing poklopac object or MeshFilter throws during this build after the list has
			// been assigned, so later calls see a partial list and don't retry.
			listMeshPoklopci.Add (GameObject.Find ("poklopac_1").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_2").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_3").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_4").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_5").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_6").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_7").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_8").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_9").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_10").GetComponent<MeshFilter> ().mesh);

			listMeshPoklopci.Add (GameObject.Find ("poklopac_11").GetComponent<MeshFilter> ().mesh);
        }

        index--;

        if (index >= 0 && index < listMeshPoklopci.Count)
        {
            return listMeshPoklopci[index];
        }
        Debug.Log("return ZERO");
        return null;
    }

    /// <summary>
    /// Builds the glass meshes from eleven named children of "All Polishes2" and returns one by
    /// key, or null for an unknown key.
    /// </summary>
    public static Mesh GetMeshStaklo(string name)
    {
        if (dicMeshStaklo == null)
        {
            // GameObject.Find must locate "All Polishes2" on the first call, otherwise .transform
            // throws before the dictionary exists.
            Transform t = GameObject.Find("All Polishes2").transform;

            // The dictionary is assigned before it is filled. If a child lookup throws partway,
            // the partial dictionary stays and is never rebuilt until ClearAll.
            dicMeshStaklo = new Dictionary<string, Mesh>();
            dicMeshStaklo.Add("ChinaGlaze", t.FindChild("ChinaGlaze").FindChild("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("DeborahLippmann", t.FindChild("DeborahLippmann").FindChild("DeborahLippmannStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("Essie", t.FindChild("Essie").FindChild("EssieStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("MAC", t.FindChild("MAC").FindChild("MACStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("Maybeline", t.FindChild("Maybeline").FindChild("MaybelineStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("OPI", t.FindChild("OPI").FindChild("OPIStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("Rescue", t.FindChild("Rescue").FindChild("RescueStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("Rimmel", t.FindChild("Rimmel").FindChild("RimmelStaklo").GetComponent<MeshFilter>().mesh);
            dicMeshStaklo.Add("Zoya", t.FindChild("Zoya").FindChild("ZoyaStaklo").GetComponent<MeshFilter>().mesh);

			// These two entries share the child name "LStaklo" and are told apart only by their
			// parent's name.
			dicMeshStaklo.Add("LorealPolish_1",t.FindChild("LorealPolish_1").FindChild("LStaklo").GetComponent<MeshFilter>().mesh);
			dicMeshStaklo.Add("LorealPolish_2",t.FindChild("LorealPolish_2").FindChild("LStaklo").GetComponent<MeshFilter>().mesh);
        }

        if (dicMeshStaklo.ContainsKey(name))
        {
            return dicMeshStaklo[name];
        }
        return null;
    }

    /// <summary>
    /// Same build as GetMeshStaklo, but it takes the child ending in "Lak", or "LLak" for the last
    /// two, under each parent.
    /// </summary>
    public static Mesh GetMeshLak(string name)
    {
        if (dicMeshLak == null)
        {
            Transform t = GameObject.Find("All Polishes2").transform;

            dicMeshLak = new Dictionary<string, Mesh>();
            dicMeshLak.Add("ChinaGlaze", t.FindChild("ChinaGlaze").FindChild("ChinaGlazeLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("DeborahLippmann", t.FindChild("DeborahLippmann").FindChild("DeborahLippmannLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("Essie", t.FindChild("Essie").FindChild("EssieLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("MAC", t.FindChild("MAC").FindChild("MACLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("Maybeline", t.FindChild("Maybeline").FindChild("MaybelineLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("OPI", t.FindChild("OPI").FindChild("OPILak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("Rescue", t.FindChild("Rescue").FindChild("RescueLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("Rimmel", t.FindChild("Rimmel").FindChild("RimmelLak").GetComponent<MeshFilter>().mesh);
            dicMeshLak.Add("Zoya", t.FindChild("Zoya").FindChild("ZoyaLak").GetComponent<MeshFilter>().mesh);

			dicMeshLak.Add("LorealPolish_1",t.FindChild("LorealPolish_1").FindChild("LLak").GetComponent<MeshFilter>().mesh);
			dicMeshLak.Add("LorealPolish_2",t.FindChild("LorealPolish_2").FindChild("LLak").GetComponent<MeshFilter>().mesh);
        }

        if (dicMeshLak.ContainsKey(name))
        {
            return dicMeshLak[name];
        }
        return null;
    }

    #endregion

    #region  SEJVOVANJE

    /// <summary>
    /// Application.persistentDataPath is Unity's writable folder for the app, and all save files
    /// below are placed under it.
    /// </summary>
    public static string GetDataPath()
    {
        return Application.persistentDataPath;
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 when "SaveIndex" is absent. So the first call sets saveIndex to
    /// 0 and stores 1, the next sets 1 and stores 2, and so on.
    /// </summary>
    public static void SetSaveIndex()
    {
        saveIndex = PlayerPrefs.GetInt("SaveIndex");
        PlayerPrefs.SetInt("SaveIndex", saveIndex + 1);
    }

    /// <summary>
    /// Marks as free every shop item that the current user has bought, by setting its price to 0.
    /// The dictionary must already be loaded, and each of the five categories must exist, because a
    /// null list makes its foreach throw.
    /// </summary>
    public static void SetFreeItems()
    {
        Debug.Log("SetFreeItems");

        //LAKOVI
        List<object> tempListLak = Parser.GetCategoryShop("LAKOVI");
        // The foreach casts each stored object to the category's item class; an object of another
        // class would throw InvalidCastException.
        foreach (LakItem lakItem in tempListLak)
        {
            // The key is the item id plus "_" plus MyPlayer.myUser, the same key buyItem writes.
            // For example id "L1" and user "user" give "L1_user".
            if (PlayerPrefs.HasKey(lakItem.idLak + "_" + MyPlayer.myUser))
            {
                lakItem.price = 0;
            }
        }
        //CIRKONI
        List<object> tempListCirkon = Parser.GetCategoryShop("CIRKONI");
        foreach (CirkonItem cirkonItem in tempListCirkon)
        {
            if (PlayerPrefs.HasKey(cirkonItem.idCirkon +  "_" + MyPlayer.myUser))
            {
                cirkonItem.price = 0;
            }
        }
        //STIKER
        List<object> tempListStiker = Parser.GetCategoryShop("STICKERS");
        foreach (StikerItem stikerItem in tempListStiker)
        {
            if (PlayerPrefs.HasKey(stikerItem.idStiker + "_" + MyPlayer.myUser))
            {
                stikerItem.price = 0;
            }
        }
        //PATERN
        List<object> tempListPatern = Parser.GetCategoryShop("PATERNS");
        foreach (PaternItem paternItem in tempListPatern)
        {
            if (PlayerPrefs.HasKey(paternItem.idPatern + "_" + MyPlayer.myUser))
            {
                paternItem.price = 0;
            }
        }
        //JEWEL
        List<object> tempListJewel = Parser.GetCategoryShop("JEWELS");
        foreach (JewelItem jewelItem in tempListJewel)
        {
            if (PlayerPrefs.HasKey(jewelItem.idJewel + "_" + MyPlayer.myUser))
            {
                jewelItem.price = 0;
            }
        }
    }

    /// <summary>
    /// Buys an item by id for the given price. It returns false for a null id or when the player
    /// can't afford it; on success it spends the money, records the purchase per user and returns
    /// true.
    /// </summary>
    public static bool buyItem(string idItem, int priceItem)
    {
        Debug.Log("buyItem = " + idItem + " price: " + priceItem);
        if (idItem != null)
        {
            // PROVERI DA LI JE DOVOLJNO POENA
            int cena = priceItem;
            if (MyPlayer.isEnoughMoney(cena))
            {
                //USPESNA KUPOVINA
                MyPlayer.SpentMoney(cena);

               PlayerPrefs.SetInt(idItem + "_" + MyPlayer.myUser, 1);

                // "clear" marks an empty list. Starting from "clear", buying "A" gives "A", then
                // buying "B" gives "A#B".
                if (MyPlayer.myDataUpdateParseList == "clear")
                {
                    MyPlayer.myDataUpdateParseList = idItem;
                }
                else
                {
                    MyPlayer.myDataUpdateParseList = MyPlayer.myDataUpdateParseList + "#" + idItem;

                }
                MyPlayer.SetMyDataUpdateParse();

                Debug.Log("Save: " + idItem + "_" + MyPlayer.myUser);
                PlayerPrefs.SetInt(idItem + "_" + MyPlayer.myUser, 1);

                // PlayerPrefs.Save writes the purchase flags to disk now, rather than only when
                // the application quits.
                PlayerPrefs.Save();
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// XElement.Save writes the whole element tree to the path. It throws if the Save/XML folder
    /// doesn't exist under the data path.
    /// </summary>
    static void SaveXMLfile(XElement xmlElement, string filePath)
    {
        xmlElement.Save(filePath);
    }

    #region PODESAVANJA CIRKON MESA U PORUCIVANJU

    /// <summary>
    /// Fills the shop displays with the first items of each category. It needs at least 1 polish, 3
    /// rhinestones, 3 stickers, 3 patterns and 3 jewels in the loaded catalogue, or an index throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static void SetFirstItemsFromDictionary()
    {
        Color mainColor = new Color(0, 0, 0, 1);

        //LAK
        List<object> tempListLak = GetCategoryShop("LAKOVI");
        LakItem lakItem = (LakItem)tempListLak[0];

        FarbanjeManager farbanjeManager = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
        // The glass material is chosen by item type, for example "Material/Lak_regular" for type
        // "regular". Resources.Load returns null for a missing asset, and the cast passes that
        // null on.
        Material materialStaklo = (Material)Resources.Load("Material/Lak_" + lakItem.type);

        Material materialPoklopac = null;
        // Only the exact type "regular" gets the regular cap material; every other type gets the
        // glitter one.
        if (lakItem.type == "regular")
        {
            materialPoklopac = (Material)Resources.Load("Material/lorealpoklopac_regular_11");
        }
        else
        {
            materialPoklopac = (Material)Resources.Load("Material/lorealpoklopac_glitter");
        }
        farbanjeManager.ChangeMeshBocica(lakItem, materialStaklo, null, materialPoklopac);
        farbanjeManager.ChangeColor(lakItem.mainColor, lakItem.type);
        mainColor = lakItem.mainColor;

        //CIRKON
        List<object> tempListCirkon = GetCategoryShop("CIRKONI");
        GameObject.Find("Rhinestone_0").GetComponent<Cirkon>().SetCirkon(((CirkonItem)tempListCirkon[0]));
        GameObject.Find("Rhinestone_1").GetComponent<Cirkon>().SetCirkon(((CirkonItem)tempListCirkon[1]));
        GameObject.Find("Rhinestone_2").GetComponent<Cirkon>().SetCirkon(((CirkonItem)tempListCirkon[2]));


        //STIKER
        List<object> tempListStiker = GetCategoryShop("STICKERS");
        GameObject.Find("StikerInterface_0").GetComponent<Stiker>().SetStiker(((StikerItem)tempListStiker[0]));
        GameObject.Find("StikerInterface_1").GetComponent<Stiker>().SetStiker(((StikerItem)tempListStiker[1]));
        GameObject.Find("StikerInterface_2").GetComponent<Stiker>().SetStiker(((StikerItem)tempListStiker[2]));

        //PATERN
        List<object> tempListPatern = GetCategoryShop("PATERNS");
        // The two pattern shelves show pattern items 0 and 2; item 1 isn't placed here.
        GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().SetPatern(((PaternItem)tempListPatern[0]));
        GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().SetPatern(((PaternItem)tempListPatern[2]));

        //JEWEL
        List<object> tempListJewel = GetCategoryShop("JEWELS");
        GameObject.Find("RingInterface_0").GetComponent<Jewel>().SetJewel((JewelItem)tempListJewel[0]);
        GameObject.Find("RingInterface_1").GetComponent<Jewel>().SetJewel((JewelItem)tempListJewel[1]);
        GameObject.Find("RingInterface_2").GetComponent<Jewel>().SetJewel((JewelItem)tempListJewel[2]);

    }

    #endregion


    #region CITANJE PODATAKA O STOPAMA BOJICA POMOCU DICTIONARY

    /// <summary>
    /// Rebuilds dicCategoryShop from the XML/Shop text asset. Each &lt;category&gt; element is
    /// handled by its name attribute, and its child items are turned into typed item objects. A
    /// missing attribute makes .Value throw NullReferenceException, and a category name seen twice
    /// makes Add throw ArgumentException.
    /// </summary>
    public static void readXMLShopItems()
    {
        Color mainColor = new Color(0, 0, 0, 1);

        TextAsset textAsset = (TextAsset)Resources.Load("XML/Shop");
        // TextAsset.ToString returns the asset's text, which is then parsed as a single root
        // element.
        XElement xmlElement = XElement.Parse(textAsset.ToString());

        IEnumerable<XElement> categories = xmlElement.Elements("category");

        dicCategoryShop = new Dictionary<string, List<object>>();

        foreach (var category in categories)
        {
            string categoryName = category.Attribute("name").Value;
            switch (categoryName)
            {
                case "LAKOVI":
                    List<object> tempListLak = new List<object>();
                    // Elements(categoryName) on the whole category sequence collects children with
                    // that tag from every <category> element, not only the current one.
                    var lakItems = categories.Elements(categoryName);
                    foreach (var lakItem in lakItems)
                    {
                        LakItem lk = new LakItem();
                        lk.idLak = lakItem.Attribute("id").Value;
                    
                        lk.meshPoklopac = lakItem.Attribute("meshPoklopac").Value;
                        lk.meshBocica = lakItem.Attribute("meshBocica").Value;
                        lk.type = lakItem.Attribute("type").Value;

                        // The key here is the bare id without the "_user" suffix used by buyItem
                        // and SetFreeItems; SetFreeItems adds the per-user check later.
                        if (PlayerPrefs.HasKey(lk.idLak))
                        {
                            
                            lk.price = 0;
                        }
                        else
                        {
                            lk.price = int.Parse(lakItem.Attribute("price").Value);
                        }

                        // Parsing with InvariantCulture makes "0.5" read the same on devices whose
                        // culture uses a comma for decimals.
                        float red = float.Parse(lakItem.Attribute("red").Value, CultureInfo.InvariantCulture);
                        float green = float.Parse(lakItem.Attribute("green").Value, CultureInfo.InvariantCulture);
                        float blue = float.Parse(lakItem.Attribute("blue").Value, CultureInfo.InvariantCulture);
                        float alpha = float.Parse(lakItem.Attribute("alpha").Value, CultureInfo.InvariantCulture);
                        // All four polish channels, alpha included, are given on a 0 to 255 scale.
                        // For example red 255 and alpha 128 become 1 and about 0.502.
                        lk.mainColor =  new Color(red / 255.0f, green / (255.0f), blue / (255.0f), alpha / (255.0f));

                        tempListLak.Add(lk);
                    }
                    dicCategoryShop.Add(categoryName, tempListLak);
                    break;

                case "CIRKONI":
                    List<object> tempListCirkon = new List<object>();
                    lakItems = categories.Elements(categoryName);
                    foreach (var cirkonItem in lakItems)
                    {
                        CirkonItem lk = new CirkonItem();
                        lk.idCirkon = cirkonItem.Attribute("id").Value;
                        lk.mesh = cirkonItem.Attribute("mesh").Value;
                      
                        if (PlayerPrefs.HasKey(lk.idCirkon))
                        {
                        
                            lk.price = 0;
                        }
                        else
                        {
                            lk.price = int.Parse(cirkonItem.Attribute("price").Value);
                        }

                        float red = float.Parse(cirkonItem.Attribute("red").Value, CultureInfo.InvariantCulture);
                        float green = float.Parse(cirkonItem.Attribute("green").Value, CultureInfo.InvariantCulture);
                        float blue = float.Parse(cirkonItem.Attribute("blue").Value, CultureInfo.InvariantCulture);
                        float alpha = float.Parse(cirkonItem.Attribute("alpha").Value, CultureInfo.InvariantCulture);
                        // Only red decides the scale. Red below 2 means the numbers are already 0
                        // to 1 and are used as given. Otherwise red, green and blue are divided by
                        // 255 while alpha is kept as is. For example (200, 100, 50, 1) becomes
                        // about (0.784, 0.392, 0.196, 1).
                        if (red < 2) {//vec u float
                            lk.baseColor = new Color(red, green , blue , alpha );
                        }
                        else {
                            lk.baseColor = new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);
                        }
                        
                        red = float.Parse(cirkonItem.Attribute("red2").Value, CultureInfo.InvariantCulture);
                        green = float.Parse(cirkonItem.Attribute("green2").Value, CultureInfo.InvariantCulture);
                        blue = float.Parse(cirkonItem.Attribute("blue2").Value, CultureInfo.InvariantCulture);
                        alpha = float.Parse(cirkonItem.Attribute("alpha2").Value, CultureInfo.InvariantCulture);
                        // The refraction colour always divides red, green and blue by 255 and
                        // keeps alpha unchanged, with no below-2 test.
                        lk.refractionColor =  new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);

                        tempListCirkon.Add(lk);
                    }
                    dicCategoryShop.Add(categoryName, tempListCirkon);
                    break;

                case "STICKERS":
                    List<object> tempListStiker = new List<object>();
                    lakItems = categories.Elements(categoryName);
                    foreach (var stikerItem in lakItems)
                    {
                        StikerItem lk = new StikerItem();
                        lk.idStiker = stikerItem.Attribute("id").Value;
                        lk.materialTextura = stikerItem.Attribute("materialTextura").Value;
                        // int.Parse accepts only whole numbers here, so a value such as "0.5" in
                        // the XML throws FormatException.
                        lk.texOffsetX = int.Parse(stikerItem.Attribute("texOffsetX").Value);
                        lk.texOffsetY = int.Parse(stikerItem.Attribute("texOffsetY").Value);
                        if (PlayerPrefs.HasKey(lk.idStiker))
                        {
                      
                            lk.price = 0;
                        }
                        else
                        {
                            lk.price = int.Parse(stikerItem.Attribute("price").Value);
                        }

                        tempListStiker.Add(lk);
                    }
                    dicCategoryShop.Add(categoryName, tempListStiker);
                    break;

                case "PATERNS":
                    List<object> tempListPatern = new List<object>();
                    lakItems = categories.Elements(categoryName);
                    foreach (var paternItem in lakItems)
                    {
                        PaternItem lk = new PaternItem();
                        lk.idPatern = paternItem.Attribute("id").Value;
                        lk.materialTextura = paternItem.Attribute("materialTextura").Value;
                        lk.texOffsetX = int.Parse(paternItem.Attribute("texOffsetX").Value);
                        lk.texOffsetY = int.Parse(paternItem.Attribute("texOffsetY").Value);
                            
                        if (PlayerPrefs.HasKey(lk.idPatern))
                        {
                            
                            lk.price = 0;
                        }
                        else
                        {
                            lk.price = int.Parse(paternItem.Attribute("price").Value);
                        }
                            
                        // Every pattern starts with opaque black; SetListPaternColor replaces this
                        // later for all patterns at once.
                        lk.mainColor =  mainColor;
                        tempListPatern.Add(lk);
                    }
                    dicCategoryShop.Add(categoryName, tempListPatern);
                    break;

                case "JEWELS":
                    List<object> tempListJewel = new List<object>();
                    lakItems = categories.Elements(categoryName);
                    foreach (var jewelItem in lakItems)
                    {
                        JewelItem lk = new JewelItem();
                        lk.idJewel = jewelItem.Attribute("id").Value;
                        lk.mesh = jewelItem.Attribute("mesh").Value;
                        lk.materialDragulj0 = jewelItem.Attribute("materialDragulj0").Value;
                        lk.materialDragulj1 = jewelItem.Attribute("materialDragulj1").Value;
                        lk.materialDragulj2 = jewelItem.Attribute("materialDragulj2").Value;

                        if (PlayerPrefs.HasKey(lk.idJewel))
                        {

                            lk.price = 0;
                        }
                        else
                        {
                            lk.price = int.Parse(jewelItem.Attribute("price").Value);
                        }

                        // Each nested <CIRKONI> child of a jewel becomes a stone in that jewel's
                        // listCirkon, read with the same colour rules as the shop rhinestones.
                        var cirkonItems = jewelItem.Elements("CIRKONI");
                        foreach (var cirkonItem in cirkonItems)
                        {
                            CirkonItem cki = new CirkonItem();
                            cki.mesh = cirkonItem.Attribute("mesh").Value;

                            float red = float.Parse(cirkonItem.Attribute("red").Value, CultureInfo.InvariantCulture);
                            float green = float.Parse(cirkonItem.Attribute("green").Value, CultureInfo.InvariantCulture);
                            float blue = float.Parse(cirkonItem.Attribute("blue").Value, CultureInfo.InvariantCulture);
                            float alpha = float.Parse(cirkonItem.Attribute("alpha").Value, CultureInfo.InvariantCulture);
                            if (red < 2)
                            {//vec u float
                                cki.baseColor = new Color(red, green, blue, alpha);
                            }
                            else
                            {
                                cki.baseColor = new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);
                            }

                            red = float.Parse(cirkonItem.Attribute("red2").Value, CultureInfo.InvariantCulture);
                            green = float.Parse(cirkonItem.Attribute("green2").Value, CultureInfo.InvariantCulture);
                            blue = float.Parse(cirkonItem.Attribute("blue2").Value, CultureInfo.InvariantCulture);
                            alpha = float.Parse(cirkonItem.Attribute("alpha2").Value, CultureInfo.InvariantCulture);
                            cki.refractionColor = new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);

                            lk.listCirkon.Add(cki);
                        }

                        tempListJewel.Add(lk);
                    }
                    dicCategoryShop.Add(categoryName, tempListJewel);
                    break;

                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Sets one colour on every pattern item held in the catalogue dictionary. Code that already
    /// holds those same item objects sees the new colour.
    /// </summary>
    public static void SetListPaternColor(Color color)
    {
        List<object> tempListPatern = GetCategoryShop("PATERNS");

        if (tempListPatern != null)
        {
            foreach (PaternItem paternItem in tempListPatern)
            {
                paternItem.mainColor = color;
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by callers change the catalogue. An unknown
    /// category returns null, and a call before readXMLShopItems throws because dicCategoryShop is
    /// still null.
    /// </summary>
    public static List<object> GetCategoryShop(string category)
    {

        if (dicCategoryShop.ContainsKey(category))
        {
            return dicCategoryShop[category];
        }

        return null;
    }

    #endregion


    #region SAVE

    #region XML MANAGER

    #region SACUVAJ DIZAJN

    /// <summary>
    /// Rebuilds a design from the XML text written by SaveXMLsakaDesign, using the same attribute
    /// names. Any missing attribute throws NullReferenceException from .Value.
    /// </summary>
    public static SakaItem ReadXMLsakaDesign(string result)
    {
        XElement xmlElement = XElement.Parse(result);

        SakaItem sakaItem = new SakaItem();
        sakaItem.bojaKozeIndex = int.Parse(xmlElement.Attribute("bojaKozeIndex").Value);
        sakaItem.noktiShape = xmlElement.Attribute("noktiShape").Value;
        // Nails are numbered from 1 in document order and passed to the NokatItem constructor; the
        // XML itself stores no nail number.
        int counterId = 1;

        IEnumerable<XElement> enumerableNokatItem = xmlElement.Elements("nokatItem");
        foreach (var nokatItem in enumerableNokatItem)
        {
            NokatItem ni = new NokatItem(counterId);
            counterId++;
            IEnumerable<XElement> enumerableStikerItem = nokatItem.Elements("stikerItem");
            foreach (var stikerItem in enumerableStikerItem)
            {
                // Only the look and placement fields are restored; ids aren't stored in the file,
                // so a loaded sticker, rhinestone or jewel has no id set by this method.
                StikerItem si = new StikerItem();
                si.materialTextura = stikerItem.Attribute("materialTextura").Value;
                si.texOffsetX = int.Parse(stikerItem.Attribute("texOffsetX").Value);
                si.texOffsetY = int.Parse(stikerItem.Attribute("texOffsetY").Value);
                si.price = int.Parse(stikerItem.Attribute("price").Value);

                float localPositionX = float.Parse(stikerItem.Attribute("localPositionX").Value, CultureInfo.InvariantCulture);
                float localPositionY = float.Parse(stikerItem.Attribute("localPositionY").Value, CultureInfo.InvariantCulture);
                float localPositionZ = float.Parse(stikerItem.Attribute("localPositionZ").Value, CultureInfo.InvariantCulture);
                si.localPosition = new Vector3(localPositionX, localPositionY, localPositionZ);

                localPositionX = float.Parse(stikerItem.Attribute("localScaleX").Value, CultureInfo.InvariantCulture);
                localPositionY = float.Parse(stikerItem.Attribute("localScaleY").Value, CultureInfo.InvariantCulture);
                localPositionZ = float.Parse(stikerItem.Attribute("localScaleZ").Value, CultureInfo.InvariantCulture);
                si.localScale = new Vector3(localPositionX, localPositionY, localPositionZ);

                localPositionX = float.Parse(stikerItem.Attribute("localRotationX").Value, CultureInfo.InvariantCulture);
                localPositionY = float.Parse(stikerItem.Attribute("localRotationY").Value, CultureInfo.InvariantCulture);
                localPositionZ = float.Parse(stikerItem.Attribute("localRotationZ").Value, CultureInfo.InvariantCulture);
                si.localRotation = new Vector3(localPositionX, localPositionY, localPositionZ);

                ni.listStikeri.Add(si);
            }

            IEnumerable<XElement> enumerableCirkonItem = nokatItem.Elements("cirkonItem");
            foreach (var cirkonItem in enumerableCirkonItem)
            {
                CirkonItem ci = new CirkonItem();
                ci.mesh = cirkonItem.Attribute("mesh").Value;
                ci.price = int.Parse(cirkonItem.Attribute("price").Value);

                float red = float.Parse(cirkonItem.Attribute("baseColorR").Value, CultureInfo.InvariantCulture);
                float green = float.Parse(cirkonItem.Attribute("baseColorG").Value, CultureInfo.InvariantCulture);
                float blue = float.Parse(cirkonItem.Attribute("baseColorB").Value, CultureInfo.InvariantCulture);
                float alpha = float.Parse(cirkonItem.Attribute("baseColorA").Value, CultureInfo.InvariantCulture);
                // SaveXMLsakaDesign writes these channels straight from Color, so they are already
                // in 0 to 1 and are used without scaling.
                ci.baseColor = new Color(red, green, blue, alpha);

                red = float.Parse(cirkonItem.Attribute("refractionColorR").Value, CultureInfo.InvariantCulture);
                green = float.Parse(cirkonItem.Attribute("refractionColorG").Value, CultureInfo.InvariantCulture);
                blue = float.Parse(cirkonItem.Attribute("refractionColorB").Value, CultureInfo.InvariantCulture);
                alpha = float.Parse(cirkonItem.Attribute("refractionColorA").Value, CultureInfo.InvariantCulture);
                ci.refractionColor = new Color(red, green, blue, alpha);

                float localPositionX = float.Parse(cirkonItem.Attribute("localPositionX").Value, CultureInfo.InvariantCulture);
                float localPositionY = float.Parse(cirkonItem.Attribute("localPositionY").Value, CultureInfo.InvariantCulture);
                float localPositionZ = float.Parse(cirkonItem.Attribute("localPositionZ").Value, CultureInfo.InvariantCulture);
                ci.localPosition = new Vector3(localPositionX, localPositionY, localPositionZ);

                localPositionX = float.Parse(cirkonItem.Attribute("localScaleX").Value, CultureInfo.InvariantCulture);
                localPositionY = float.Parse(cirkonItem.Attribute("localScaleY").Value, CultureInfo.InvariantCulture);
                localPositionZ = float.Parse(cirkonItem.Attribute("localScaleZ").Value, CultureInfo.InvariantCulture);
                ci.localScale = new Vector3(localPositionX, localPositionY, localPositionZ);

                localPositionX = float.Parse(cirkonItem.Attribute("localRotationX").Value, CultureInfo.InvariantCulture);
                localPositionY = float.Parse(cirkonItem.Attribute("localRotationY").Value, CultureInfo.InvariantCulture);
                localPositionZ = float.Parse(cirkonItem.Attribute("localRotationZ").Value, CultureInfo.InvariantCulture);
                ci.localRotation = new Vector3(localPositionX, localPositionY, localPositionZ);

                ni.listCirkoni.Add(ci);
            }

            IEnumerable<XElement> enumerableJewelItem = nokatItem.Elements("jewelItem");
            foreach (var jewelItem in enumerableJewelItem)
            {
                JewelItem ji = new JewelItem();
                ji.mesh = jewelItem.Attribute("mesh").Value;
                ji.price = int.Parse(jewelItem.Attribute("price").Value);

                ji.materialDragulj0 = jewelItem.Attribute("materialDragulj0").Value;
                ji.materialDragulj1 = jewelItem.Attribute("materialDragulj1").Value;
                ji.materialDragulj2 = jewelItem.Attribute("materialDragulj2").Value;
                
                IEnumerable<XElement> enumerableCirkonItemJewel = jewelItem.Elements("CIRKONI");
                foreach (var cirkonItem in enumerableCirkonItemJewel)
                {
                    CirkonItem cki = new CirkonItem();
                    cki.mesh = cirkonItem.Attribute("mesh").Value;

                    float red = float.Parse(cirkonItem.Attribute("red").Value, CultureInfo.InvariantCulture);
                    float green = float.Parse(cirkonItem.Attribute("green").Value, CultureInfo.InvariantCulture);
                    float blue = float.Parse(cirkonItem.Attribute("blue").Value, CultureInfo.InvariantCulture);
                    float alpha = float.Parse(cirkonItem.Attribute("alpha").Value, CultureInfo.InvariantCulture);
                    // Jewel stones reuse the shop names red/green/blue/alpha. Values saved from a
                    // Color are below 2, so the first branch is the usual one.
                    if (red < 2)
                    {//vec u float
                        cki.baseColor = new Color(red, green, blue, alpha);
                    }
                    else
                    {
                        cki.baseColor = new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);
                    }

                    red = float.Parse(cirkonItem.Attribute("red2").Value, CultureInfo.InvariantCulture);
                    green = float.Parse(cirkonItem.Attribute("green2").Value, CultureInfo.InvariantCulture);
                    blue = float.Parse(cirkonItem.Attribute("blue2").Value, CultureInfo.InvariantCulture);
                    alpha = float.Parse(cirkonItem.Attribute("alpha2").Value, CultureInfo.InvariantCulture);
                    if (red < 2)
                    {//vec u float
                        cki.refractionColor = new Color(red, green, blue, alpha);
                    }
                    else
                    {
                        cki.refractionColor = new Color(red / (255.0f), green / (255.0f), blue / (255.0f), alpha);
                    }

                    ji.listCirkon.Add(cki);
                }

                // With several jewelItem elements under one nail, each assignment replaces the
                // last, so only the final jewel is kept.
                ni.jewel = ji;
            }

            sakaItem.listNokti.Add(ni);
        }

        return sakaItem;
    }

    /// <summary>
    /// Writes the design to Save/XML/SakaSave{saveIndex}.xml under the data path; saveIndex 3, for
    /// example, gives SakaSave3.xml. A file already at that path is replaced.
    /// </summary>
    public static void SaveXMLsakaDesign(SakaItem sakaItem)
    {
        string filePath = Path.Combine(Parser.GetDataPath(), "Save/XML/SakaSave" + saveIndex + ".xml");
        Debug.Log("filePath : " + filePath);
        XElement xmlSakaElement = new XElement("saka");

        xmlSakaElement.SetAttributeValue("bojaKozeIndex", sakaItem.bojaKozeIndex.ToString());
        xmlSakaElement.SetAttributeValue("noktiShape", sakaItem.noktiShape);

        //NOKTI
        foreach (NokatItem nokatItem in sakaItem.listNokti)
        {
            XElement xmlNokatItemElement = new XElement("nokatItem");
            //STIKER
            foreach (StikerItem stikerItem in nokatItem.listStikeri)
            {
                XElement xmlStikerItemElement = new XElement("stikerItem");
                xmlStikerItemElement.SetAttributeValue("materialTextura", stikerItem.materialTextura);
                xmlStikerItemElement.SetAttributeValue("texOffsetX", stikerItem.texOffsetX.ToString());
                xmlStikerItemElement.SetAttributeValue("texOffsetY", stikerItem.texOffsetY.ToString());

                xmlStikerItemElement.SetAttributeValue("price", stikerItem.price.ToString());

                // Floats are written with InvariantCulture so that ReadXMLsakaDesign, which also
                // parses with InvariantCulture, reads them back on any device culture.
                xmlStikerItemElement.SetAttributeValue("localPositionX", stikerItem.localPosition.x.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localPositionY", stikerItem.localPosition.y.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localPositionZ", stikerItem.localPosition.z.ToString(CultureInfo.InvariantCulture));

                xmlStikerItemElement.SetAttributeValue("localScaleX", stikerItem.localScale.x.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localScaleY", stikerItem.localScale.y.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localScaleZ", stikerItem.localScale.z.ToString(CultureInfo.InvariantCulture));

                xmlStikerItemElement.SetAttributeValue("localRotationX", stikerItem.localRotation.x.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localRotationY", stikerItem.localRotation.y.ToString(CultureInfo.InvariantCulture));
                xmlStikerItemElement.SetAttributeValue("localRotationZ", stikerItem.localRotation.z.ToString(CultureInfo.InvariantCulture));

                xmlNokatItemElement.Add(xmlStikerItemElement);
            }

            //CIRKONI
            foreach (CirkonItem cirkonItem in nokatItem.listCirkoni)
            {
                XElement xmlCirkonItemElement = new XElement("cirkonItem");
                xmlCirkonItemElement.SetAttributeValue("mesh", cirkonItem.mesh);
                xmlCirkonItemElement.SetAttributeValue("price", cirkonItem.price.ToString());
                
                xmlCirkonItemElement.SetAttributeValue("baseColorR", cirkonItem.baseColor.r.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("baseColorG", cirkonItem.baseColor.g.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("baseColorB", cirkonItem.baseColor.b.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("baseColorA", cirkonItem.baseColor.a.ToString(CultureInfo.InvariantCulture));
                
                xmlCirkonItemElement.SetAttributeValue("refractionColorR", cirkonItem.refractionColor.r.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("refractionColorG", cirkonItem.refractionColor.g.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("refractionColorB", cirkonItem.refractionColor.b.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("refractionColorA", cirkonItem.refractionColor.a.ToString(CultureInfo.InvariantCulture));

                xmlCirkonItemElement.SetAttributeValue("localPositionX", cirkonItem.localPosition.x.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localPositionY", cirkonItem.localPosition.y.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localPositionZ", cirkonItem.localPosition.z.ToString(CultureInfo.InvariantCulture));

                xmlCirkonItemElement.SetAttributeValue("localScaleX", cirkonItem.localScale.x.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localScaleY", cirkonItem.localScale.y.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localScaleZ", cirkonItem.localScale.z.ToString(CultureInfo.InvariantCulture));

                xmlCirkonItemElement.SetAttributeValue("localRotationX", cirkonItem.localRotation.x.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localRotationY", cirkonItem.localRotation.y.ToString(CultureInfo.InvariantCulture));
                xmlCirkonItemElement.SetAttributeValue("localRotationZ", cirkonItem.localRotation.z.ToString(CultureInfo.InvariantCulture));

                xmlNokatItemElement.Add(xmlCirkonItemElement);
            }

            //JEWEL
            if (nokatItem.jewel != null)
            {
                Debug.Log("Save : tempNokat.jewel ==" +  nokatItem.jewel.mesh);
                XElement xmlJewelItemElement = new XElement("jewelItem");
                xmlJewelItemElement.SetAttributeValue("mesh", nokatItem.jewel.mesh);
                xmlJewelItemElement.SetAttributeValue("price", nokatItem.jewel.price.ToString());

                xmlJewelItemElement.SetAttributeValue("materialDragulj0", nokatItem.jewel.materialDragulj0);
                xmlJewelItemElement.SetAttributeValue("materialDragulj1", nokatItem.jewel.materialDragulj1);
                xmlJewelItemElement.SetAttributeValue("materialDragulj2", nokatItem.jewel.materialDragulj2);

                foreach (CirkonItem cirkonItem in nokatItem.jewel.listCirkon)
                {
                    // Jewel stones are written with the shop attribute names, so ReadXMLsakaDesign
                    // reads them through the same red/red2 branches as the catalogue.
                    XElement xmlCirkonItemElement = new XElement("CIRKONI");
                    xmlCirkonItemElement.SetAttributeValue("mesh", cirkonItem.mesh);

                    xmlCirkonItemElement.SetAttributeValue("red", cirkonItem.baseColor.r.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("green", cirkonItem.baseColor.g.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("blue", cirkonItem.baseColor.b.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("alpha", cirkonItem.baseColor.a.ToString(CultureInfo.InvariantCulture));

                    xmlCirkonItemElement.SetAttributeValue("red2", cirkonItem.refractionColor.r.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("green2", cirkonItem.refractionColor.g.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("blue2", cirkonItem.refractionColor.b.ToString(CultureInfo.InvariantCulture));
                    xmlCirkonItemElement.SetAttributeValue("alpha2", cirkonItem.refractionColor.a.ToString(CultureInfo.InvariantCulture));

                    xmlJewelItemElement.Add(xmlCirkonItemElement);
                }

                xmlNokatItemElement.Add(xmlJewelItemElement);
            }
            else {
                Debug.Log("Save : tempNokat.jewel == null");
            }

            xmlSakaElement.Add(xmlNokatItemElement);
        }

        Debug.Log("Save : " + filePath);
        SaveXMLfile(xmlSakaElement, filePath);
    }

    #endregion

    #region SAVE DESIGNS MANAGER

    /// <summary>
    /// Replaces listSaveItem with the entries of the given XML text.
    /// </summary>
    public static void ReadXMLsavedDesign(string result)
    {
        listSaveItem = new List<SaveItem>();
        XElement xmlElement = XElement.Parse(result);
        IEnumerable<XElement> enumerableSaveItem = xmlElement.Elements("saveItem");
        foreach (var itemXML in enumerableSaveItem)
        {
            SaveItem si = new SaveItem();
            si.indexName = int.Parse(itemXML.Attribute("indexName").Value);
            si.userName = itemXML.Attribute("userName").Value;

            string testDate = itemXML.Attribute("date").Value;
            // A "-" written by SaveXMLsavedDesign leaves si.date unassigned by this method. Any
            // other text goes through DateTime.Parse with the current culture.
            if (testDate != "-") {
                si.date = System.DateTime.Parse(testDate);   
            }

            listSaveItem.Add(si);
        }
    }

    /// <summary>
    /// Rewrites SavedItems.xml from listSaveItem, replacing any earlier file, and throws if
    /// listSaveItem is null.
    /// </summary>
    public static void SaveXMLsavedDesign()
    {
        string filePath = Path.Combine(Parser.GetDataPath(), "Save/XML/SavedItems.xml");
        XElement xmlSaveElement = new XElement("saves");

        foreach (SaveItem item in listSaveItem)
        {
            XElement xmlSaveItemElement = new XElement("saveItem");
            xmlSaveItemElement.SetAttributeValue("indexName", item.indexName.ToString());
            xmlSaveItemElement.SetAttributeValue("userName", item.userName.ToString());
            // A date whose year is 2000 is written as "-", which ReadXMLsavedDesign reads back by
            // skipping the date. Other dates use ToString with the current culture, so they read
            // back correctly only under the same culture.
            if (item.date.Year != 2000)
            {
                xmlSaveItemElement.SetAttributeValue("date", item.date.ToString());
            }
            else {
                xmlSaveItemElement.SetAttributeValue("date", "-");
            }
           
            xmlSaveElement.Add(xmlSaveItemElement);
        }
        Debug.Log("Save : " + filePath);
        SaveXMLfile(xmlSaveElement, filePath);
    }

    /// <summary>
    /// Adds an entry named after the current saveIndex, for example "save_3" for 3, which pairs it
    /// with SakaSave3.xml, and then rewrites the index file. listSaveItem must already be filled by
    /// ReadXMLsavedDesign.
    /// </summary>
    public static void AddSaveItemXML()
    {
        SaveItem tempSave = new SaveItem();
        tempSave.indexName = saveIndex;
        tempSave.userName = "save_" + saveIndex.ToString();
        tempSave.date = DateTime.Now;

        listSaveItem.Add(tempSave);

        SaveXMLsavedDesign();
    }

    /// <summary>
    /// Remove finds the entry through Equals, and the file is rewritten only when an entry was
    /// actually removed. The matching SakaSave file is left on disk by this method.
    /// </summary>
    public static void DeleteSaveItemXML(SaveItem tempSave)
    {
        if (listSaveItem.Remove(tempSave))
        {
            SaveXMLsavedDesign();
        }
        else
        {
            Debug.Log("Ovaj save item ne postoji u listSave");
        }
    }

    #endregion


    #endregion

   
    static int showAd = 0;
    /// <summary>
    /// Writing 1 requests the next-option interstitial at once and resets the stored value to 0, so
    /// a read right after gives 0. Any other value is simply stored, for example 2 stays 2.
    /// </summary>
    public static int ShowAd
    {
        get
        {
            return showAd;
        }

        set
        {
            showAd = value;
            Debug.Log("+++++++++++++++++++++++++++++++ SHOW_AD = " + showAd);
            if (showAd == 1)
            {

                showAd = 0;

                Debug.Log("Next Option Interstitial");
			   ZenvirixCMS.Instance.ShowInterstitial(ZenvirixCMS.NEXT_OPTION_INTERSTITIAL);
            }
        }
    }

    /// <summary>
    /// Requests the save interstitial directly and leaves the ShowAd value unchanged.
    /// </summary>
    public static void ShowAdSave()
    {
        Debug.Log("Save Interstitial");
		ZenvirixCMS.Instance.ShowInterstitial(ZenvirixCMS.SAVE_INTERSTITIAL);
    }

    public static int durationMultiPlicator = 86400;
    #endregion

    #endregion

}

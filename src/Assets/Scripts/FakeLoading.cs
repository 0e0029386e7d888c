/*
 * Keeps a loading overlay alive across scenes and shows it for a fixed time when the app is
 * paused, once SetShowFakeLoading has enabled that. Instance finds the object lazily. After each
 * scene load, the sceneLoaded handler repositions the overlay's two children at the camera, and a
 * scheduled DisableFakeLoadingPopup hides the overlay again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FakeLoading : MonoBehaviour {

	private static FakeLoading instance;

	public static int fakeLoadingRemovalTimer = 8;

	public static bool showFakeLoading;
	
	public static FakeLoading Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(FakeLoading)) as FakeLoading;
			}
			
			return instance;
		}
	}

	void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelLoaded;
	}
	
	void OnDisable()
	{
		SceneManager.sceneLoaded -= OnLevelLoaded;
	}

	void OnLevelLoaded(Scene scene, LoadSceneMode mode){
					
			// Moves the two overlay children only when the first one is not at the camera's z plus
			// 1; both move to the camera's x and y.
			if(transform.GetChild(0).GetChild(0).position.z !=Camera.main.transform.position.z+1){

				Transform log = transform.GetChild (0).GetChild (0);

				Vector3 oldPos = Camera.main.transform.position;

				Vector3 pos = new Vector3(oldPos.x,oldPos.y,-80000);

				transform.GetChild (0).GetChild (1).position =pos;
			
				log.position = pos;

			}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void DisableFakeLoadingPopup(){
		transform.GetChild (0).gameObject.SetActive (false);
	
			ZenvirixCMS.Instance.CMSLoadingHidden();
		if (Application.loadedLevelName == "FARBANJE scena") {

			GameObject.Find("ThumbCamera").transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("Main Camera").transform.GetChild(1).gameObject.SetActive(false);
			
		}
	}

	void OnApplicationPause(bool status) {

		if (status) {

			if (showFakeLoading) {			
					// Cancelling first keeps a single pending hide, so each pause restarts the
					// timer, 8 seconds by default, instead of stacking another hide.
					CancelInvoke ("DisableFakeLoadingPopup");
					transform.GetChild (0).gameObject.SetActive (true);
		
					Invoke ("DisableFakeLoadingPopup", fakeLoadingRemovalTimer);
		
			
					ZenvirixCMS.Instance.CMSLoadingStarted();
		
				if (Application.loadedLevelName == "FARBANJE scena") {
		
					GameObject.Find("ThumbCamera").transform.GetChild(0).gameObject.SetActive(true);
					GameObject.Find("Main Camera").transform.GetChild(1).gameObject.SetActive(true);
					
				}
		
			}
		}

	}

	public void SetShowFakeLoading(){

		if (!showFakeLoading) {
			showFakeLoading = true;
		}

		// If the overlay is showing, hides it now and drops the pending hide.
		if (transform.GetChild (0).gameObject.activeSelf) {
			CancelInvoke ("DisableFakeLoadingPopup");
			DisableFakeLoadingPopup ();
		}
	}

}

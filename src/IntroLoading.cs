/*
 * Waits timeToLoad seconds after start, when loadOnStart is set, and then leaves for the menu
 * scene. It shows the start interstitial if the ad service reports one ready. Otherwise it turns
 * on fake loading, tells the ad service and loads the scene at once.
 */
using System.Collections;
using UnityEngine;

//!Klasa ucitava scenu koja je navedena u sceneToLoad promenljivoj
public class IntroLoading : MonoBehaviour
{
    public bool loadOnStart;
    public float timeToLoad;
    private string sceneToLoad;

    void Start()
    {
        sceneToLoad = "Meni scena";
        if (loadOnStart)
        {
            StartCoroutine(LoadScene());
        }
    }
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(timeToLoad);
        // When the interstitial is shown, this method does not load the scene.
        if (ZenvirixCMS.startInterstitialReady)
        {
            ZenvirixCMS.Instance.ShowStartInterstitial(ZenvirixCMS.START_INTERSTITIAL_ID);
        }
        else
        {
            LoadSceneSetFakeLoading();
        }
    }

    private void LoadSceneSetFakeLoading()
    {
        FakeLoading.showFakeLoading = true;
        
        ZenvirixCMS.Instance.CMSLoadingHidden();
        ZenvirixCMS.Instance.StartInterstitialBeforeSplashFinished();
        
        // Loads synchronously, after the static fake loading flag is set, so the menu scene can
        // read it.
        Application.LoadLevel(sceneToLoad);
    }
}

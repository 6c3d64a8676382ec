/*
 * Enabling this loading screen shows one interstitial after 0.8 s if ads are not unlocked, a
 * connection exists and the main-menu flag is set. The once-only flag resets on each enable, and
 * exceptions from the ad call are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreenADSMainMenu : MonoBehaviour
{
    bool ads;
    private void OnEnable()
    {
        ads = false;
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0 && Application.internetReachability != NetworkReachability.NotReachable && LoadMainMenuAds.tooglemainmenu)
        {
            Invoke("showinter", 0.8f);
        }

    }
    void showinter()
    {
        try
        {
            if (Advertisement.IsReady()  && !ads)
            {

                Advertisement.Show();
                ads = true;
            }
        }
        catch (System.Exception)
        {

        }


    }
}

/*
 * From mission 5 onward, enabling the loading screen shows one interstitial after 0.8 s. This
 * needs ads not unlocked, a connection and the play-area flag. The once-only flag resets on each
 * enable, and exceptions from the ad call are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LoadingScreenADS : MonoBehaviour
{
    bool ads;
    private void OnEnable()
    {
        ads = false;
        if (PlayerPrefs.GetInt("Mission") >= 5 && PlayerPrefs.GetInt("ADSUNLOCK") == 0 && Application.internetReachability != NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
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
                print("Unity");
                Advertisement.Show();
                ads = true;
            }
        }
        catch (System.Exception)
        {

        }

    }

}

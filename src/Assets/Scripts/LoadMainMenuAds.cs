/*
 * Unless ads are unlocked in PlayerPrefs, Start initializes Unity Ads when online and stores in
 * tooglemainmenu whether main-menu ads may show. LoadingScreenADSMainMenu reads this flag.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class LoadMainMenuAds : MonoBehaviour
{
    public static bool tooglemainmenu;
    private void Start()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (!Advertisement.isInitialized)
                {
                    Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
                }
                tooglemainmenu = true;
            }
            else
            {
                tooglemainmenu = false;
            }
        }

    }
}

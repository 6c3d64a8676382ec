/*
 * Unless ads are unlocked, Awake initializes Unity Ads when online and sets the static toogle. The
 * failure, pause and loading dialogs check this flag before they show an ad.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class LoadPlayAreaADs : MonoBehaviour
{
    public static bool toogle;
    private void Awake()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0 )
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (!Advertisement.isInitialized) 
                {

                    Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
                }
                toogle = true;
            }
            else
            {
                toogle = false;
            }
        }

    }
}

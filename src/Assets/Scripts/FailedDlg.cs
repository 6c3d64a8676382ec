/*
 * Each time the failure dialog is enabled, it shows a random loading sprite from Loading/1 to
 * Loading/5, since the int upper bound of Range is exclusive. If ads are not unlocked, a
 * connection exists and the play-area flag is set, it queues one interstitial after 0.8 s. After 2
 * s it hides the sprite and pauses the game by setting timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public partial class FailedDlg : MonoBehaviour
{
    bool ads;
    public GameObject Loading;
    private void OnEnable()
    {
        Loading.GetComponent<Image>().sprite = Resources.Load<Sprite>("Loading/"+ UnityEngine.Random.Range(1, 6));
        Loading.SetActive(true);

        ads=false;
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0&& Application.internetReachability!=NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
        {
            Invoke("showinter", 0.8f);
        }
       
        Invoke("loadingfalse", 2);
    }
    void showinter()
    {
        try
        {
            if (Advertisement.IsReady()&& !ads)
            {
                ads = true;
                Advertisement.Show();
            }
        }
        catch (Exception)
        {

            throw;
        }

    }
    void loadingfalse()
    {
        Loading.SetActive(false); 
        Time.timeScale = 0;
    }
}

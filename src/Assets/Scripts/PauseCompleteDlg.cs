/*
 * Each time the pause or complete dialog is enabled, it shows a random loading sprite for 2 s
 * without changing timeScale. It may also queue one interstitial 0.8 s in, under the same
 * conditions as the failure dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;

public partial class PauseCompleteDlg : MonoBehaviour
{
    bool ads;
    public GameObject Loading;
    private void OnEnable()
    {
        Loading.GetComponent<Image>().sprite = Resources.Load<Sprite>("Loading/" + UnityEngine.Random.Range(1, 6));
        Loading.SetActive(true);
        ads = false;

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0 && Application.internetReachability != NetworkReachability.NotReachable && LoadPlayAreaADs.toogle)
        {
           Invoke("showinter", 0.8f);
        }

        Invoke("loadingfalse", 2);
    }
    void Start()
    {
        // Start runs once per object. It hides any transform under PauseDlg named RemoveAds and
        // logs each one's name, index and any Text content.
        var obj = GameObject.Find("PauseDlg");
        if (obj != null)
        {
            // Only active objects are returned, since includeInactive defaults to false, and the
            // PauseDlg root itself comes first.
            var trans = obj.transform.GetComponentsInChildren<Transform>();
            for (int i = 0; i < trans.Length; i++)
            {
                Debug.Log("暂停界面"+ trans[i].name +i);
                if (trans[i].name == "RemoveAds")
                {
                    trans[i].gameObject.SetActive(false);
                }
                if (trans[i].GetComponent<Text>() != null)
                {
                    Debug.Log("文本"+ trans[i].GetComponent<Text>().text);
                }
            }
        }
    }
    void showinter()
    {
        try
        {
            if (Advertisement.IsReady()&&!ads)
            {
                Advertisement.Show();
                ads = true;
            }
        }
        catch (Exception)
        {

        }

    }
    void loadingfalse()
    {
        Loading.SetActive(false);
    }
}

/*
 * Runs the main menu. Start loads the saved graphics level, volume, sound, control and pick-up
 * modes and daily reward state into the UI, and the UI callbacks write changes back to PlayerPrefs
 * under the same keys. Every frame, Update swaps fixed English labels under the Canvas for Chinese
 * text and checks for Escape to open the exit dialog. New and loaded games both load the GamePlay
 * scene asynchronously while a fill image shows progress; NewGame first deletes saved progress.
 * The daily spin shows random sprites, stores the result and hands the wait until midnight to the
 * sibling TimeCounter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
public partial class MainMenuController : MonoBehaviour
{
    public Sprite[] loadings;
    public Image LoadingImage;
    public Image LoadingFill;
    public Dropdown dropdwn;
    public Sprite[] SpinSprites;
    public Image SpinChangeImage;
    public Slider SoundHandler;
    /// <summary>
    /// The TimeCounter on this same GameObject; SpinRun sets its fields and starts its countdown.
    /// </summary>
    TimeCounter Timeobj;
    public Slider ControlHandler, PickItemHandler, Volumeslider;
    public Button DailyRewardButton;
    public Text HintTextLoading;
    public GameObject BirdSound, CloseThings, ExitDlg, Graphicdlg, SpinDlg, ModelDaily;
    /// <summary>
    /// Counts SpinHandler steps in the current spin. SpinRun("Run") resets it to 0, and the spin
    /// ends when it reaches 40.
    /// </summary>
    int count = 0;
    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Timeobj = this.gameObject.GetComponent<TimeCounter>();
        // WaitForSeconds depends on timeScale, so this keeps the spin steps and the TimeCounter's
        // one-second ticks at normal speed.
        Time.timeScale = 1.0f;
        loadings = Resources.LoadAll<Sprite>("Loading");
        // Integer Random.Range excludes the upper bound, so rn is 1..5 and the Loading folder
        // needs at least five sprites. The same rn picks the matching hint: for example, rn 3
        // shows sprite index 2 and hint 3.
        var rn = Random.Range(1, 6);
        LoadingImage.sprite = loadings[rn - 1];
        HintsLoading(rn);
        // Graphic holds the quality level index 0..5 written by OnGraphicSetting; the default 0
        // matches the Fastest dropdown entry.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Graphic", 0));
        dropdwn.value = PlayerPrefs.GetInt("Graphic", 0);
        // Uses a volume of 0.7 until SoundControl("Volume") saves a value.
        SoundManager.Instance.audio_source.volume = PlayerPrefs.GetFloat("Volume", 0.7f);
        Volumeslider.value = PlayerPrefs.GetFloat("Volume", 0.7f);


        setGamePlaySound();
        
        // DailyReward holds the strings "true" or "false"; any other value, including an unset
        // key, leaves the button as it was set in the scene.
        if (PlayerPrefs.GetString("DailyReward") == "false")
        {
            DailyRewardButton.interactable = false;
        }
        if (PlayerPrefs.GetString("DailyReward") == "true")
        {
            DailyRewardButton.interactable = true;
        }

        // Mode defaults to "Second", shown as slider value 0; OnControlSetting maps 1 back to
        // "First" and 0 to "Second".
        if (PlayerPrefs.GetString("Mode", "Second") == "Second")
        {
            ControlHandler.value = 0;
        }
        else
        {
            ControlHandler.value = 1;
        }
        // The stored spelling "Mannual" must match the string that OnPickItemMode writes, or the
        // slider will show Auto.
        if (PlayerPrefs.GetString("PickItemMode", "Mannual") == "Mannual")
        {
            PickItemHandler.value = 0;
        }
        else
        {
            PickItemHandler.value = 1;
        }
        // MainUI hooks the Setting button here, once per Start. Calling it again would add a
        // second listener, and each click would then run SettingBth twice.
        MainUI();
        MainAD();
    }
    public void MainAD()
    {
        Debug.Log("广告主界面");
        // Ads run only when SoundManager.GGInt is the string "1", "2" or "3"; any other value
        // skips them. SettingBth and ExitAD use the same check.
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            SoundManager.Instance.AllGGTimeChaPin();
        }
    }
    public void MainUI()
    {
        GameObject obj = GameObject.Find("Canvas");
        if(obj!=null)
        {
            // Without includeInactive, this returns the Canvas itself and only its active
            // descendants. Buttons under inactive panels are therefore neither hidden nor hooked,
            // and if no active Canvas exists, nothing happens.
            Transform[] allChildren = obj.transform.GetComponentsInChildren<Transform>();

            
            for (int i = 0; i < allChildren.Length; i++)
            {
                Debug.Log("主界面" + allChildren[i].name + i);
                if(allChildren[i].name == "RemoveAds")
                {
                    allChildren[i].gameObject.SetActive(false);
                }
                if (allChildren[i].name == "RateUs")
                {
                    allChildren[i].gameObject.SetActive(false);
                }
                if (allChildren[i].name == "Share")
                {
                    allChildren[i].gameObject.SetActive(false);
                }
                if (allChildren[i].name == "MoreGames")
                {
                    allChildren[i].gameObject.SetActive(false);
                }
                if (allChildren[i].name == "Spin")
                {
                    allChildren[i].gameObject.SetActive(false);
                }
                if (allChildren[i].name == "Setting")
                {
                   
                    if (allChildren[i].GetComponent<Button>() != null)
                    {
                        allChildren[i].GetComponent<Button>().onClick.AddListener(delegate { SettingBth(); });
                    }
                }
            }
        }
        
    }
    public void SettingBth()
    {
        Debug.Log("设置界面广告");
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            // The first settings press in a session calls AllGGTimeChaPin and later presses call
            // AllGGTimeShipin. The flag is static on SoundManager, so reloading the menu does not
            // reset it.
            if (SoundManager.isSettingFrist)
            {
                SoundManager.isSettingFrist = false;
                SoundManager.Instance.AllGGTimeChaPin();
            }
            else
            {
                SoundManager.Instance.AllGGTimeShipin();
            }
        }
    }
    void ea()
    {
        SettingBth();
    }
    void LocalizeUI()
    {
        // Matches on the exact current text, so a label that is already replaced no longer matches
        // and is left alone on later frames. Both "Good" and "OK" end up with the same text.
        GameObject obj = GameObject.Find("Canvas");
        if (obj != null)
        {
            Transform[] allChildren = obj.transform.GetComponentsInChildren<Transform>();


            for (int i = 0; i < allChildren.Length; i++)
            {
                if(allChildren[i].GetComponent<Text>() != null)
                {
                    if(allChildren[i].GetComponent<Text>().text == "Fastest")
                    {
                        allChildren[i].GetComponent<Text>().text = "最快的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Fast")
                    {
                        allChildren[i].GetComponent<Text>().text = "快的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Simple")
                    {
                        allChildren[i].GetComponent<Text>().text = "简单的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Good")
                    {
                        allChildren[i].GetComponent<Text>().text = "好的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Beautiful")
                    {
                        allChildren[i].GetComponent<Text>().text = "漂亮的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Fantastic")
                    {
                        allChildren[i].GetComponent<Text>().text = "极好的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "OK")
                    {
                        allChildren[i].GetComponent<Text>().text = "好的";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "SPIN")
                    {
                        allChildren[i].GetComponent<Text>().text = "开始";
                    }
                    if (allChildren[i].GetComponent<Text>().text == "Do you really want to start new game....!")
                    {
                        allChildren[i].GetComponent<Text>().text = "你真的想开始新的游戏吗?";
                    }
                
                }
            }
        }
    }
    private void Update()
    {
        // LocalizeUI runs every frame, so labels on panels or list items that become active later
        // are replaced on their first active frame.
        Application.targetFrameRate = 60;
        LocalizeUI();
        OnExit1();
    }

    public void setGamePlaySound()
    {
       
        // The sound key uses 0 for on (the default) and 1 for off, and SoundHandler shows the same
        // 0/1 values.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
        {
            SoundManager.Instance.audio_source.enabled = true;
            SoundManager.Instance.StartGamePlaySound();
            SoundHandler.value = 0;
            BirdSound.SetActive(true);
        }
        else
        {
            BirdSound.SetActive(false);
            
            SoundHandler.value = 1;
        }
    }


    /// <summary>
    /// Deletes saved game progress only. Settings keys such as Graphic, Volume, sound, Mode and
    /// PickItemMode, and the daily reward keys, are kept.
    /// </summary>
    public void ResetAllData()
    {
        PlayerPrefs.DeleteKey("AxeCount");
        PlayerPrefs.DeleteKey("Mission");
        PlayerPrefs.DeleteKey("Clothes1");
        PlayerPrefs.DeleteKey("Clothes");
        PlayerPrefs.DeleteKey("Shelter");
        PlayerPrefs.DeleteKey("Campfire");
        PlayerPrefs.DeleteKey("Tanningrack");
        PlayerPrefs.DeleteKey("Boat");

        PlayerPrefs.DeleteKey("Storagebox");
        PlayerPrefs.DeleteKey("AxeHave");
        PlayerPrefs.DeleteKey("PickAxeHave");

        PlayerPrefs.DeleteKey("PickAxeCount");
        PlayerPrefs.DeleteKey("BowHave");
        PlayerPrefs.DeleteKey("BowCount");

        PlayerPrefs.DeleteKey("KnifeHave");
        PlayerPrefs.DeleteKey("KnifeCount");
        PlayerPrefs.DeleteKey("AllCounter");
        PlayerPrefs.DeleteKey("DataInventory");
        PlayerPrefs.DeleteKey("DataStorage");
        PlayerPrefs.DeleteKey("Thirst");
        PlayerPrefs.DeleteKey("Health");
        PlayerPrefs.DeleteKey("Hunger");
        PlayerPrefs.DeleteKey("AppleHelp");
        PlayerPrefs.DeleteKey("CoconutHelp");
        PlayerPrefs.DeleteKey("FiberHelp");
        PlayerPrefs.DeleteKey("MetalHelp");
        PlayerPrefs.DeleteKey("StoneHelp");
        PlayerPrefs.DeleteKey("WoodHelp");
        PlayerPrefs.DeleteKey("LastMission");
    }
    public void HintsLoading(int val)
    {

        // Only values 1..5 set a hint; any other value leaves the previous text in place.
        if (val == 1)
        {
            HintTextLoading.text = "提示:——苹果!如果你在岛上饿了，就吃苹果。你可以在地上的绿色灌木丛下找到苹果。";
        }
        else if (val == 2)
        {
            HintTextLoading.text = "提示:——椰子!吃椰子解渴。你可以通过砍椰子树来得到椰子。";
        }
        else if (val == 3)
        {
            HintTextLoading.text = "提示:——木头!木材有助于营火和储藏箱。你可以在地上找到木头，也可以砍树。";
        }
        else if (val == 4)
        {
            HintTextLoading.text = "提示:——石头!用石头可以做木斧、镐、棚子和箱子。通常在大石头附近发现的石头。";
        }


        else if (val == 5)
        {
            HintTextLoading.text = "提示:——纤维!它有助于制造绳子。良好的纤维来源是在开阔的地面上。";
        }

    }
    public void NewGame()
    {
        SoundManager.Instance.ButtonSound();
        LoadingImage.gameObject.SetActive(true);
        // Progress keys are deleted before the scene load starts, so the GamePlay scene starts
        // without them; LoadGame skips this step and keeps the saved data.
        ResetAllData();
        StartCoroutine(LoadingFun("GamePlay"));
        CloseThings.SetActive(false);
        

    }
    public void LoadGame()
    {
        SoundManager.Instance.ButtonSound();
        LoadingImage.gameObject.SetActive(true);

        StartCoroutine(LoadingFun("GamePlay"));
        CloseThings.SetActive(false);
    }
    public void OnLink(string link)
    {
        SoundManager.Instance.ButtonSound();
        Application.OpenURL(link);
    }
    public void OnExit(string action)
    {
        SoundManager.Instance.ButtonSound();
        // "Open" calls the Android activity's initExit and then may show an exit ad; any other
        // action only logs.
        if (action == "Open")
        {
            androidinitExit();
            ExitAD();
        }
        else
        {
            Debug.Log("退出");
        }
    }
    
    public void androidinitExit()
    {
        // Reaches the running Android activity through UnityPlayer.currentActivity and calls its
        // Java method by name, so this works only in an Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("initExit");
    }
    public void androidGGinit()
    {
        SoundManager.GGIsReward = false;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GGinit");
    }
   
    public void ExitAD()
    {
        Debug.Log("退出广告");
        if (SoundManager.GGInt == "1" || SoundManager.GGInt == "2" || SoundManager.GGInt == "3")
        {
            SoundManager.Instance.AllGGTimeShipin();
        }
    }
    public void OnExit1()
    {
        // Update polls this, so Escape (the Back button on Android) opens the exit dialog on any
        // frame.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExit1("Open");
        }
    }
    /// <summary>
    /// "Open" shows the dialog and hides the rest of the menu, "Yes" quits, and any other action
    /// closes the dialog and restores the menu.
    /// </summary>
    public void OnExit1(string action)
    {
        SoundManager.Instance.ButtonSound();
        if (action == "Open")
        {
            ExitDlg.SetActive(true);
            CloseThings.SetActive(false);
        }
        else if (action == "Yes")
        {
            Application.Quit();
        }
        else
        {
            ExitDlg.SetActive(false);
            CloseThings.SetActive(true);
        }
    }
    public void soundmange()
    {
        // Slider value 0 turns sound on and any other value turns it off, matching the sound key
        // that setGamePlaySound reads.
        if (SoundHandler.value == 0)
        {
            SoundControl("On");
        }
        else
        {
            SoundControl("Off");
        }

    }
    public void SoundControl(string soundaction)
    {
        if (soundaction == "On")
        {
            BirdSound.SetActive(true);
            SoundManager.Instance.StartGamePlaySound();
            SoundManager.Instance.ButtonSound();
            PlayerPrefs.SetInt("sound", 0);
        }
        else if (soundaction == "Off")
        {
            BirdSound.SetActive(false);
            SoundManager.Instance.StopGamePlaySound();
            PlayerPrefs.SetInt("sound", 1);
        }
        else if (soundaction == "Volume")
        {
            SoundManager.Instance.audio_source.volume = Volumeslider.value;
            PlayerPrefs.SetFloat("Volume", Volumeslider.value);


            // The volume slider also toggles the bird sounds: at 0 it hides BirdSound even when
            // sound is on.
            if (Volumeslider.value == 0)
            {
                BirdSound.SetActive(false);
            }
            else
            {
                BirdSound.SetActive(true);
            }

        }
    }

    public void onGraphicDlg(string action)
    {
        SoundManager.Instance.ButtonSound();
        if (action == "Open")
        {
            Graphicdlg.SetActive(true);
            CloseThings.SetActive(false);
        }
        else
        {
            Graphicdlg.SetActive(false);
            CloseThings.SetActive(true);
        }
    }
    IEnumerator LoadingFun(string SceneName)
    {

        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneName);

        while (!operation.isDone)
        {
            // Async scene loading reports progress only up to 0.9 until activation, so dividing by
            // 0.9 lets the bar fill; for example, 0.45 shows as 0.5.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            LoadingFill.fillAmount = progress;
            yield return null;
        }
    }
    public void OnGraphicSetting()
    {
        // Matches the clicked dropdown entry by its GameObject name, which is built from the
        // option index and label. LocalizeUI changes Text contents, not these names, so the
        // matches still work after the labels are replaced. If no name matches, the settings stay
        // unchanged.
        GameObject item = EventSystem.current.currentSelectedGameObject;

        if (dropdwn.gameObject.activeInHierarchy)
        {
            if (item.name == "Item 0: Fastest")
            {
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("Graphic", 0);

            }
            else if (item.name == "Item 1: Fast")
            {
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("Graphic", 1);

            }
            else if (item.name == "Item 2: Simple")
            {
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("Graphic", 2);

            }
            else if (item.name == "Item 3: Good")
            {
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("Graphic", 3);

            }
            else if (item.name == "Item 4: Beautiful")
            {
                QualitySettings.SetQualityLevel(4);
                PlayerPrefs.SetInt("Graphic", 4);

            }
            else if (item.name == "Item 5: Fantastic")
            {
                QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("Graphic", 5);

            }
        }
    }

    public void OnControlSetting()
    {
        SoundManager.Instance.ButtonSound();
        // Only exact slider values 1 or 0 are saved; other values leave Mode unchanged.
        if (ControlHandler.value == 1)
        {
            PlayerPrefs.SetString("Mode", "First");

        }
        else if (ControlHandler.value == 0)
        {
            PlayerPrefs.SetString("Mode", "Second");

        }


    }
    public void OnPickItemMode()
    {
        SoundManager.Instance.ButtonSound();

        if (PickItemHandler.value == 1)
        {
            PlayerPrefs.SetString("PickItemMode", "Auto");
        }
        else if (PickItemHandler.value == 0)
        {
            PlayerPrefs.SetString("PickItemMode", "Mannual");
        }

    }

    public void SpinRun(string task)
    {
        SoundManager.Instance.ButtonSound();
        if (task == "Open")
        {
            SpinDlg.SetActive(true);
            // Opening the dialog resets the wheel image to the first sprite.
            SpinChangeImage.sprite = SpinSprites[0];
            CloseThings.SetActive(false);
            ModelDaily.SetActive(true);
        }
        else if (task == "Close")
        {
            SpinDlg.SetActive(false);
            CloseThings.SetActive(true);
            ModelDaily.SetActive(false);
        }
        else if (task == "Run")
        {
            count = 0;
            DailyRewardButton.interactable = false;
            // TimeOfDay formats as hh:mm:ss.fraction, so parts[0] is the hour and parts[1] the
            // minute. At 14:25, for example, the timer starts at 9 h 35 min.
            string[] parts = System.DateTime.Now.TimeOfDay.ToString().Split(':');
            int hour = System.Convert.ToInt32(parts[0]);
            int min = System.Convert.ToInt32(parts[1]);
            Timeobj.Hours = 23 - hour;
            Timeobj.Minutes = 60 - min;
            Timeobj.Seconds = 0;
            Timeobj.StartTime();
            Timeobj.check = true;
            print(System.DateTime.Now.Day);
            // Stores the whole-day number since DateTime's epoch; TimeCounter.Start compares it
            // with today's number to end the wait once the day changes.
            PlayerPrefs.SetInt("currentdate", (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay));
            StartCoroutine(SpinHandler());

        }
    }
    IEnumerator SpinHandler()
    {
        // A self-restarting coroutine: each step waits 0.05 s and shows a random sprite 0..5, so
        // 40 steps take about 2 s, and the sprite from step 40 becomes the result.
        count++;
        yield return new WaitForSeconds(0.05f);
        int val = Random.Range(0, 6);
        SpinChangeImage.sprite = SpinSprites[val];
        SoundManager.Instance.SpinnerRotationSound();
        if (count != 40)
        {
            StartCoroutine(SpinHandler());
        }
        else
        {
            // Stored one-based, so sprite index 0 saves SpinValue 1 and index 5 saves 6.
            // DailyReward "false" makes Start disable the button again.
            PlayerPrefs.SetInt("SpinValue", val + 1);
            PlayerPrefs.SetString("DailyReward", "false");
            SoundManager.Instance.SparkSoundfun();

        }
    }
    public void ButtonSounds()
    {
        SoundManager.Instance.ButtonSound();
    }
}

/*
 * Checks the game's dialogs and small handlers: video rewards with and without the ad SDK, the
 * shop and purchase callbacks, pause and settings, the task and help panels, the rate bar, the
 * failed dialog, mission one's friend joint and the blood screen. Most tests load a mission and
 * then drive taps or call GameController handlers directly. Many tests also count entries in the
 * call log, since the SDK and platform calls only leave log lines here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests : Play
{
    [Fact]
    public void WatchVideoGrantsAtOnceWhileTheSdkIsSilent()
    {
        // No AdsIDPaySuccess call is made before loading, so each WatchVideoAdded grants at once.
        // Thirst goes 50 → 30, hunger stops at 0 from 10, health goes 50 → 60 and Rawhide goes 1 →
        // 2.
        GameController game = LoadGame(5, 41, 1);
        FPSPlayer body = Find<FPSPlayer>();
        (body.thirstPoints, body.hungerPoints, body.hitPoints) = (50, 10, 50);
        Assert.Null(Active("Button"));

        game.WatchVideoAdded("Thirst");
        game.WatchVideoAdded("Hunger");
        game.WatchVideoAdded("Health");
        game.WatchVideoAdded("Rawhide");

        Assert.Equal((30f, 0f, 60f, 2), (body.thirstPoints, body.hungerPoints, body.hitPoints, Count("Rawhide")));
    }

    [Fact]
    public void WatchVideoWaitsForTheSdkToReportItWatched()
    {
        // AdsIDPaySuccess before loading switches rewards to wait for the SDK. The tap logs one
        // GGShiPin call with 45, and thirst stays at 50 until GGSuccess arrives.
        SoundManager.Instance.AdsIDPaySuccess("1");
        LoadGame(5);
        FPSPlayer body = Find<FPSPlayer>();
        body.thirstPoints = 50;

        Do("tap Button");
        Assert.Equal(1, Logged("Call GGShiPin 45"));
        Assert.Equal(50f, body.thirstPoints);

        SoundManager.Instance.GGSuccess("watched");
        Assert.Equal(30f, body.thirstPoints);
        // A second success report must grant nothing, so one watch gives one reward.
        SoundManager.Instance.GGSuccess("watched again");
        Assert.Equal(30f, body.thirstPoints);
    }

    [Fact]
    public void UnityAdsVideoGrantsWhenReadyAndSaysWhyNot()
    {
        GameController game = LoadGame(5);
        FPSPlayer body = Find<FPSPlayer>();
        body.hungerPoints = 50;
        // The earlier Advertisement.Show count is taken as a baseline because the log may already
        // hold entries.
        int shown = Logged("Advertisement.Show");
        game.WatchVideoAdded1("Hunger");
        Assert.Equal(30f, body.hungerPoints);
        Assert.Equal(shown + 1, Logged("Advertisement.Show"));

        // ADSUNLOCK = 1 followed by a restart takes the other path. The first call shows the
        // no-network text. After LoadPlayAreaADs.toogle is set, a second text shows instead, and
        // hunger stays at 50 through both.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Restart();
        game = LoadGame(5);
        Find<FPSPlayer>().hungerPoints = 50;
        game.WatchVideoAdded1("Hunger");
        Assert.Equal("目前没有网络", game.NotifcationText.text);
        LoadPlayAreaADs.toogle = true;
        game.WatchVideoAdded1("Hunger");
        Assert.Equal("视频未准备", game.NotifcationText.text);
        Assert.Equal(50f, Find<FPSPlayer>().hungerPoints);
    }

    [Fact]
    public void ShopOpensOverThePanelsAndOnlyAPaidPackGivesItems()
    {
        GameController game = LoadGame(5);
        // The shop tab hides the inventory and craft panels rather than stacking over them. Its
        // first child marks the tab as selected.
        Do("tap Inventory", "tap ShopTab");
        Assert.True(game.InappDialoug.activeInHierarchy);
        Assert.False(game.InventoryPannel.activeSelf || game.CraftDlg.activeSelf);
        Assert.Null(Active("RemoveAds"));
        Assert.True(Active("ShopTab").transform.GetChild(0).gameObject.activeSelf);
        Do("tap ShopClose");
        Assert.False(game.InappDialoug.activeInHierarchy);

        // The three purchase callbacks use product names. The totals are checked together
        // afterwards, along with the four Toast calls they log between them.
        game.ZhiFuPay("Pack1");
        game.LouDanPay("Fibers");
        game.InappAdded1("Coconut2");
        Assert.Equal((20, 80, 4, 30), (Count("Apple"), Count("Coconut"), Count("CookedMeat"), Count("Fiber")));
        Assert.Equal(4, Logged("Call Toast"));
    }

    [Fact]
    public void PauseResumeAndBackToTheMenu()
    {
        // With SDK id "2", pausing calls GGShiPin once and shows PauseLoading for under two
        // seconds.
        SoundManager.Instance.AdsIDPaySuccess("2");
        GameController game = LoadGame(6);
        Do("tap Skip");
        Assert.False(game.StoryPannel.activeSelf);

        Do("tap Pause", "wait 0.1");
        Assert.True(game.PasueDlg.activeSelf);
        Assert.Null(Active("RemoveAds"));
        Assert.NotNull(Active("PauseLoading"));
        Assert.Equal(1, Logged("Call GGShiPin"));
        Do("wait 2");
        Assert.Null(Active("PauseLoading"));

        Do("tap SoundOff");
        Assert.False(SoundManager.Instance.audio_source.isPlaying || game.AudioBirdVoice.activeSelf);
        // "set" moves a named slider. Volume 0.25 reaches both the audio source and the Volume
        // pref, ControlHandler 1 stores Mode "First" and turns third person off, and the Item 3
        // entry stores Graphic 3.
        Do("tap SoundOn", "set Volumeslider 0.25", "set ControlHandler 1", "tap Item 3: Good");
        Assert.True(SoundManager.Instance.audio_source.isPlaying && game.AudioBirdVoice.activeSelf);
        Assert.Equal((0.25f, 0.25f), (SoundManager.Instance.audio_source.volume, PlayerPrefs.GetFloat("Volume")));
        Assert.Equal(("First", 3), (PlayerPrefs.GetString("Mode"), PlayerPrefs.GetInt("Graphic")));
        Assert.False(game.ChangeMode.thirdPersonActive);

        // Time scale is forced to 0 first, so the assert shows that Resume sets it back to 1.
        Time.timeScale = 0;
        Do("tap Resume");
        Assert.False(game.PasueDlg.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Do("tap Pause", "tap GoMainMenu", "wait 1.5");
        Assert.Equal("MainMenu", EngineLoop.ActiveScene);
        NoException();
    }

    [Fact]
    public void TaskDialogTabsAndResourceHelp()
    {
        GameController game = LoadGame(5);
        Do("tap Task", "tap DailyTask");
        // A tab's first child is its selected marker, so only one of DailyTask and Mission shows
        // it.
        Assert.True(Active("DailyTask").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Active("Mission").transform.GetChild(0).gameObject.activeSelf);
        Do("tap Mission");
        Assert.NotNull(Active("MissionDetail"));
        Assert.Null(Active("TaskHelp"));

        Do("tap Coconut");
        Assert.True(game.HelpDialoug.activeSelf);
        Assert.Equal("Coconut", game.HelpImage.sprite.name);
        Assert.StartsWith("椰子", game.HelpText.text);
        // A resource's second child marks the one whose help is shown, and tapping Metal moves the
        // mark off Coconut.
        Do("tap Metal");
        Assert.False(Active("Coconut").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Active("Metal").transform.GetChild(1).gameObject.activeSelf);
        Do("tap HelpClose");
        Assert.False(game.HelpDialoug.activeSelf);
        Do("tap TaskClose");
        Assert.False(game.TaskDlg.activeSelf);
    }

    [Fact]
    public void SmallHandlersRateBarAutoPickAndPickUp()
    {
        GameController game = LoadGame(5);
        game.RateUsDialoug.SetActive(true);
        // Three of five stars fill 0.6 and close the dialog after 0.3 seconds. Five stars also
        // store RateUS "Yes" and open the store page once.
        Do("tap Star3");
        Assert.Equal(0.6f, game.RateusFill.fillAmount);
        Do("wait 0.3");
        Assert.False(game.RateUsDialoug.activeSelf);
        game.RateUsDialoug.SetActive(true);
        Do("tap Star5", "wait 0.3");
        Assert.Equal("Yes", PlayerPrefs.GetString("RateUS"));
        Assert.Equal(1, Logged("Application.OpenURL https://play.google.com"));

        // The arrow's x scale flips between 1 and −1 as the bar toggles between its two states.
        Transform arrow = game.OpenBar.transform.GetChild(1).GetChild(0);
        Do("tap Bar");
        Assert.Equal(("CloseBar", 1f), (game.OpenBar.state, arrow.localScale.x));
        Do("tap Bar");
        Assert.Equal(("OpenBar", -1f), (game.OpenBar.state, arrow.localScale.x));

        Assert.Null(Active("AutoPick"));
        // Each call flips the pick mode between "Auto" with a green image and "Mannual" with a
        // white one.
        game.AutoPickItemHandler();
        Assert.Equal(("Auto", Color.green), (PlayerPrefs.GetString("PickItemMode"), game.AutoImage.color));
        game.AutoPickItemHandler();
        Assert.Equal(("Mannual", Color.white), (PlayerPrefs.GetString("PickItemMode"), game.AutoImage.color));

        // The flag is cleared first, so the assert shows that PickUp set it along with
        // dailyrewardflg.
        GameController.pickupitemflag = false;
        Do("tap PickUp");
        Assert.True(GameController.pickupitemflag && GameController.dailyrewardflg);
    }

    [Fact]
    public void FailedDialogShowsLoadingAnAdThenPauses()
    {
        GameController game = LoadGame(7);
        // The dialog is found among inactive objects under the inventory panel's parent, taking
        // the first match.
        FailedDlg dialog = game.InventoryPannel.transform.parent.GetComponentsInChildren<FailedDlg>(true)[0];

        int shown = Logged("Advertisement.Show");
        // Activating the dialog shows a loading image with a sprite named 1 to 5. One ad shows
        // after about one second, and by 2.1 seconds the image is hidden and time is paused.
        dialog.gameObject.SetActive(true);
        Image loading = dialog.Loading.GetComponent<Image>();
        Assert.True(loading.gameObject.activeSelf);
        Assert.InRange(int.Parse(loading.sprite.name), 1, 5);
        Do("wait 1");
        Assert.Equal(shown + 1, Logged("Advertisement.Show"));
        Do("wait 1.1");
        Assert.False(loading.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void MissionOneJoinsTheFriendToTheWaterTube()
    {
        GameController game = LoadGame(1);
        MissionControl friend = Find<MissionControl>();

        // Reaching Rssy fixes the friend to the joint's body: the friend moves onto the joint,
        // becomes non-kinematic, and the icon goes away.
        Do("goto Rssy", "wait 0.1");

        Assert.True(friend.joint.gameObject.activeSelf && friend.Next.activeSelf);
        Assert.Null(Active("RssyIcon"));
        Assert.Equal(friend.joint.transform.position, friend.transform.position);
        Assert.False(friend.GetComponent<Rigidbody>().isKinematic);
        Assert.Same(friend.joint, friend.GetComponent<FixedJoint>().connectedBody);
    }

    [Fact]
    public void BloodScreenSetsFadesAndClampsItsAmount()
    {
        LoadGame(5);
        BloodScreenEffect.ChangeBloodAmount(0.8f);
        Do("wait 0.1");
        // The amount is read from the material of the last blit, compared to three decimal places.
        Assert.Equal(0.8f, EngineLoop.LastBlit.GetFloat("_BlendAmount"), 3);

        // Fading from 0.8 to 0 sits between 0.1 and 0.7 after 0.2 seconds and drops below 0.01
        // after a further 3 seconds.
        BloodScreenEffect.FadeToTargetBloodAmount(0f);
        Do("wait 0.2");
        float fading = EngineLoop.LastBlit.GetFloat("_BlendAmount");
        Assert.InRange(fading, 0.1f, 0.7f);
        Do("wait 3");
        Assert.True(EngineLoop.LastBlit.GetFloat("_BlendAmount") < 0.01f);

        // An amount of 1.7 is clamped, so the shader receives 1.
        BloodScreenEffect.ChangeBloodAmount(1.7f);
        Do("wait 0.1");
        Assert.Equal(1f, EngineLoop.LastBlit.GetFloat("_BlendAmount"));
    }
}

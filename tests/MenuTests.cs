/*
 * Drives the main menu: new and loaded games, settings that persist and carry into play, exit,
 * translated labels, the daily spin and the menu's ad cool-down. The tests tap named buttons, call
 * MainMenuController methods directly and read PlayerPrefs, the call log and the scene that loads.
 * The helpers below derive minutes for comparing the spin timer with the clock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static MainMenuController Menu => Find<MainMenuController>();

    /// <summary>
    /// Minutes left until midnight: at 22:30, 1440 − 1350 = 90.
    /// </summary>
    static int MinutesToMidnight => 24 * 60 - (int)DateTime.Now.TimeOfDay.TotalMinutes;

    /// <summary>
    /// The TimeCounter's remaining hours and minutes, in minutes, for comparison with
    /// MinutesToMidnight.
    /// </summary>
    static int TimerMinutes => (int)(Find<TimeCounter>().Hours * 60 + Find<TimeCounter>().Minutes);

    [Fact]
    public void NewGameDeletesTheSaveAndLoadsMissionZero()
    {
        // Every key is set first so the asserts show which ones NewGame deletes. Mission is then
        // overwritten as an int.
        foreach (string key in new[] { "Mission", "AxeHave", "Campfire", "DataInventory", "Hunger", "AppleHelp", "LastMission" })
        {
            PlayerPrefs.SetString(key, "x");
        }
        PlayerPrefs.SetInt("Mission", 7);

        MainMenuController menu = Menu;
        menu.NewGame();

        // NewGame shows the loading image at once and switches to GamePlay within a second, at
        // mission 0.
        Assert.True(menu.LoadingImage.gameObject.activeSelf);
        Assert.False(PlayerPrefs.HasKey("Mission") || PlayerPrefs.HasKey("AxeHave") || PlayerPrefs.HasKey("Campfire") || PlayerPrefs.HasKey("LastMission"));
        Do("wait 1");
        Assert.Equal("GamePlay", EngineLoop.ActiveScene);
        Assert.True(Find<GameController>().Missions.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void LoadGameComesBackAtTheSavedState()
    {
        PlayerPrefs.SetInt("Mission", 6);
        PlayerPrefs.SetString("AxeHave", "Yes");
        PlayerPrefs.SetInt("AxeCount", 2);
        PlayerPrefs.SetString("Campfire", "Done");
        // The inventory is saved as JSON through JsonHelper, the same form the game reads back.
        PlayerPrefs.SetString("DataInventory", JsonHelper.ToJson(new[] { new Item { itemID = 45, itemValue = 12 }, new Item { itemID = 36, itemValue = 2 } }));

        Do("tap LoadGame", "wait 1");

        GameController game = Find<GameController>();
        Assert.Equal(6f, game.PlayerObj.transform.position.y);
        Assert.Equal("制作镐砍碎3块石头。", game.MissionTextButton.text);
        Assert.True(game.Campfire.activeSelf);
        Assert.False(game.Shelter.activeSelf);
        Assert.True(game.axeflag);
        // AxeCount 2 shows as a 0.6 fill, matching two of the five uses after which IslandTests
        // sees the axe removed.
        Assert.Equal(0.6f, Active("AxeWear").GetComponent<Image>().fillAmount, 3);
        Transform slots = game.InventoryPannel.transform.GetChild(1);
        Assert.Equal("Wood", slots.GetChild(0).GetChild(0).GetComponent<ItemOnObject>().item.itemName);
        Assert.Equal(12, slots.GetChild(0).GetChild(0).GetComponent<ItemOnObject>().item.itemValue);
        // Slot 1 is expected to hold 3 although 2 were saved.
        Assert.Equal(3, slots.GetChild(1).GetChild(0).GetComponent<ItemOnObject>().item.itemValue);
        NoException();
    }

    [Fact]
    public void SettingsApplySaveAndComeBack()
    {
        Do("tap Setting");
        Assert.True(Menu.Graphicdlg.activeSelf);
        Assert.False(Menu.CloseThings.activeSelf);

        // SoundHandler 1 stores sound = 1, stops the music and hides the bird sound. Setting it to
        // 0 brings both back.
        Do("set SoundHandler 1");
        Assert.False(SoundManager.Instance.audio_source.isPlaying);
        Assert.False(Menu.BirdSound.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Do("set SoundHandler 0");
        Assert.True(SoundManager.Instance.audio_source.isPlaying);
        Assert.True(Menu.BirdSound.activeSelf);

        // Volume 0 silences the source and hides the bird sound, and any volume above 0 restores
        // it.
        Do("set Volumeslider 0");
        Assert.Equal(0f, SoundManager.Instance.audio_source.volume);
        Assert.False(Menu.BirdSound.activeSelf);
        Do("set Volumeslider 0.4");
        Assert.True(Menu.BirdSound.activeSelf);

        Do("tap Item 4: Beautiful");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Do("tap Item 1: Fast");
        Assert.Equal(1, PlayerPrefs.GetInt("Graphic"));
        Do("set ControlHandler 1", "set PickItemHandler 1");
        Assert.Equal("First", PlayerPrefs.GetString("Mode"));
        Assert.Equal("Auto", PlayerPrefs.GetString("PickItemMode"));
        Do("set SoundHandler 1", "tap SettingClose");
        Assert.False(Menu.Graphicdlg.activeSelf);
        Assert.True(Menu.CloseThings.activeSelf);

        // After a restart the menu controls show the saved values. In play, the same settings give
        // first person, a 0.4 slider, the green auto-pick image and silent music.
        Restart();
        Assert.Equal(0.4f, Menu.Volumeslider.value);
        Assert.Equal(1, Menu.dropdwn.value);
        Assert.Equal(1f, Menu.ControlHandler.value);
        Assert.Equal(1f, Menu.PickItemHandler.value);
        Assert.False(Menu.BirdSound.activeSelf);

        Do("tap LoadGame", "wait 1");
        GameController game = Find<GameController>();
        Assert.False(game.ChangeMode.thirdPersonActive);
        Assert.Equal(0.4f, game.Volumeslider.value);
        Assert.Equal(Color.green, game.AutoImage.color);
        Assert.False(SoundManager.Instance.audio_source.isPlaying);
        NoException();
    }

    [Fact]
    public void ExitAsksAndroidAndTheBackKeyOpensTheDialog()
    {
        // Exit only calls initExit on the Android side, while Escape opens the menu's own dialog.
        Do("tap Exit");
        Assert.Equal(1, Logged("AndroidJavaObject.Call initExit"));

        Do("key Escape");
        Assert.True(Menu.ExitDlg.activeSelf);
        Do("tap ExitNo");
        Assert.False(Menu.ExitDlg.activeSelf);
        Assert.True(Menu.CloseThings.activeSelf);
        Do("key Escape", "tap ExitYes");
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void ChineseStartHidesButtonsAndTranslates()
    {
        string shown = Menu.HintTextLoading.text;
        // Calling HintsLoading with the sprite's current number reproduces the text already shown.
        Menu.HintsLoading(int.Parse(Menu.LoadingImage.sprite.name));
        Assert.Equal(shown, Menu.HintTextLoading.text);
        Assert.Equal(1, Logged("主界面Setting"));

        Do("tap Setting");
        Assert.Equal("最快的", Active("Item 0: Fastest").transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("极好的", Active("Item 5: Fantastic").transform.GetChild(0).GetComponent<Text>().text);
        Do("tap SettingClose");
        Menu.SpinRun("Open");
        Do("wait 0.1");
        Assert.Equal("开始", Active("SpinRunLabel").GetComponent<Text>().text);
    }

    [Fact]
    public void DailySpinWinsAnItemForTheNextGame()
    {
        Menu.SpinRun("Open");
        Assert.True(Menu.SpinDlg.activeSelf);
        // Spinning disables the reward button, stores today as whole days of ticks and starts the
        // timer counting down to midnight.
        Do("tap SpinRun");
        Assert.False(Menu.DailyRewardButton.interactable);
        Assert.Equal(DateTime.Now.Ticks / TimeSpan.TicksPerDay, PlayerPrefs.GetInt("currentdate"));
        Assert.Equal(MinutesToMidnight, TimerMinutes);
        Do("wait 1");
        Assert.False(PlayerPrefs.HasKey("SpinValue"));
        // SpinValue appears between 1 and 2.5 seconds after the spin, from 1 to 6, and indexes the
        // prize list below.
        Do("wait 1.5");
        int won = PlayerPrefs.GetInt("SpinValue");
        Assert.InRange(won, 1, 6);
        Assert.Equal("false", PlayerPrefs.GetString("DailyReward"));
        Assert.True(Find<TimeCounter>().check);

        Restart();
        Assert.True(Find<TimeCounter>().check);
        Assert.Equal(MinutesToMidnight, TimerMinutes);
        Assert.False(Menu.DailyRewardButton.interactable);

        // Loading the game adds the prize named at won − 1 and removes SpinValue.
        Do("tap LoadGame", "wait 1");
        string[] prizes = { "Apple", "Meat", "Coconut", "Wood", "Stone", "Metal" };
        Assert.Contains(Find<Inventory>().ItemsInInventory, item => item.itemName == prizes[won - 1]);
        Assert.False(PlayerPrefs.HasKey("SpinValue"));

        // Moving the stored day back by one re-enables the button after a restart.
        PlayerPrefs.SetInt("currentdate", PlayerPrefs.GetInt("currentdate") - 1);
        Restart();
        Assert.True(Menu.DailyRewardButton.interactable);
    }

    [Fact]
    public void MenuAdsWaitForTheSdkAndTheirCoolDown()
    {
        Do("tap Setting", "tap SettingClose", "tap Exit");
        // Before the SDK reports its id, no menu action calls GGinit or GGShiPin.
        Assert.Equal(0, Logged("Call GGinit") + Logged("Call GGShiPin"));

        SoundManager.Instance.AdsIDPaySuccess("1");
        Menu.MainAD();
        Assert.Equal(1, Logged("Call GGinit"));
        // Within the first three seconds setting taps call GGinit, after which they call GGShiPin.
        // A request while an ad is open only logs a repeat.
        Do("wait 3", "tap Setting", "tap SettingClose");
        Assert.Equal(2, Logged("Call GGinit"));
        Do("wait 3", "tap Setting", "tap SettingClose");
        Assert.Equal(1, Logged("Call GGShiPin"));
        Do("tap Exit");
        Assert.Equal(1, Logged("广告重复调用"));

        // After the close report, Exit is refused for 30 seconds and works again after 61 seconds.
        SoundManager.Instance.GGClose1("closed");
        Do("wait 30", "tap Exit");
        Assert.Equal(1, Logged("Call GGShiPin"));
        Do("wait 31", "tap Exit");
        Assert.Equal(2, Logged("Call GGShiPin"));
    }
}

/*
 * Checks a fresh start: the menu shows with extra buttons hidden and music playing, then New Game
 * reaches GamePlay at mission zero with one LouDan call logged and no exception.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void MenuComesUpThenNewGameLoadsGamePlay()
    {
        // Play's constructor has wiped prefs and rebooted, so the game opens on MainMenu.
        Assert.Equal("MainMenu", EngineLoop.ActiveScene);
        foreach (string hidden in new[] { "RemoveAds", "RateUs", "Share", "MoreGames", "Spin" })
        {
            Assert.Null(Active(hidden));
        }
        Assert.True(SoundManager.Instance.audio_source.isPlaying);
        Assert.StartsWith("提示", Find<MainMenuController>().HintTextLoading.text);

        Do("tap NewGame", "wait 3");

        Assert.Equal("GamePlay", EngineLoop.ActiveScene);
        Assert.True(Find<GameController>().isActiveAndEnabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(1, Logged("AndroidJavaObject.Call LouDan"));
        NoException();
    }
}

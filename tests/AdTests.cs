/*
 * Tests ad timing, with a pause and a resume around a stretch of run time standing for the player
 * leaving the app. The first test expects the interstitial call ("Call GGinit" in the log) only
 * after a payment-success callback and after 11 s away but not 9 s, and not again inside the
 * cool-down set by the kind. The second test walks loading screens from mission 3 and expects
 * Advertisement.Show on the first load and on reaching mission 5, and none once ADSUNLOCK is set.
 */
using UnityEngine;
using Xunit;

public class AdTests : Play
{
    static void Away(float seconds)
    {
        EngineLoop.ApplicationPause(true);
        EngineLoop.RunSeconds(seconds);
        EngineLoop.ApplicationPause(false);
    }

    [Theory]
    [InlineData("1", 60)]
    [InlineData("2", 30)]
    [InlineData("3", 15)]
    public void ComingBackAfterTenSecondsShowsAnInterstitialOutsideItsCoolDown(string kind, int coolDown)
    {
        Away(11);
        Assert.Equal(0, Logged("Call GGinit"));

        SoundManager.Instance.AdsIDPaySuccess(kind);
        Away(9);
        Assert.Equal(0, Logged("Call GGinit"));
        Away(11);
        Assert.Equal(1, Logged("Call GGinit"));

        SoundManager.Instance.GGClose1("closed");
        Away(11);
        Assert.Equal(1, Logged("Call GGinit"));
        // The 11 s away after the close plus coolDown − 11 s brings the clock to exactly the
        // cool-down since the close, 15 s for kind 3, so the next absence ends 11 s beyond it.
        EngineLoop.RunSeconds(coolDown - 11);
        Away(11);
        Assert.Equal(2, Logged("Call GGinit"));
    }

    [Fact]
    public void LoadingScreensShowOneAdEachFromMissionFive()
    {
        PlayerPrefs.SetInt("Mission", 3);
        Do("tap LoadGame", "wait 0.85");
        Assert.True(Find<MainMenuController>().LoadingImage.gameObject.activeSelf);
        Assert.InRange(Find<MainMenuController>().LoadingFill.fillAmount, 0.8f, 0.99f);
        Assert.Equal(1, Logged("Advertisement.Show"));

        foreach (int mission in new[] { 4, 5 })
        {
            Do("wait 0.2");
            GameController game = Find<GameController>();
            game.OpenTaskDone();
            Do("tap TaskDone", "wait 2.5");
            Assert.True(game.LoadingImage.gameObject.activeSelf);
            Assert.StartsWith("提示", game.HintTextLoading.text);
            Assert.Equal(mission == 5 ? 2 : 1, Logged("Advertisement.Show"));
            Do("wait 0.5");
            Assert.Equal(mission, PlayerPrefs.GetInt("Mission"));
            Assert.NotSame(game, Find<GameController>());
        }

        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Restart();
        Do("tap LoadGame", "wait 1", "tap Pause", "tap Resume");
        Find<GameController>().OpenTaskDone();
        Do("tap TaskDone", "wait 3");
        Assert.Equal(0, Logged("Advertisement.Show"));
    }
}

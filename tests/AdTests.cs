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
        EngineLoop.RunSeconds(coolDown - 11);
        Away(11);
        Assert.Equal(2, Logged("Call GGinit"));
    }

    [Fact]
    public void LoadingScreensShowOneAdEachOpeningFromMissionFive()
    {
        MainMenuController menu = Find<MainMenuController>();
        menu.LoadingImage.gameObject.SetActive(true);
        Do("wait 1");
        Assert.Equal(1, Logged("Advertisement.Show"));

        GameController game = LoadGame(4);
        game.LoadingImage.gameObject.SetActive(true);
        Do("wait 1");
        Assert.Equal(1, Logged("Advertisement.Show"));

        Restart();
        game = LoadGame(5);
        for (int opening = 0; opening < 2; opening++)
        {
            game.LoadingImage.gameObject.SetActive(false);
            game.LoadingImage.gameObject.SetActive(true);
            Do("wait 2");
        }
        Assert.Equal(2, Logged("Advertisement.Show"));

        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Restart();
        game = LoadGame(5);
        game.LoadingImage.gameObject.SetActive(true);
        game.GernericFun("Pause");
        Do("wait 2");
        Assert.Equal(0, Logged("Advertisement.Show"));
    }
}

using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void InventoryItemsSurviveJsonHelperRoundTrip()
    {
        Item[] items = { new Item { itemName = "Apple", itemID = 36, itemValue = 3 }, new Item { itemName = "Wood", itemID = 45, itemValue = 20 } };

        Item[] back = JsonHelper.FromJson<Item>(JsonHelper.ToJson(items));

        Assert.Equal(new[] { "Apple", "Wood" }, new[] { back[0].itemName, back[1].itemName });
        Assert.Equal(new[] { 36, 45 }, new[] { back[0].itemID, back[1].itemID });
        Assert.Equal(new[] { 3, 20 }, new[] { back[0].itemValue, back[1].itemValue });
    }

    [Fact]
    public void MenuComesUpThenNewGameLoadsGamePlay()
    {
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
        NoException();
    }
}

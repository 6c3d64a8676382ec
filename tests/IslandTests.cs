/*
 * Plays the island's timed and counted systems: cooking on the campfire and tanning on the rack
 * across restarts, tool wear counters, fruit missions that reload the scene, and missions that end
 * when AllCounter reaches their number. Saved state is set up through PlayerPrefs before LoadGame.
 * The tests then wait or step frames and read counts, static counters, flags and prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IslandTests : Play
{
    [Fact]
    public void CampfireCooksMeatAcrossARestart()
    {
        // The "Done" key makes the built campfire present on load.
        PlayerPrefs.SetString("Campfire", "Done");
        GameController game = LoadGame(12, 45, 12, 46, 1);
        Assert.Null(Active("Cook"));

        Do("goto Campfire");
        Assert.NotNull(Active("CampfireUI"));
        // Cook takes 10 wood (12 → 2) and the one meat, lights the fire and hides the button.
        Do("tap Cook");
        Assert.Equal((2, 0), (Count("Wood"), Count("Meat")));
        Assert.NotNull(Active("Fire"));
        Assert.Null(Active("Cook"));
        Do("wait 5");
        // The cooking timer is saved as it runs: after 5 seconds it sits between 0.25 and 0.35.
        float saved = PlayerPrefs.GetFloat("MeatTimer");
        Assert.InRange(saved, 0.25f, 0.35f);

        Restart();
        Do("tap LoadGame", "wait 1");
        // After the restart the timer resumes above its saved value rather than starting again.
        // 13.5 more seconds finish the meat, remove the key, raise notice 4 and save the cooked
        // meat.
        Assert.True(PlayerPrefs.GetFloat("MeatTimer") > saved);
        Do("wait 13.5");
        game = Find<GameController>();
        Assert.False(PlayerPrefs.HasKey("MeatTimer"));
        Assert.Equal(1, Count("CookedMeat"));
        Assert.True(Notice(game, 4).activeSelf);
        Assert.Equal(1, Saved("CookedMeat"));
        NoException();
    }

    [Fact]
    public void CookingOrTanningShortOfMaterialsShowsTheNotice()
    {
        PlayerPrefs.SetString("Campfire", "Done");
        PlayerPrefs.SetString("Tanningrack", "Done");
        // 9 wood is short for cooking, and tanning is short too, so both give notice 0 and neither
        // starts a timer.
        GameController game = LoadGame(20, 45, 9, 46, 1);

        Do("goto Campfire", "tap Cook");
        Assert.True(Notice(game, 0).activeSelf);
        Do("wait 2.1", "goto TanningRack", "tap Tan");
        Assert.True(Notice(game, 0).activeSelf);
        Assert.Equal((9, 1), (Count("Wood"), Count("Meat")));
        Assert.False(PlayerPrefs.HasKey("MeatTimer") || PlayerPrefs.HasKey("LeatherTimer"));
    }

    [Fact]
    public void TanningRackMakesLeatherAndTheTenthEndsMissionTwenty()
    {
        PlayerPrefs.SetString("Tanningrack", "Done");
        // AllCounter starts at 8. Each leather raises it, so the second one, the tenth in all,
        // ends mission 20.
        PlayerPrefs.SetInt("AllCounter", 8);
        GameController game = LoadGame(20, 41, 2);

        // One tan turns a rawhide into leather after 18 seconds (2 → 1 rawhide) with notice 5, and
        // the counter reads 9.
        Do("goto TanningRack", "tap Tan", "wait 18");
        Assert.Equal((1, 1), (Count("Rawhide"), Count("Leather")));
        Assert.True(Notice(game, 5).activeSelf);
        Assert.Equal(9, PlayerPrefs.GetInt("AllCounter"));
        Assert.False(game.TaskDoneDlg.activeSelf);

        Do("wait 2.1", "tap Tan", "wait 18");
        Assert.Equal(2, Count("Leather"));
        Assert.True(game.TaskDoneDlg.activeSelf);
        Assert.Equal(21, PlayerPrefs.GetInt("Mission"));
        NoException();
    }

    [Fact]
    public void WornOutToolsAreGone()
    {
        foreach (string tool in new[] { "Axe", "PickAxe", "Knife", "Bow" })
        {
            PlayerPrefs.SetString(tool + "Have", "Yes");
        }
        GameController game = LoadGame(19);
        WeaponBehavior Weapon(string name) => game.obj.GetComponentsInChildren<WeaponBehavior>(true).Single(w => w.name == name);
        Assert.True(game.axeflag && game.pickaxeflag && game.knifflag && game.bowflag);
        // The weapon is set to 3 so that the later reset to 0 can be seen.
        game.obj.currentWeapon = 3;

        // Counters just below their limits leave every tool in place.
        TreeCut.countaxe = 4;
        StoneCut.pickaxecount = 4;
        CharacterDamage.bowcountattack = 3;
        CharacterDamage.knifecountattack = 2;
        Do("wait 0.1");
        Assert.True(Weapon("Axe").haveWeapon && Weapon("PickAxe").haveWeapon && Weapon("Bow").haveWeapon && Weapon("Knife").haveWeapon);

        // At 5 for the axe and pickaxe and 4 for the bow, one frame removes those tools, stores
        // "No", zeroes the counters and drops the current weapon to 0.
        TreeCut.countaxe = 5;
        StoneCut.pickaxecount = 5;
        CharacterDamage.bowcountattack = 4;
        CharacterDamage.knifecountattack = 3;
        EngineLoop.Frame();
        Assert.False(game.axeflag || game.pickaxeflag || game.bowflag);
        Assert.False(Weapon("Axe").haveWeapon || Weapon("PickAxe").haveWeapon || Weapon("Bow").haveWeapon);
        Assert.Equal("No", PlayerPrefs.GetString("AxeHave"));
        Assert.Equal(0, TreeCut.countaxe + StoneCut.pickaxecount + CharacterDamage.bowcountattack);
        Assert.Equal(0, game.obj.currentWeapon);
        // The knife at 3 is still held after that frame and goes on the next one.
        Assert.True(game.knifflag);

        EngineLoop.Frame();
        Assert.False(game.knifflag || Weapon("Knife").haveWeapon);
        Assert.Equal("No", PlayerPrefs.GetString("KnifeHave"));
    }

    [Theory]
    [InlineData(2, 36, "收集(10)水果", "Hunger", 2)]
    [InlineData(3, 37, "收集(4)椰子", "Thirst", 8)]
    public void FruitMissionsTakeTheFruitAndLoadTheNextMission(int mission, int fruit, string text, string need, int left)
    {
        // Twelve of the fruit are seeded. Setting the static count to the target then takes the
        // target away: 12 − 10 = 2 apples, or 12 − 4 = 8 coconuts.
        GameController game = LoadGame(mission, fruit, 12);
        Assert.Equal(text, game.MissionTextButton.text);

        if (mission == 2)
        {
            GameController.AppleCount = 10;
        }
        else
        {
            GameController.coconucount = 4;
        }
        Do("wait 0.1");

        Assert.Equal(left, game.addit.ItemsInInventory.Sum(i => i.itemValue));
        // Finishing sets the matching Hunger or Thirst pref to 100 and marks the mission's second
        // child.
        Assert.Equal(100f, PlayerPrefs.GetFloat(need));
        Assert.Equal(mission + 1, PlayerPrefs.GetInt("Mission"));
        Assert.True(game.Missions.GetChild(mission).GetChild(1).gameObject.activeSelf);
        Do("wait 2.1");
        // Only mission 3 enables the audio on the next mission's object.
        Assert.Equal(mission == 3, game.Missions.GetChild(3).GetChild(1).GetChild(0).GetComponent<AudioSource>().enabled);
        Do("wait 3");
        Assert.True(game.Fadebackground.activeSelf);
        // The background fades in, and about six seconds after finishing a new GameController
        // replaces the old one with the remainder saved.
        Do("wait 3");
        Assert.NotSame(game, Find<GameController>());
        Assert.Equal(left, Saved(fruit == 36 ? "Apple" : "Coconut"));
        Assert.True(Find<GameController>().Missions.GetChild(mission + 1).gameObject.activeSelf);
        NoException();
    }

    [Theory]
    [InlineData(13, 2)]
    [InlineData(15, 5)]
    [InlineData(16, 4)]
    [InlineData(17, 5)]
    [InlineData(19, 10)]
    [InlineData(24, 6)]
    public void CountedMissionsEndAtTheirNumber(int mission, int number)
    {
        if (mission == 17)
        {
            PlayerPrefs.SetString("BowHave", "Yes");
        }
        // AllCounter starts one short of the row's number, so the done dialog is still hidden on
        // load.
        PlayerPrefs.SetInt("AllCounter", number - 1);
        GameController game = LoadGame(mission);
        Assert.False(game.TaskDoneDlg.activeSelf);

        // Raising AllCounter to the number ends the mission within 0.5 seconds, moving Mission up
        // by one and setting AllCounter back to 0. Mission 17 also needs BowHave, hence the pref
        // above.
        PlayerPrefs.SetInt("AllCounter", number);
        SoundManager.Instance.AdsIDPaySuccess("3");
        Do("wait 0.5");
        Assert.True(game.TaskDoneDlg.activeSelf);
        Assert.Equal((mission + 1, 0), (PlayerPrefs.GetInt("Mission"), PlayerPrefs.GetInt("AllCounter")));
        // Mission 13 also logs the win ad and one GGShiPin call, and TaskDone loads the next
        // mission.
        if (mission == 13)
        {
            Assert.Equal(1, Logged("游戏胜利广告"));
            Assert.Equal(1, Logged("Call GGShiPin"));
            Do("tap TaskDone", "wait 3");
            Assert.True(Find<GameController>().Missions.GetChild(mission + 1).gameObject.activeSelf);
        }
        NoException();
    }

    [Fact]
    public void MissionSeventeenWaitsForTheBow()
    {
        // A counter of 9 passes mission 17's number 5, but without BowHave the mission does not
        // end.
        PlayerPrefs.SetInt("AllCounter", 9);
        GameController game = LoadGame(17);

        Do("wait 0.5");

        Assert.False(game.TaskDoneDlg.activeSelf);
        Assert.Equal(17, PlayerPrefs.GetInt("Mission"));
    }

    [Fact]
    public void AutoCollectionWalksToTheThreeNearestWoodsThenOnUntilStopped()
    {
        GameController game = LoadGame(8);
        Transform player = game.PlayerObj.transform;

        // The three nearest woods are listed nearest first, as Wood0, Wood2 and Wood1. After 10
        // seconds the player is within 2 units of the third, with pickup set and auto-move
        // cleared.
        Do("key Space", "tap AutoCollect");
        Assert.Equal(new[] { "Wood0", "Wood2", "Wood1" }, game.distance_list.Select(t => t.name));
        Do("wait 10");
        Assert.True(Vector3.Distance(player.position, game.distance_list[2].position) < 2f);
        Assert.True(GameController.pickupitemflag);
        Assert.False(GameController.automoveflag);

        // Restarting the run and pressing mouse 1 stops the player: the position holds still and
        // falls with x between 31 and 38.
        Do("tap AutoCollect", "wait 1", "mouse 1");
        Vector3 stopped = player.position;
        Do("wait 1");
        Assert.Equal(stopped, player.position);
        Assert.InRange(stopped.x, 31f, 38f);
        Assert.False(GameController.automoveflag);

        // A further run starts with six targets in the list.
        Do("tap AutoCollect", "wait 1");
        Assert.Equal(6, game.distance_list.Count);
        NoException();
    }
}

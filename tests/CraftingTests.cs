/*
 * Drives the crafting panel with scripted taps and checks that each recipe uses up its materials,
 * yields its result, sets its saved key and advances the mission only where expected. LoadGame
 * takes a mission number followed by pairs of item id and amount, which seed the inventory slots
 * in order. Each test then reads inventory counts, the children of the notice dialog and
 * PlayerPrefs keys.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftingTests : Play
{
    /// <summary>
    /// Each row gives the recipe button, the mission to load, the PlayerPrefs key expected after
    /// crafting (null where none is checked) and the seeded id–amount pairs. Each amount is exactly
    /// that recipe's cost.
    /// </summary>
    [Theory]
    [InlineData("Axe", 5, "AxeHave", new[] { 45, 5, 43, 3, 38, 2 })]
    [InlineData("PickAxe", 6, "PickAxeHave", new[] { 45, 3, 43, 5, 38, 2 })]
    [InlineData("Knife", 13, "KnifeHave", new[] { 45, 2, 40, 2, 38, 2 })]
    [InlineData("Bow", 17, "BowHave", new[] { 45, 10, 42, 5, 40, 5 })]
    [InlineData("StorageBox", 11, "Storagebox", new[] { 45, 10, 42, 5, 38, 5 })]
    [InlineData("Shelter", 14, "Shelter", new[] { 45, 10, 42, 10, 38, 10, 41, 4 })]
    [InlineData("Campfire", 12, "Campfire", new[] { 45, 10, 42, 3, 40, 5, 43, 10 })]
    [InlineData("TanningRack", 18, "Tanningrack", new[] { 45, 3, 43, 5, 38, 2 })]
    [InlineData("Boat", 25, "Boat", new[] { 47, 200, 42, 100, 44, 30, 48, 100 })]
    [InlineData("Clothes", 22, "Clothes1", new[] { 38, 20, 39, 10, 44, 20 })]
    [InlineData("Rope", 9, null, new[] { 38, 3 })]
    [InlineData("ThickClothes", 21, null, new[] { 38, 2, 39, 3 })]
    public void EachRecipeTakesItsMaterialsAndGivesItsResult(string recipe, int mission, string savedKey, int[] materials)
    {
        GameController game = LoadGame(mission, materials);
        // Material names are read from the first materials.Length / 2 slots before crafting, so
        // they follow the seeded pairs in order. Rope's { 38, 3 } yields one name and Boat's eight
        // numbers yield four.
        string[] names = Enumerable.Range(0, materials.Length / 2).Select(i => game.addit.ItemsInInventory[i].itemName).ToArray();

        Do("tap Craft", "tap " + recipe);
        Assert.True(Active(recipe).transform.GetChild(0).gameObject.activeSelf);
        Assert.NotNull(Active(recipe + "Detail"));
        // The first material's amount appears in the detail panel. Because the seeding holds
        // exactly the cost, this is also the inventory amount.
        Assert.Equal(materials[1].ToString(), game.ItemAvail[0].text);
        Do("tap CraftItemButton", "wait 0.5");

        // Seeded amounts equal the cost, so every material must reach zero after one craft.
        Assert.All(names, name => Assert.Equal(0, Count(name)));
        Assert.True(Notice(game, 3).activeSelf);
        Assert.Equal(1f, Active("CraftItemButton").GetComponent<Image>().fillAmount);
        // The remaining 1.5 seconds pass before the saved key and the result are checked, two
        // seconds after the tap in all.
        Do("wait 1.5");
        if (savedKey != null)
        {
            Assert.True(PlayerPrefs.HasKey(savedKey));
        }
        // Results differ by kind. Tools set haveWeapon and show a full wear bar. Rope and
        // ThickClothes become inventory items, counted under "Thickclothes" with that casing.
        // Clothes has no scene object to check. Every other recipe activates a scene object of the
        // same name.
        switch (recipe)
        {
            case "Axe": case "PickAxe": case "Knife": case "Bow":
                Assert.True(game.obj.GetComponentsInChildren<WeaponBehavior>(true).Single(w => w.name == recipe).haveWeapon);
                Assert.Equal(1f, Active(recipe + "Wear").GetComponent<Image>().fillAmount);
                break;
            case "Rope": case "ThickClothes":
                Assert.Equal(1, Count(recipe == "Rope" ? "Rope" : "Thickclothes"));
                break;
            case "Clothes":
                break;
            default:
                Assert.True(Active(recipe).activeSelf);
                break;
        }
        // Only these four recipes advance Mission by one and open the done dialog. Rope and
        // ThickClothes need a fifth copy, as the last theory shows.
        bool endsMission = recipe == "StorageBox" || recipe == "Shelter" || recipe == "Campfire" || recipe == "Clothes";
        Assert.Equal(endsMission ? mission + 1 : mission, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(endsMission, game.TaskDoneDlg.activeSelf);
        NoException();
    }

    [Fact]
    public void LockedShortAndAlreadyHadShowTheirNotices()
    {
        // Loads mission 12. There Knife, WoodBoard and Shelter all answer with notice 7, and Boat
        // answers with notice 0 for short materials.
        GameController game = LoadGame(12, 45, 30, 40, 10, 38, 10, 43, 30, 42, 10);

        Do("tap Craft", "tap Knife", "tap CraftItemButton");
        Assert.True(Notice(game, 7).activeSelf);
        Assert.Equal("首先完成关卡再制造 ....!", game.NotifcationText.text);
        Do("wait 2.1", "tap WoodBoard", "tap CraftItemButton");
        Assert.True(Notice(game, 7).activeSelf);
        Do("wait 2.1", "tap Shelter", "tap CraftItemButton");
        Assert.True(Notice(game, 7).activeSelf);

        Do("wait 2.1", "tap Boat", "tap CraftItemButton");
        Assert.True(Notice(game, 0).activeSelf);
        Assert.Equal(30, Count("Wood"));

        // Each item is crafted once, then tapped again to reach the already-had notice. Wood falls
        // 30 − 5 (Axe) − 10 (Campfire) = 15, which shows the repeated taps took nothing.
        Do("wait 2.1", "tap Axe", "tap CraftItemButton", "wait 2.1", "tap CraftItemButton");
        Assert.True(Notice(game, 1).activeSelf);
        Do("wait 2.1", "tap Campfire", "tap CraftItemButton", "wait 2.1", "tap CraftItemButton");
        Assert.True(Notice(game, 2).activeSelf);
        Assert.Equal(15, Count("Wood"));
    }

    [Fact]
    public void ClothesBeforeTheirMissionAreLockedAndTheSecondPairIsSavedApart()
    {
        // Mission 21 comes before Clothes' mission, so the first tap gives notice 6 and makes
        // nothing.
        GameController game = LoadGame(21, 39, 20, 38, 40, 44, 40);
        Do("tap Craft", "tap Clothes", "tap CraftItemButton");
        Assert.True(Notice(game, 6).activeSelf);

        // Raising Mission to 22 unlocks the recipe without reloading. Two crafts then save
        // Clothes1 for the first pair and Clothes for the second, and no Leather is left.
        PlayerPrefs.SetInt("Mission", 22);
        Do("wait 2.1", "tap CraftItemButton", "wait 2.1", "tap CraftItemButton", "wait 2.1");
        Assert.True(PlayerPrefs.HasKey("Clothes1") && PlayerPrefs.HasKey("Clothes"));
        Assert.Equal(0, Count("Leather"));
    }

    /// <summary>
    /// Each row seeds four copies of the result id, so one successful craft makes the fifth. The
    /// third row holds 2 of the 3 needed, so nothing is made. The fourth crafts Rope at
    /// ThickClothes' mission, so the four copies of id 44 stay at four.
    /// </summary>
    [Theory]
    [InlineData("Rope", 9, 42, new[] { 38, 3, 42, 4 }, 5)]
    [InlineData("ThickClothes", 21, 44, new[] { 39, 3, 38, 2, 44, 4 }, 5)]
    [InlineData("Rope", 9, 42, new[] { 38, 2, 42, 4 }, 4)]
    [InlineData("Rope", 21, 44, new[] { 39, 3, 38, 3, 44, 4 }, 4)]
    public void TheFifthRopeOrThickClothesEndsItsMission(string recipe, int mission, int resultId, int[] materials, int made)
    {
        GameController game = LoadGame(mission, materials);

        Do("tap Craft", "tap " + recipe, "tap CraftItemButton", "wait 2");

        // The expected mission is mission + made − 4. With made 5, Rope moves 9 → 10. With made 4,
        // the mission stays.
        Assert.Equal(mission + made - 4, PlayerPrefs.GetInt("Mission"));
        Assert.Equal(made == 5, game.TaskDoneDlg.activeSelf);
        Assert.Equal(made, game.addit.ItemsInInventory.Where(i => i.itemID == resultId).Sum(i => i.itemValue));
    }
}

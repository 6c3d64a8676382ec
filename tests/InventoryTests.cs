/*
 * Checks inventory slots: stacking, first-free placement, the full-inventory notice, saving and
 * reloading, and how consuming changes the body's hunger, thirst and health. Items are added
 * through additeminventory or seeded by LoadGame pairs. The tests then tap slots and the Consume
 * and Delete buttons and read FPSPlayer's points.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InventoryTests : Play
{
    [Fact]
    public void ItemsStackFillTheFirstEmptySlotAndComeBackNextStart()
    {
        GameController game = LoadGame(5, 45, 3);

        // Adding 2 to the seeded 3 stacks in the same slot to give 5. A new id takes slot 1, the
        // first empty one, and is saved straight away.
        game.additeminventory(45, 2);
        game.additeminventory(43, 4);

        Transform slots = game.InventoryPannel.transform.GetChild(1);
        Assert.Equal(5, Count("Wood"));
        Assert.Equal("Stone", slots.GetChild(1).GetChild(0).name);
        Assert.Equal(4, Saved("Stone"));
        Do("tap Inventory");
        Assert.Equal("1", game.CharacterImage.sprite.name);
        Assert.True(game.InventoryPannel.transform.parent.GetChild(3).gameObject.activeSelf);

        // Restarting and loading the save must bring back the stone stack.
        Restart();
        Do("tap LoadGame", "wait 1");
        Assert.Equal(4, Count("Stone"));
        NoException();
    }

    [Fact]
    public void FullInventoryShowsTheNoticeUntilASlotIsFreed()
    {
        // Twelve distinct ids seed one each, which fills the inventory. A new id is refused with
        // the full notice, while an id already held still stacks, taking 1 to 2.
        GameController game = LoadGame(5, 36, 1, 37, 1, 38, 1, 39, 1, 40, 1, 41, 1, 42, 1, 43, 1, 44, 1, 45, 1, 46, 1, 47, 1);

        game.additeminventory(49, 1);
        game.additeminventory(36, 1);

        Assert.Equal(0, Count("CookedMeat"));
        Assert.Equal(2, Count("Apple"));
        Assert.Equal("背包已满....!", game.NotifcationText.text);
        Assert.True(game.ItemCraftNotificationdlg.transform.GetChild(7).gameObject.activeSelf);
        Do("wait 2.1");
        Assert.False(game.ItemCraftNotificationdlg.activeSelf);

        // Deleting one stack frees a slot, so the same add now succeeds without a notice.
        Do("tap Wood", "tap Delete");
        game.additeminventory(49, 1);
        Assert.Equal(1, Count("CookedMeat"));
        Assert.False(game.ItemCraftNotificationdlg.activeSelf);
    }

    [Fact]
    public void ConsumingFeedsTheBodyOneAtATimeAndDeleteDropsTheStack()
    {
        GameController game = LoadGame(5, 36, 2, 37, 1, 49, 1, 45, 7);
        FPSPlayer body = Find<FPSPlayer>();
        body.hungerPoints = 60;
        body.thirstPoints = 60;
        body.hitPoints = 40;

        // Each Consume uses one item. An apple moves hunger 60 → 55 and health 40 → 45, and the
        // button hides once the stack is empty.
        Do("tap Apple");
        Assert.True(Active("Consume") != null && Active("Delete") != null);
        Do("tap Consume");
        Assert.Equal((55f, 45f, 1), (body.hungerPoints, body.hitPoints, Count("Apple")));
        Assert.NotNull(Active("Consume"));
        Do("tap Consume");
        Assert.Equal(0, Count("Apple"));
        Assert.Null(Active("Consume"));

        Do("tap Coconut", "tap Consume");
        Assert.Equal((55f, 0), (body.thirstPoints, Count("Coconut")));
        // Cooked meat takes hunger 55 → 0 and thirst 55 → 35, and raises health 45 → 100.
        Do("tap CookedMeat", "tap Consume");
        Assert.Equal((0f, 35f, 100f), (body.hungerPoints, body.thirstPoints, body.hitPoints));

        Do("tap Wood", "tap Delete");
        Assert.Equal(0, Count("Wood"));
        Assert.Null(Active("Delete"));
        // The deletion reaches the save after about a second.
        Do("wait 1.1");
        Assert.Equal(0, Saved("Wood"));
        NoException();
    }

    [Fact]
    public void ConsumingWhenFullAndHealthyKeepsTheItemUntilHungerAndThirstRise()
    {
        LoadGame(5, 36, 3, 37, 2, 49, 2);

        // Right after loading, all three Consume taps leave the counts unchanged.
        Do("tap Apple", "tap Consume", "tap Coconut", "tap Consume", "tap CookedMeat", "tap Consume");
        Assert.Equal((3, 2, 2), (Count("Apple"), Count("Coconut"), Count("CookedMeat")));

        // After 120 seconds, hunger and thirst read 24 and health 100. An apple and a coconut then
        // each take 5, so both read 19, and all three items can be used.
        Do("wait 120");
        FPSPlayer body = Find<FPSPlayer>();
        Assert.Equal((24f, 24f, 100f), (body.hungerPoints, body.thirstPoints, body.hitPoints));
        Do("tap Apple", "tap Consume", "tap Coconut", "tap Consume");
        Assert.Equal((19f, 19f), (body.hungerPoints, body.thirstPoints));
        Do("tap CookedMeat", "tap Consume");
        Assert.Equal((2, 1, 1), (Count("Apple"), Count("Coconut"), Count("CookedMeat")));
    }
}

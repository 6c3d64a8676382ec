using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Each test starts the game afresh, as the player would: the engine's world is emptied, the saved
// prefs are wiped and the statics a new process would start with are set back, then the host boots.
public abstract class Play
{
    protected Play()
    {
        // Prefs are wiped only here; Restart keeps them, as a relaunch would.
        PlayerPrefs.DeleteAll();
        Restart();
    }

    // Quits and starts the game again, keeping what it saved: every static of the game's scripts goes
    // back to the value a new process starts with (its type's default, or the few set true below).
    protected static void Restart()
    {
        EngineLoop.Reset();
        // Only statics in the game's own assembly are reset. Const fields have no storage, and
        // readonly ones keep what their initializer gave.
        foreach (System.Type type in typeof(GameController).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    // Zero for value types, null for references.
                    field.SetValue(null, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
                }
            }
        }
        foreach (System.Type handler in new[] { typeof(FireCampHandler), typeof(TanningRackHandler) })
        {
            handler.GetField("flag").SetValue(null, true);
            handler.GetField("Buttonflag", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        }
        GameController.dailyrewardflg = true;
        // Boot runs last so the scripts start on the reset statics.
        Game.Boot();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Game.Command(command);
        }
    }

    protected static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    protected static GameObject Active(string name)
    {
        // GameObject.Find returns only active objects, so null means hidden or absent.
        return GameObject.Find(name);
    }

    protected static int Logged(string text)
    {
        // A substring match, so "Call GGShiPin" also counts lines that go on past it.
        return EngineLoop.Log.Count(line => line.Contains(text));
    }

    // Comes into GamePlay through Load Game, with a saved mission and inventory (ids and amounts).
    protected static GameController LoadGame(int mission, params int[] idsAndAmounts)
    {
        // Values come in id, amount pairs; (5, 45, 3) is mission 5 with 3 of id 45. An odd last
        // value is dropped.
        Item[] items = new Item[idsAndAmounts.Length / 2];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = new Item { itemID = idsAndAmounts[2 * i], itemValue = idsAndAmounts[2 * i + 1] };
        }
        PlayerPrefs.SetInt("Mission", mission);
        PlayerPrefs.SetString("Tutorial2", "Done");
        PlayerPrefs.SetString("DataInventory", JsonHelper.ToJson(items));
        // The one-second wait lets GamePlay finish loading before the controller is looked up.
        Do("tap LoadGame", "wait 1");
        return Find<GameController>();
    }

    // What the inventory's slots hold of an item.
    protected static int Count(string itemName)
    {
        int total = 0;
        Transform slots = Find<GameController>().InventoryPannel.transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            // Empty slots have no child. Stacks of the same item in several slots add up.
            if (slots.GetChild(i).childCount != 0 && slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>().item.itemName == itemName)
            {
                total += slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>().item.itemValue;
            }
        }
        return total;
    }

    protected static GameObject Notice(GameController game, int index)
    {
        return game.ItemCraftNotificationdlg.transform.GetChild(index).gameObject;
    }

    protected static int Saved(string itemName)
    {
        // Reads the saved inventory, not the slots, so it shows what was written to prefs.
        return JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory")).Where(i => i.itemName == itemName).Sum(i => i.itemValue);
    }

    protected static void NoException()
    {
        // Any log line containing Exception fails the test.
        Assert.Equal(0, Logged("Exception"));
    }
}

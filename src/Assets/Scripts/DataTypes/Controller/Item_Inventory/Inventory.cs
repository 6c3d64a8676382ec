/*
 * Keeps the player's items as child objects of slot transforms under the second child of this
 * object, one item object per slot. Awake loads the item database asset. When a saved list exists
 * under the DataInventory key, Awake also rebuilds each saved item into the first empty slot, then
 * refreshes the amount labels. Picking up an item whose ID is already held adds to that item's
 * value instead of taking a slot, and stackableSettings then shows each item's Amount child only
 * when its value exceeds 1. Saving is handed to the GameController found in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public int width;
    public int height;
    // The items in the slots at this moment.
    public List<Item> ItemsInInventory => itemObjects().ConvertAll(itemObject => itemObject.item);
    private ItemDataBaseList itemDatabase;

    void Awake()
    {
        itemDatabase = Resources.Load<ItemDataBaseList>("ItemDatabase");
        if (PlayerPrefs.HasKey("DataInventory"))
        {
            foreach (Item item in JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory")))
            {
                // When every slot is full, addItemToInventory returns without placing the item, so
                // saved items beyond the slot count are dropped.
                addItemToInventory(item.itemID, item.itemValue);
            }
            stackableSettings();
        }
    }

    public void addItemToInventory(int id, int value)
    {
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount == 0)
            {
                Item item = itemDatabase.getItemByID(id);
                item.itemValue = value;
                GameObject itemObject = new GameObject(item.itemName);
                new GameObject("Icon").AddComponent<Image>().transform.SetParent(itemObject.transform);
                // Icon is added first and Amount second, so GetChild(1) in stackableSettings
                // reaches the Amount label.
                new GameObject("Amount").AddComponent<Text>().transform.SetParent(itemObject.transform);
                itemObject.AddComponent<ItemOnObject>().item = item;
                itemObject.AddComponent<ConsumeItem>().item = item;
                itemObject.AddComponent<DragItem>();
                itemObject.transform.SetParent(slots.GetChild(i));
                return;
            }
        }
    }

    public bool checkIfItemAllreadyExist(int itemID, int itemValue)
    {
        foreach (ItemOnObject itemObject in itemObjects())
        {
            if (itemObject.item.itemID == itemID)
            {
                // Only the first item with this ID grows: holding 3 and adding 2 gives 5, and its
                // amount label then shows.
                itemObject.item.itemValue += itemValue;
                stackableSettings();
                return true;
            }
        }
        return false;
    }

    public void updateItemList()
    {
        updateDataBaseStroage();
    }

    public void stackableSettings()
    {
        foreach (ItemOnObject itemObject in itemObjects())
        {
            itemObject.transform.GetChild(1).gameObject.SetActive(itemObject.item.itemValue > 1);
        }
    }

    // The item objects in the slots that hold one.
    List<ItemOnObject> itemObjects()
    {
        List<ItemOnObject> found = new List<ItemOnObject>();
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0)
            {
                found.Add(slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>());
            }
        }
        return found;
    }

    public void updateDataBaseStroage()
    {
        FindObjectOfType<GameController>().UpdateInventoryUser();
    }

    public void openInventory()
    {
        gameObject.SetActive(true);
    }

    public void closeInventory()
    {
        gameObject.SetActive(false);
    }
}

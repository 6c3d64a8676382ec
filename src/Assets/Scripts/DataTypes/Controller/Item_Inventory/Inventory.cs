using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public int width;
    public int height;
    public List<Item> ItemsInInventory = new List<Item>();
    private ItemDataBaseList itemDatabase;

    void Awake()
    {
        itemDatabase = (ItemDataBaseList)Resources.Load("ItemDatabase");
        if (PlayerPrefs.HasKey("DataInventory"))
        {
            foreach (Item item in JsonHelper.FromJson<Item>(PlayerPrefs.GetString("DataInventory")))
            {
                addItemToInventory(item.itemID, item.itemValue);
            }
            refreshItemList();
            stackableSettings();
        }
    }

    public GameObject addItemToInventory(int id, int value)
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
                new GameObject("Amount").AddComponent<Text>().transform.SetParent(itemObject.transform);
                itemObject.AddComponent<ItemOnObject>().item = item;
                itemObject.AddComponent<ConsumeItem>().item = item;
                itemObject.AddComponent<DragItem>();
                itemObject.transform.SetParent(slots.GetChild(i));
                return itemObject;
            }
        }
        return null;
    }

    public bool checkIfItemAllreadyExist(int itemID, int itemValue)
    {
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0)
            {
                Item item = slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>().item;
                if (item.itemID == itemID)
                {
                    item.itemValue += itemValue;
                    stackableSettings();
                    return true;
                }
            }
        }
        return false;
    }

    public void updateItemList()
    {
        refreshItemList();
        updateDataBaseStroage();
    }

    void refreshItemList()
    {
        ItemsInInventory.Clear();
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0)
            {
                ItemsInInventory.Add(slots.GetChild(i).GetChild(0).GetComponent<ItemOnObject>().item);
            }
        }
    }

    public void stackableSettings()
    {
        Transform slots = transform.GetChild(1);
        for (int i = 0; i < slots.childCount; i++)
        {
            if (slots.GetChild(i).childCount != 0)
            {
                Transform itemObject = slots.GetChild(i).GetChild(0);
                itemObject.GetChild(1).gameObject.SetActive(itemObject.GetComponent<ItemOnObject>().item.itemValue > 1);
            }
        }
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

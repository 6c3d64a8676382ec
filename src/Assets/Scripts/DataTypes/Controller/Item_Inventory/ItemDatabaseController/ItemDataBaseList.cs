/*
 * Asset that holds the item list. Both lookups scan it in order and return a copy of the first
 * match, or null if nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;



public class ItemDataBaseList : ScriptableObject
{

    [SerializeField]
    public List<Item> itemList = new List<Item>();

    public Item getItemByID(int id)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemID == id)
            {
                return itemList[i].getCopy();
            }
        }
        return null;
    }

    public Item getItemByName(string name)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Names match ignoring case, so "meat" finds "Meat".
            if (itemList[i].itemName.ToLower().Equals(name.ToLower()))
            {
                return itemList[i].getCopy();
            }
        }
        return null;
    }


}

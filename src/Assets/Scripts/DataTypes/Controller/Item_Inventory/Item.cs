/*
 * Serializable item data; getCopy makes a shallow copy, so the copy shares the same icon Sprite.
 */
using UnityEngine;

[System.Serializable]
public class Item
{
    public string itemName;
    public int itemID;
    public string itemDesc;
    public Sprite itemIcon;
    public int itemValue = 1;

    public Item getCopy()
    {
        return (Item)MemberwiseClone();
    }
}

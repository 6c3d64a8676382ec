/*
 * On click, stores this object's Item in a shared static and reveals two inventory-panel buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragItem : MonoBehaviour, IPointerClickHandler
{
    public static Item temp;

    public void OnPointerClick(PointerEventData data)
    {
        temp = GetComponent<ItemOnObject>().item;
        // Item, slot, Slots, then InventoryPannel, whose children 3 and 4 are Consume and Delete.
        Transform inventoryPanel = transform.parent.parent.parent;
        inventoryPanel.GetChild(3).gameObject.SetActive(true);
        inventoryPanel.GetChild(4).gameObject.SetActive(true);
    }
}

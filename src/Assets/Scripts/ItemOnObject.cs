/*
 * Shows an item in a UI slot. Start caches the first child's Image and the second child's Text.
 * Each frame, Update refreshes the value text and the icon, and passes the item to the sibling
 * ConsumeItem.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemOnObject : MonoBehaviour
{
    public Item item;
    Text text;
    Image image;

    void Update()
    {
        text.text = (string.Empty + item.itemValue);

        image.sprite = item.itemIcon;
        GetComponent<ConsumeItem>().item = item;
    }

    // Start is called before the first frame update
    void Start()
    {

        image = transform.GetChild(0).GetComponent<Image>();
        transform.GetChild(0).GetComponent<Image>().sprite = item.itemIcon;
        text = transform.GetChild(1).GetComponent<Text>();
    }
}

// Stand-in for the minimap asset's bl_MiniMapItem: an object's icon on the minimap.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public GameObject Icon;

    public void HideItem()
    {
        Icon.SetActive(false);
    }
}

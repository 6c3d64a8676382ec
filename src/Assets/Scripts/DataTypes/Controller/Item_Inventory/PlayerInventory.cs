/*
 * A component holding a reference to the inventory panel object, set in Scenes.GamePlay.
 */
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
    public GameObject inventory;
}

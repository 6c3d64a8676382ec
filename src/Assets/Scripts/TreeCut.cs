/*
 * Holds a static counter, shared by every instance and starting at zero.
 */
using UnityEngine;

public class TreeCut : MonoBehaviour
{
    public static int countaxe;
}

/*
 * Holds a static counter, shared by every instance and starting at zero.
 */
using UnityEngine;

public class StoneCut : MonoBehaviour
{
    public static int pickaxecount;
}

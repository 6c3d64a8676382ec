/*
 * Holds one static int, shared by every instance and starting at zero.
 */
using UnityEngine;

public class EndPointsController : MonoBehaviour
{
    public static int tutorialscenefor;
}

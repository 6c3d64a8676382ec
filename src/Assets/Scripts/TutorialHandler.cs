/*
 * An empty component; Scenes.GamePlay adds it to each tutorial button object.
 */
using UnityEngine;

public class TutorialHandler : MonoBehaviour
{
}

// Stand-in for the first-person controller asset's weapon scripts: PlayerWeapons, WeaponBehavior,
// CameraControl and CharacterDamage, with the members the game calls.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;

    public IEnumerator SelectWeapon(int index, bool sameWeapon, bool noDelay)
    {
        currentWeapon = index;
        yield break;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

public class CameraControl : MonoBehaviour
{
    public bool thirdPersonActive;
}

public class CharacterDamage : MonoBehaviour
{
    public static int bowcountattack;
    public static int knifecountattack;
}

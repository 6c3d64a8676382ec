// Stand-in for the first-person controller asset's FPSPlayer: the player's health, hunger and thirst.
// Hunger and thirst rise one point every few seconds of game time, up to 100.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;
    public float hungerPoints;
    public float thirstPoints;
    const float PointInterval = 5f;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= PointInterval)
        {
            elapsed -= PointInterval;
            UpdateHunger(1f);
            UpdateThirst(1f);
        }
    }

    public void UpdateHunger(float amount)
    {
        hungerPoints = System.Math.Clamp(hungerPoints + amount, 0f, 100f);
    }

    public void UpdateThirst(float amount)
    {
        thirstPoints = System.Math.Clamp(thirstPoints + amount, 0f, 100f);
    }

    public void HealPlayer(float amount)
    {
        hitPoints = System.Math.Min(hitPoints + amount, 100f);
    }
}

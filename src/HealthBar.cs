using UnityEngine;

/// <summary>
/// The player's energy and money, shown by LoadPlayer's dialogs.
/// </summary>
[System.Serializable]
public class HealthBar : MonoBehaviour
{
    // Full at 100; LoadPlayer shows the damage hint below it.
    public static int playerEnergy = 100;
    // Collected on the way; the stadium's ticket costs 10000.
    public static int playerMoney = 0;
}

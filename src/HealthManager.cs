using UnityEngine;

/// <summary>
/// The health of the player or of one enemy.
/// </summary>
public class HealthManager : MonoBehaviour {
    public int health;
}

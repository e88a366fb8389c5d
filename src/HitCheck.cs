using UnityEngine;

/// <summary>
/// On a weapon's trigger: the player's hitstick, or the forearm of the enemy that it is a child of.
/// </summary>
public class HitCheck : MonoBehaviour {
    const int punchDamage = 25;

    void OnTriggerEnter (Collider col) {
        EnemyAI enemy = col.GetComponent<EnemyAI>();
        EnemyAI owner = transform.parent != null ? transform.parent.GetComponent<EnemyAI>() : null;
        if (owner == null && enemy != null) {
            // The player's blow lands only while the enemy can be hit, at most once a second.
            if (enemy.canBeHit) {
                enemy.SetCanBeHit();
                enemy.GetHit();
            }
        } else if (owner != null && owner.hitting && col.gameObject.tag == "Player") {
            // A punch hurts only while its enemy is hitting; the level fails once, when the
            // player's health runs out.
            HealthManager hm = col.GetComponent<HealthManager>();
            hm.health -= punchDamage;
            if (hm.health <= 0 && !owner.gameManager.ended) {
                owner.gameManager.StartCoroutine("LevelFailed", 2f);
            }
        }
    }
}

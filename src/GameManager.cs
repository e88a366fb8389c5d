using UnityEngine;
using System.Collections;

/// <summary>
/// Counts the enemies beaten in the stage and ends it. LevelComplete and LevelFailed are started by
/// name, with the delay in seconds before UIController shows the result.
/// </summary>
public class GameManager : MonoBehaviour {
    public int enemiesDefeated;
    public int levelEnemies;
    public bool ended;
    public GameObject gameplayAmbience1, gameplayAmbience2;

    IEnumerator LevelComplete (float delay) {
        ended = true;
        yield return new WaitForSeconds(delay);
        GameObject.Find("UIController").GetComponent<UIController>().LevelComlete();
        // The next stage is played in this scene after LoadNextLevel, so it can end again.
        ended = false;
    }

    IEnumerator LevelFailed (float delay) {
        ended = true;
        yield return new WaitForSeconds(delay);
        GameObject.Find("UIController").GetComponent<UIController>().LevelFailed();
    }
}

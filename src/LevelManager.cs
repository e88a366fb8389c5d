using UnityEngine;

/// <summary>
/// Holds the ten stage parts of the game scene and the stage being played. Awake reads back the
/// stage that UIController.LoadNextLevel stored and the unlock record, before any Start, so a scene
/// reload resumes that stage.
/// </summary>
public class LevelManager : MonoBehaviour {
    public int currentScenePart;
    public int MaxSceneOne;
    public GameObject[] Level11Parts;

    void Awake () {
        currentScenePart = PlayerPrefs.GetInt("CurrentSceneOne", 1);
        MaxSceneOne = PlayerPrefs.GetInt("MaxSceneOne");
        // Only the current stage's part is shown.
        for (int i = 0; i < Level11Parts.Length; i++) {
            Level11Parts[i].SetActive(i == currentScenePart - 1);
        }
    }
}

using UnityEngine;

/// <summary>
/// The stage 4 cutscene. show_ui ends it, from its last animation event or from UIController when a
/// checkpoint reload skips it, by giving the player back the in-game UI and controls.
/// </summary>
public class EndCutscene : MonoBehaviour {
    public void show_ui () {
        UIController ui = GameObject.Find("UIController").GetComponent<UIController>();
        ui.InGameUI.SetActive(true);
        ui.playercontrols.SetActive(true);
    }
}

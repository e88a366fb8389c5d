// The engine's part for this game, on the stubs/ player loop: it starts in scene 0, then reads one
// command a line from standard input and answers each with the status of the screen.
//   load N                  loads scene N
//   wait S                  lets S seconds pass, in frames of 0.1 s
//   NAME MESSAGE [OTHER]    a button click or animation event on the active object NAME (a path
//                           such as Enemy1.1/forearm reaches a child), with OTHER as its argument;
//                           OnTriggerEnter gets OTHER's collider, while both colliders are on
// A name with a space is written in double quotes.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Console.WriteLine(Run("load 0"));
        for (string line; (line = Console.ReadLine()) != null;)
            if (line.Trim() != "") Console.WriteLine(Run(line));
    }

    public static string Run(string line)
    {
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (words.Length < 2) return "can't follow " + line;
        if (words[0] == "load" && int.TryParse(words[1], out int scene) && PlayerLoop.scenes.ContainsKey(scene))
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        else if (words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int frames = (int)Math.Round(seconds * 10); frames > 0; frames--)
                PlayerLoop.RunFrame(0.1f);
        else if (words[0] == "load" || words[0] == "wait")
            return "can't follow " + line;
        else
        {
            string refused = Send(words);
            if (refused != null) return refused;
        }
        PlayerLoop.RunFrame(0.1f);
        return Status();
    }

    static string Send(string[] words)
    {
        GameObject target = Find(words[0], true);
        GameObject other = words.Length > 2 ? Find(words[2], false) : null;
        if (target == null) return "no active object " + words[0];
        if (words.Length > 2 && other == null) return "no object " + words[2];
        if (!target.GetComponents<MonoBehaviour>().Any(b => PlayerLoop.Method(b, words[1]) != null))
            return words[0] + " has no " + words[1];
        if (words[1] != "OnTriggerEnter")
            target.SendMessage(words[1], other);
        else if (Touches(target) && Touches(other))
            target.SendMessage(words[1], other.GetComponent<Collider>());
        else
            return words[0] + " and " + words[2] + " don't touch: a collider is off";
        return null;
    }

    static bool Touches(GameObject gameObject) => gameObject.activeInHierarchy && gameObject.GetComponent<Collider>() is Collider collider && collider.enabled;

    // An active object comes before an inactive one of the same name.
    static GameObject Find(string path, bool activeOnly)
    {
        string[] names = path.Split('/');
        GameObject found = PlayerLoop.objects.Where(g => g.name == names[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        foreach (string name in names.Skip(1)) found = found?.transform.FindChild(name)?.gameObject;
        return found != null && (found.activeInHierarchy || !activeOnly) ? found : null;
    }

    static string Status()
    {
        string status = $"scene {Application.loadedLevel} | timeScale {Time.timeScale.ToString(CultureInfo.InvariantCulture)} | screens:";
        GameObject controller = GameObject.Find("UIController");
        if (controller == null)
            return status + Screens(Find("loading", true), Find("Mainmenu", true));
        UIController ui = controller.GetComponent<UIController>();
        LevelManager lm = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        return status + Screens(ui.InGameUI, ui.PausePanel, ui.LevelCompleteP, ui.LevelFailedP, ui.briefPanel, ui.levelStartPanel, ui.loading, ui.PauseButton)
            + $" | stage {lm.currentScenePart} | objective \"{ui.objtext.text}\" | player {ui.person.transform.position} health {ui.person.GetComponent<HealthManager>().health}"
            + $" | enemies {gm.enemiesDefeated}/{gm.levelEnemies}";
    }

    static string Screens(params GameObject[] screens) =>
        string.Concat(screens.Where(s => s != null && s.activeInHierarchy).Select(s => " " + s.name));
}

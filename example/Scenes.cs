// The game's two scenes, built in code as their scene files would hold them (art is left out).
// A scene's scripts start in the order that it adds them.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code for the stub player loop: Register maps index 0 to the menu
/// builder and index 1 to the game builder, and PlayerLoop calls the matching builder when a load
/// comes due. Each builder creates objects with Make, which parents and places them. It then fills
/// the scripts' public fields, so every reference is set before the scripts first Awake on the next
/// frame. The game scene holds ten stage parts laid out along x, with stage N starting at N*100,
/// each with its enemies, checkpoints and exit. Program, EndCutscene and AlternateAdCall look
/// objects up by name, so names such as UIController, LevelManager, GameManager, UnityAds and
/// adsmanager must stay as written.
/// </summary>
public static class Scenes
{
    // The enemies of each stage, as many as its levelEnemies.
    static readonly int[] enemies = { 2, 3, 4, 5, 4, 5, 4, 5, 5, 5 };

    public static void Register()
    {
        // Program loads only indexes that are keys here, so a scene without a builder is refused
        // before SceneManager sees it.
        PlayerLoop.scenes[0] = Menu;
        PlayerLoop.scenes[1] = Game;
    }

    /// <summary>
    /// The parent is set before localPosition, so x and z are relative to the parent. Every part
    /// sits at the origin, so a part's children get a world x equal to the x given. active sets
    /// only the object's own flag, so a child of an inactive object stays hidden.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The collider goes on before the script, and the trigger is always made active. Program's
    /// OnTriggerEnter command needs an enabled Collider on both objects.
    /// </summary>
    static GameObject Trigger<T>(string name, GameObject parent, float x = 0, float z = 0) where T : MonoBehaviour, new()
    {
        GameObject trigger = Make(name, parent, true, x, z);
        trigger.AddComponent<BoxCollider>();
        trigger.AddComponent<T>();
        return trigger;
    }

    static void Menu()
    {
        Make("loading").AddComponent<loading>().Mainmenu = Make("Mainmenu", active: false);
        Make("UnityAds").AddComponent<UnityAdsSample>().unityadds = "YOUR_UNITY_ADS_GAME_ID";
        Make("adsmanager").AddComponent<adsmanager>();
    }

    static void Game()
    {
        // What Instantiate copies: kept under an inactive holder, its copies come out active.
        GameObject prefabs = Make("prefabs", active: false);
        GameObject blood = Make("bloodParticle", prefabs);
        GameObject healthpack = Trigger<healthinc>("healthpack", prefabs);

        // The player stands at stage 1's start point: its fresh start places no one.
        GameObject player = Make("Player", x: 100);
        player.tag = "Player";
        // With HitCheck's punch of 25, 200 health lasts eight hits: the eighth takes it to 0 and
        // starts LevelFailed.
        player.AddComponent<HealthManager>().health = 200;
        player.AddComponent<CapsuleCollider>();
        GameObject baton = Make("baton", player, false);
        // Trigger makes it active, so it is switched off at once. Its parent has no EnemyAI, which
        // makes HitCheck count its touches as the player's blows.
        GameObject hitstick = Trigger<HitCheck>("hitstick", player);
        hitstick.SetActive(false);

        GameManager gm = Make("GameManager").AddComponent<GameManager>();
        gm.levelEnemies = enemies[0];
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioListener>();
        Make("Status").AddComponent<Animator>();
        Make("door").AddComponent<Animator>();
        Make("Door_Showers").AddComponent<Animator>();
        Make("HH65");
        Make("adsmanager").AddComponent<adsmanager>();

        // LevelManager is added before any script inside the parts. Its Awake, which hides every
        // part but the current one, therefore runs first in the frame. RunFrame rechecks
        // activeInHierarchy before each Awake, so scripts in the hidden parts do not wake.
        // Level11Parts can be filled after AddComponent because Awake waits for the next frame.
        LevelManager lm = Make("LevelManager").AddComponent<LevelManager>();
        lm.Level11Parts = new GameObject[10];
        GameObject helicopter = null, liftcamera = null, endcamera = null;
        for (int stage = 1; stage <= 10; stage++)
        {
            GameObject part = lm.Level11Parts[stage - 1] = Make("Part" + stage);
            Make("startpoint", part, true, stage * 100);
            if (stage <= 8) Checkpoint("checkpoint", part, stage * 100 + 20);
            if (stage == 3 || stage == 4) Checkpoint("checkpoint 2", part, stage * 100 + 40);
            // Stage 10 has no exit. Stages 4 and 7 leave by a door and the others by a cylinder,
            // each 60 past the stage's start.
            GameObject exit = stage == 10 ? null : Trigger<wincoll>(stage == 4 || stage == 7 ? "LHDoorB" : "Cylinder", part, stage * 100 + 60);
            GameObject drop = stage == 2 ? Make("drop", part, false) : null;
            GameObject barrier = stage == 4 || stage == 7 ? Make("Barrier", part) : null;
            for (int i = 1; i <= enemies[stage - 1]; i++)
            {
                // Names follow Enemy<stage>.<i>: stage 2's third enemy is Enemy2.3 at x 215, z 10,
                // and Program reaches its forearm as Enemy2.3/forearm.
                GameObject enemy = Make("Enemy" + stage + "." + i, part, true, stage * 100 + i * 5, 10);
                enemy.tag = "Enemy";
                EnemyAI ai = enemy.AddComponent<EnemyAI>();
                ai.gameManager = gm;
                ai.player = player;
                // The forearm's parent holds this EnemyAI, which is how HitCheck tells an enemy's
                // punch from the player's hitstick.
                ai.forearm = Trigger<HitCheck>("forearm", enemy);
                ai.bloodParticle = blood;
                ai.healthpack = healthpack;
                // Stages 1 and 6 pass the exit itself, stage 2 its hidden drop, and every other
                // stage null.
                ai.instantiateObject = stage == 1 || stage == 6 ? exit : drop;
                ai.enableObject = exit;
                ai.disableObject = barrier;
                enemy.AddComponent<NavMeshAgent>();
                enemy.AddComponent<Animator>();
                enemy.AddComponent<HealthManager>().health = 100;
                enemy.AddComponent<CapsuleCollider>();
                enemy.AddComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>();
            }
            if (stage == 2)
            {
                lift ride = Trigger<lift>("lift", part, 250).GetComponent<lift>();
                (ride.elevator = Make("elevator", part)).AddComponent<Animator>();
                ride.uperlift = Make("uperlift", part, true, 250);
                ride.camerashaska = liftcamera = Make("liftcamera", part);
                ride.animplay = "liftup";
            }
            if (stage == 4)
            {
                GameObject cutscene = Make("Cutscene1", Make("CutscenesManager", part));
                cutscene.AddComponent<EndCutscene>();
                GameObject second = Make("cutscenecamera 2", cutscene, false);
                second.AddComponent<Camera>();
                GameObject first = Make("cutscenecamera", cutscene);
                first.AddComponent<Camera>();
                first.AddComponent<cameraactive>().sec_camera = second;
            }
            if (stage == 10)
            {
                helicopter = Make("helicopter", part, true, 1000);
                // The helicopter also carries the Player tag. It is created after the player, so
                // while both are active, a lookup of the first Player-tagged object still returns
                // the player.
                helicopter.tag = "Player";
                helicopter.AddComponent<BoxCollider>();
                endcamera = Make("endcamera", part);
                Trigger<endingshaska>("boat", part, 1100).GetComponent<endingshaska>().camerashaska = endcamera;
            }
        }
        // This is made after the loop because liftcamera and endcamera exist only once stages 2
        // and 10 are built.
        Make("dis").AddComponent<dis>().disablerest = new[] { liftcamera, endcamera };

        GameObject controller = Make("UIController");
        controller.AddComponent<AudioSource>();
        UIController ui = controller.AddComponent<UIController>();
        ui.InGameUI = Make("InGameUI", active: false);
        ui.PausePanel = Make("PausePanel", active: false);
        ui.LevelCompleteP = Make("LevelCompleteP", active: false);
        ui.LevelFailedP = Make("LevelFailedP", active: false);
        ui.briefPanel = Make("briefPanel");
        ui.levelStartPanel = Make("levelStartPanel");
        ui.loading = Make("loading", active: false);
        ui.PauseButton = Make("PauseButton");
        ui.objtext = Make("objtext").AddComponent<Text>();
        ui.objtext.text = "Get Out Of The Cell Block. Kill The Guards First!";
        ui.objective = Make("objective");
        ui.objective.AddComponent<Image>();
        ui.objective.AddComponent<colourchange>();
        ui.interactbutton = Make("interactbutton");
        ui.baton = baton;
        ui.hitstick = hitstick;
        ui.textshow = Make("textshow", active: false);
        ui.textshow.AddComponent<textshow>();
        ui.helicopter = helicopter;
        ui.playercontrols = Make("playercontrols");
        ui.helicontrols = Make("helicontrols");
        ui.interfalse = new[] { Make("lockpickhint") };
        (ui.lift1 = Make("lift1")).AddComponent<Animator>();
        ui.personCam = Make("personCam");
        ui.person = player;
        ui.setTimeScale = 0;
    }

    static void Checkpoint(string name, GameObject part, float x)
    {
        GameObject saved = Trigger<checkpoint>(name, part, x);
        Make("floppy", saved).AddComponent<MeshRenderer>();
    }
}

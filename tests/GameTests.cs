/*
 * Drives the game end to end: each test passes text commands to Program.Run, which loads scenes,
 * advances time with "wait" and calls named methods on named objects. The tests then check the
 * objects that are active, PlayerPrefs values, Time.timeScale and the console output. The
 * constructor sends Console output to a per-test buffer, resets PlayerLoop, registers the scenes
 * and loads the menu, so each test begins in scene 0. Play and Beat wrap the command sequences
 * most tests repeat: entering a stage from a stored value, and landing two hits spaced so that
 * both count.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state (PlayerPrefs, the loaded scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game through the example's commands, in the scenes that it builds.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new GameTests instance for each test, so this buffer, and therefore Printed,
    /// holds only the current test's output.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    // A new run, started as the example starts it: in scene 0, the menu.
    public GameTests()
    {
        // Set before the first load so that anything printed from the menu's start onward is
        // counted.
        Console.SetOut(console);
        // Runs before scenes are registered and loaded; with parallel runs disabled, no other test
        // touches this shared state meanwhile.
        PlayerLoop.Reset();
        Scenes.Register();
        Run("load 0");
    }

    /// <summary>
    /// Returns the command's printed reply, which some tests search for refusal text such as "don't
    /// touch".
    /// </summary>
    static string Run(string line) => Program.Run(line);

    /// <summary>
    /// GameObject.Find returns only active objects, so the tests treat a null result as meaning the
    /// object is hidden or gone.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Searches every object PlayerLoop holds, inactive ones included, so it reaches hidden cameras
    /// and templates that Find cannot. First throws if no name matches.
    /// </summary>
    static GameObject FindAny(string name) => PlayerLoop.objects.First(g => g.name == name);

    /// <summary>
    /// If the object is not active, Find gives null and the call throws, which fails the test.
    /// </summary>
    static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>
    /// These properties look the object up again on each access, so after a reload or part swap
    /// they follow the current scene's objects rather than stale ones.
    /// </summary>
    static UIController UI => Get<UIController>("UIController");
    static GameManager GM => Get<GameManager>("GameManager");
    /// <summary>
    /// Health is read from whatever object UI.person points at, so it follows the player after
    /// checkpoint reloads and part changes.
    /// </summary>
    static HealthManager Player => UI.person.GetComponent<HealthManager>();

    /// <summary>
    /// Counts the literal occurrences of the text in all output so far; Regex.Escape stops
    /// characters in the text from acting as pattern syntax.
    /// </summary>
    int Printed(string text) => Regex.Matches(console.ToString(), Regex.Escape(text)).Count;

    // Enters the game at a stage, as a save that stored it does, and starts it.
    static void Play(int stage)
    {
        // Stored before the load so the stage scene picks it up on startup; for example, Play(3)
        // brings up stage three with Enemy3.1 onward.
        PlayerPrefs.SetInt("CurrentSceneOne", stage);
        Run("load 1");
        // A stage loads with Time.timeScale at 0 behind its start panel, so without this call play
        // stays frozen.
        Run("UIController StartLevel");
    }

    // Two blows of the hitstick, a second apart.
    static void Beat(string enemy)
    {
        Run("hitstick OnTriggerEnter " + enemy);
        // The gap exceeds one second because a second hit that comes sooner is ignored. In the
        // next test, two immediate hits leave Enemy1.1 at 50 health, and only the hit after wait
        // 1.1 kills it.
        Run("wait 1.1");
        Run("hitstick OnTriggerEnter " + enemy);
    }

    [Fact]
    public void TheMenuShowsAnInterstitialAtFourSecondsAndItselfAtSixteen()
    {
        // Waits add up: 3.8 + 0.2 = 4.0 seconds brings the first interstitial. At 15.6 seconds the
        // menu is still absent, by 15.9 it is present, and the loading object is gone.
        Run("wait 3.8");
        Assert.Equal(0, Printed("AdMob interstitial"));
        Run("wait 0.2");
        Assert.Equal(1, Printed("AdMob interstitial"));
        Run("wait 11.6");
        Assert.Null(Find("Mainmenu"));
        Run("wait 0.3");
        Assert.NotNull(Find("Mainmenu"));
        Assert.Null(Find("loading"));
    }

    [Fact]
    public void AFreshStageWaitsFrozenBehindItsStartPanel()
    {
        Run("load 1");
        // A fresh load begins at part 1 with only Part1 present and two enemies tagged; the
        // Cylinder exit and the hints appear only later.
        Assert.Equal(1, Get<LevelManager>("LevelManager").currentScenePart);
        Assert.Null(Find("Part2"));
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("levelStartPanel"));
        Assert.Null(Find("Cylinder"));
        Assert.Null(Find("helicontrols"));
        Assert.Null(Find("lockpickhint"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void StartLevelStartsPlayAndHintOkClosesTheBrief()
    {
        Run("load 1");
        Run("UIController StartLevel");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Find("InGameUI"));
        Assert.Null(Find("levelStartPanel"));
        Assert.Null(Find("PausePanel"));
        Run("UIController HintOk");
        Assert.Null(Find("briefPanel"));
    }

    [Fact]
    public void AnEnemyFallsToTwoBlowsASecondApartAndTheLastRevealsTheExitWhereItFell()
    {
        Play(1);
        Run("UIController EnableGameobject hitstick");
        EnemyAI enemy = Get<EnemyAI>("Enemy1.1");
        Run("hitstick OnTriggerEnter Enemy1.1");
        Run("hitstick OnTriggerEnter Enemy1.1");
        // Two hits with no time between them leave 50, so the second one was ignored.
        Assert.Equal(50, enemy.GetComponent<HealthManager>().health);
        Run("wait 1.1");
        Run("hitstick OnTriggerEnter Enemy1.1");
        Assert.True(enemy.isDead);
        Assert.False(enemy.enabled);
        Assert.Equal(1, GM.enemiesDefeated);
        // A beaten enemy is recorded as 1 under its own name; a checkpoint later rewrites such a
        // value to 2.
        Assert.Equal(1, PlayerPrefs.GetInt("Enemy1.1"));
        // A dead enemy refuses further hits, and the command's reply says so.
        Assert.Contains("don't touch", Run("hitstick OnTriggerEnter Enemy1.1"));
        Assert.Null(Find("Cylinder"));
        Beat("Enemy1.2");
        // The exit Cylinder appears only after the stage's last enemy falls, at that enemy's x
        // position.
        Assert.Equal(Find("Enemy1.2").transform.localPosition.x, Find("Cylinder").transform.localPosition.x);
    }

    [Fact]
    public void AnEnemyPunchesOnlyWhileItStandsByThePlayerAndLives()
    {
        Play(1);
        Animator animator = Get<Animator>("Enemy1.1");
        Run("wait 3");
        // Remove both checks that Punch was set and clears it, so each later check sees only
        // triggers set after this point.
        Assert.True(animator.parameters.Remove("Punch"));
        // At distance 5 the enemy is too far away to punch, even over six seconds.
        Get<NavMeshAgent>("Enemy1.1").remainingDistance = 5;
        Run("wait 6");
        Assert.False(animator.parameters.ContainsKey("Punch"));
        Get<NavMeshAgent>("Enemy1.1").remainingDistance = 0;
        Run("wait 3.1");
        Assert.True(animator.parameters.Remove("Punch"));
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy1.1");
        // Cleared without a check, since the enemy may have punched while it was being beaten;
        // after that, a dead enemy sets no Punch.
        animator.parameters.Remove("Punch");
        Run("wait 6");
        Assert.False(animator.parameters.ContainsKey("Punch"));
    }

    [Fact]
    public void APunchHurtsThePlayerOnlyWhileItsEnemyIsHitting()
    {
        Play(1);
        // Before SetHittingTrue, forearm contact does no damage.
        Run("Enemy1.1/forearm OnTriggerEnter Player");
        Assert.Equal(200, Player.health);
        Run("Enemy1.1 SetHittingTrue");
        // Contact with another enemy leaves its health at 100; only the player is hurt.
        Run("Enemy1.1/forearm OnTriggerEnter Enemy1.2");
        Assert.Equal(100, Get<HealthManager>("Enemy1.2").health);
        Run("Enemy1.1/forearm OnTriggerEnter Player");
        Assert.Equal(175, Player.health);
        // Once 1.5 seconds have passed the hitting window has closed, so the same contact no
        // longer hurts: health stays at 175 after one 25-point punch.
        Run("wait 1.5");
        Run("Enemy1.1/forearm OnTriggerEnter Player");
        Assert.Equal(175, Player.health);
    }

    [Fact]
    public void TheLevelFailsWhenThePlayersHealthRunsOut()
    {
        Play(1);
        // At 25 health, one 25-point punch brings the player to 0. GM.ended is set at once, while
        // the failed panel, the frozen time and the video come only after the 2-second wait.
        Player.health = 25;
        Run("Enemy1.1 SetHittingTrue");
        Run("Enemy1.1/forearm OnTriggerEnter Player");
        Assert.True(GM.ended);
        Run("wait 2");
        Assert.NotNull(Find("LevelFailedP"));
        Assert.Null(Find("InGameUI"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Printed("Unity Ads: the video plays"));
    }

    [Fact]
    public void CompletingAStageRaisesTheUnlockRecordWithOneVideoUntilTheNextStart()
    {
        Play(1);
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy1.1");
        Beat("Enemy1.2");
        Run("Cylinder OnTriggerEnter Player");
        Run("wait 2");
        Assert.NotNull(Find("LevelCompleteP"));
        Assert.Equal(0f, Time.timeScale);
        // Finishing stage 1 raises MaxSceneOne to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("MaxSceneOne"));
        Assert.Equal(1, Printed("Unity Ads: the video plays"));
        // A further end screen before the next start shows no extra video; LoadNextLevel then
        // clears ended.
        UI.LevelFailed();
        Assert.Equal(1, Printed("Unity Ads: the video plays"));
        Run("UIController LoadNextLevel");
        Assert.False(GM.ended);
    }

    [Fact]
    public void AnEarlierStageDoesNotLowerTheUnlockRecord()
    {
        // Finishing stage 2 would give 3 by the pattern above, which is below the stored 5, so the
        // record stays at 5.
        PlayerPrefs.SetInt("MaxSceneOne", 5);
        Play(2);
        UI.LevelComlete();
        Assert.Equal(5, PlayerPrefs.GetInt("MaxSceneOne"));
    }

    [Fact]
    public void LoadNextLevelSwapsThePartAndSetsUpTheNextStageWhichAReloadResumes()
    {
        Play(1);
        // Moves to part 2 within the same scene: Part1 goes, and the enemy count, objective text
        // and player start at x 200 come from part 2. Play freezes again behind the start panel.
        Run("UIController LoadNextLevel");
        Assert.Equal(2, Get<LevelManager>("LevelManager").currentScenePart);
        Assert.Null(Find("Part1"));
        Assert.NotNull(Find("Part2"));
        Assert.Equal(3, GM.levelEnemies);
        Assert.StartsWith("Go To The Second Floor", UI.objtext.text);
        Assert.Equal(200f, UI.person.transform.position.x);
        Assert.NotNull(Find("levelStartPanel"));
        Assert.Equal(0f, Time.timeScale);
        // After Restart the part is still 2, so the current part survives a reload.
        Run("UIController Restart");
        Assert.Equal(2, Get<LevelManager>("LevelManager").currentScenePart);
    }

    [Fact]
    public void TheLastStageEndsAtTheBoatAndGoesBackToTheMenu()
    {
        // Stage 10 is played in the helicopter: the player, HH65 and the foot controls are absent.
        Play(10);
        Assert.Null(Find("Player"));
        Assert.Null(Find("HH65"));
        Assert.Null(Find("playercontrols"));
        Assert.NotNull(Find("helicontrols"));
        Run("boat OnTriggerEnter helicopter");
        Assert.NotNull(Find("endcamera"));
        Run("wait 2");
        Assert.NotNull(Find("LevelCompleteP"));
        // The final stage leaves MaxSceneOne at 0, and LoadNextLevel goes to scene 0, the menu.
        Assert.Equal(0, PlayerPrefs.GetInt("MaxSceneOne"));
        Run("UIController LoadNextLevel");
        Assert.Equal(0, Application.loadedLevel);
        Assert.NotNull(Find("loading"));
    }

    [Fact]
    public void BackToTheMainMenuLoadsTheMenuRunning()
    {
        Play(1);
        // Pausing sets timeScale to 0; the check below confirms that BackToMM sets it back to 1
        // when it loads the menu.
        Run("UIController PauseGame");
        Run("UIController BackToMM");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Find("loading"));
        Assert.Null(Find("UIController"));
    }

    [Fact]
    public void ACheckpointSavesHealthAndTheBeatenCountOnce()
    {
        Play(1);
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy1.1");
        Player.health = 150;
        Run("checkpoint OnTriggerEnter Player");
        // checkpoint holds the number of the latest checkpoint and checkpoint1 marks the first
        // one. PlayerHealth and Enemydefeat store 150 and the one enemy beaten so far.
        Assert.Equal(1, PlayerPrefs.GetInt("checkpoint"));
        Assert.Equal(1, PlayerPrefs.GetInt("checkpoint1"));
        Assert.Equal(150, PlayerPrefs.GetInt("PlayerHealth"));
        Assert.Equal(1, PlayerPrefs.GetInt("Enemydefeat"));
        // The floppy mesh is hidden and a second entry is refused, so the save happens only once.
        Assert.False(Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled);
        Assert.Contains("don't touch", Run("checkpoint OnTriggerEnter Player"));
    }

    [Fact]
    public void RestartFromCheckpointRestoresTheSaveAndKeepsTheEnemiesBeatenBeforeItDown()
    {
        Play(1);
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy1.1");
        Player.health = 150;
        Run("checkpoint OnTriggerEnter Player");
        Beat("Enemy1.2");
        // Reloading at the checkpoint keeps Enemy1.1, beaten before the save, gone. Enemy1.2,
        // beaten after it, returns, so the count is 1 again and the Cylinder stays hidden.
        Run("UIController restartfromcheck");
        Assert.Equal(1, Get<LevelManager>("LevelManager").currentScenePart);
        Assert.Equal(Find("checkpoint").transform.position.x, UI.person.transform.position.x);
        Assert.Equal(150, Player.health);
        Assert.Equal(1, GM.enemiesDefeated);
        Assert.Null(Find("Enemy1.1"));
        Assert.NotNull(Find("Enemy1.2"));
        Assert.Null(Find("Cylinder"));
        // The used checkpoint's collider stays off, so it cannot save again.
        Assert.False(Get<BoxCollider>("checkpoint").enabled);
    }

    [Fact]
    public void StageThreeCheckpointsMarkTheLatestAndKeepTheEnemiesBeatenBeforeThemDown()
    {
        Play(3);
        Beat("Enemy3.1");
        Run("checkpoint OnTriggerEnter Player");
        // Reaching the checkpoint turns the beaten enemy's value from 1 to 2. After the reload
        // below, enemies marked this way stay gone, while Enemy3.3, beaten after the last save,
        // returns.
        Assert.Equal(2, PlayerPrefs.GetInt("Enemy3.1"));
        Beat("Enemy3.2");
        // The quotes keep the two-word object name together as one argument.
        Run("\"checkpoint 2\" OnTriggerEnter Player");
        Assert.Equal(2, PlayerPrefs.GetInt("checkpoint"));
        Assert.Equal(2, PlayerPrefs.GetInt("checkpoint1"));
        Assert.Equal(1, PlayerPrefs.GetInt("checkpoint2"));
        Beat("Enemy3.3");
        Run("UIController restartfromcheck");
        Assert.Equal(Find("checkpoint 2").transform.position.x, UI.person.transform.position.x);
        Assert.Null(Find("Enemy3.1"));
        Assert.Null(Find("Enemy3.2"));
        Assert.NotNull(Find("Enemy3.3"));
        Assert.Equal(2, GM.enemiesDefeated);
        Assert.False(Get<BoxCollider>("checkpoint").enabled);
        // Both checkpoints passed before the reload keep their colliders off.
        Assert.False(Get<BoxCollider>("checkpoint 2").enabled);
    }

    [Fact]
    public void RestartBeginsTheStageAgainFromItsStart()
    {
        Play(1);
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy1.1");
        Run("checkpoint OnTriggerEnter Player");
        // Restart clears the checkpoint record, so play begins again at x 100 with every enemy
        // back and the checkpoint usable.
        Run("UIController Restart");
        Assert.Equal(0, PlayerPrefs.GetInt("checkpoint"));
        Assert.Equal(100f, UI.person.transform.position.x);
        Assert.NotNull(Find("Enemy1.1"));
        Assert.Equal(0, GM.enemiesDefeated);
        Assert.True(Get<BoxCollider>("checkpoint").enabled);
    }

    [Fact]
    public void PauseFreezesAndSilencesPlayBehindAnInterstitialAndResumeUndoesIt()
    {
        Play(1);
        Run("UIController PauseGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Get<AudioListener>("Main Camera").enabled);
        Assert.NotNull(Find("PausePanel"));
        Assert.Null(Find("InGameUI"));
        // This is the first interstitial of the test: Play loaded stage 1 straight away, before
        // the menu's four-second interstitial could show.
        Assert.Equal(1, Printed("AdMob interstitial"));
        Run("UIController ResumeGame");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Get<AudioListener>("Main Camera").enabled);
        Assert.Null(Find("PausePanel"));
        Assert.NotNull(Find("InGameUI"));
    }

    [Fact]
    public void TheInterstitialFallsBackToUnityAdsWhenAdMobHasNoneLoaded()
    {
        Run("adsmanager loadinit");
        Assert.Equal(1, Printed("AdMob interstitial"));
        Assert.Equal(0, Printed("Unity Ads: the video plays"));
        ((InterstitialAd)typeof(adsmanager).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Show();
        // Showing the loaded interstitial through the private static field leaves none loaded.
        // This call therefore adds one more AdMob line and also plays a Unity Ads video.
        Run("adsmanager loadinit");
        Assert.Equal(2, Printed("AdMob interstitial"));
        Assert.Equal(1, Printed("Unity Ads: the video plays"));
    }

    [Fact]
    public void EachRewardedVideoWatchedPays200Coins()
    {
        // No video has been requested yet, so nothing is paid. After one request, two calls pay
        // only 200 in total, so each request pays once.
        Run("adsmanager Rewardvideoadd");
        Assert.Equal(0, PlayerPrefs.GetInt("totalcoins"));
        Run("adsmanager RequestRewardBasedVideo");
        Run("adsmanager Rewardvideoadd");
        Run("adsmanager Rewardvideoadd");
        Assert.Equal(200, PlayerPrefs.GetInt("totalcoins"));
        // A request still pays after a scene load: 200 + 200 = 400.
        Run("load 1");
        Run("adsmanager RequestRewardBasedVideo");
        Run("adsmanager Rewardvideoadd");
        Assert.Equal(400, PlayerPrefs.GetInt("totalcoins"));
    }

    [Fact]
    public void OneUnityAdsObjectOutlivesEveryLoad()
    {
        // The same UnityAds object is carried across loads, and loading scene 0 again does not add
        // a second one.
        GameObject first = Find("UnityAds");
        Run("load 1");
        Run("load 0");
        Assert.Same(first, Find("UnityAds"));
        Assert.Single(PlayerLoop.objects, g => g.name == "UnityAds");
    }

    [Fact]
    public void ALockpickHintPausesUntilOkAndButtonsSwitchTheObjectsTheyName()
    {
        Play(1);
        Run("UIController ShowLockpickHint lockpickhint");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("lockpickhint"));
        Run("UIController LockpickHintOK lockpickhint");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("lockpickhint"));
        Run("UIController EnableGameobject baton");
        Assert.NotNull(Find("baton"));
        Run("UIController DisableGameobject baton");
        Assert.Null(Find("baton"));
    }

    [Fact]
    public void AHealthPackHealsOnlyUnder200()
    {
        Play(1);
        // Cloning the inactive template gives an active copy, which Unity names healthpack(Clone).
        UnityEngine.Object.Instantiate(FindAny("healthpack"), new Vector3(110, 0, 0), Quaternion.identity);
        Run("healthpack(Clone) OnTriggerEnter Player");
        // At a full 200 the pack is not used and stays where it is.
        Assert.Equal(200, Player.health);
        Assert.NotNull(Find("healthpack(Clone)"));
        Player.health = 190;
        Run("healthpack(Clone) OnTriggerEnter Player");
        // Under 200 the pack adds 50, taking 190 to 240, above 200. It then removes itself and
        // sets the status animation.
        Assert.Equal(240, Player.health);
        Assert.Null(Find("healthpack(Clone)"));
        Assert.Equal("status", Get<Animator>("Status").state);
    }

    [Fact]
    public void TheLiftCarriesThePlayerForSixSecondsOnce()
    {
        Play(2);
        Run("lift OnTriggerEnter Player");
        Assert.Equal("liftup", Get<Animator>("elevator").state);
        // The player rides as a child of uperlift; the release and the lift's removal come at 6
        // seconds, not at 5.7.
        Assert.Same(Find("uperlift").transform, UI.person.transform.parent);
        Assert.NotNull(Find("liftcamera"));
        Run("wait 5.7");
        Assert.NotNull(Find("lift"));
        Run("wait 0.3");
        Assert.Null(UI.person.transform.parent);
        Assert.Null(Find("lift"));
    }

    [Fact]
    public void TheCamerasForLaterAreHiddenAtStart()
    {
        Run("load 1");
        Assert.False(FindAny("liftcamera").activeSelf);
        Assert.False(FindAny("endcamera").activeSelf);
    }

    [Fact]
    public void TheObjectiveMarkerPulsesFromRedToGreenAndBack()
    {
        Play(1);
        Run("wait 0.4");
        Image marker = Get<Image>("objective");
        // At 0.4 seconds the marker reads green 0.8 and red 0.2. By 0.8 seconds green has dropped
        // to 0.7, so the color is heading back.
        Assert.Equal(0.8, marker.color.g, 2);
        Assert.Equal(0.2, marker.color.r, 2);
        Run("wait 0.4");
        Assert.Equal(0.7, marker.color.g, 2);
    }

    [Fact]
    public void TheCutsceneCameraHandsOverAfterASecondAndBothGoTwoSecondsLater()
    {
        Play(4);
        // The second camera starts inactive, so only FindAny can reach it.
        GameObject first = Find("cutscenecamera"), second = FindAny("cutscenecamera 2");
        Assert.False(second.activeSelf);
        Run("wait 1");
        Assert.True(second.activeSelf);
        Assert.False(first.GetComponent<Camera>().enabled);
        Run("wait 2");
        // A destroyed UnityEngine.Object converts to false, so these checks confirm that both
        // cameras were destroyed.
        Assert.False(first);
        Assert.False(second);
    }

    [Fact]
    public void TheTextShownIsHiddenThreeSecondsLater()
    {
        Play(1);
        Run("UIController show_text");
        // The wait of 2.7 and then 0.3 seconds brackets the three-second hide.
        Run("wait 2.7");
        Assert.NotNull(Find("textshow"));
        Run("wait 0.3");
        Assert.Null(Find("textshow"));
    }

    [Fact]
    public void StageFourStartsWithTheHitstickInHand()
    {
        Play(4);
        Assert.NotNull(Find("baton"));
        Assert.NotNull(Find("hitstick"));
    }

    [Fact]
    public void AStageFourCheckpointReloadSkipsTheCutscene()
    {
        Play(4);
        Run("checkpoint OnTriggerEnter Player");
        Run("UIController restartfromcheck");
        // A stage 4 checkpoint reload has no cutscene manager, and it gives InGameUI and the
        // player controls at once.
        Assert.Null(Find("CutscenesManager"));
        Assert.NotNull(Find("InGameUI"));
        Assert.NotNull(Find("playercontrols"));
    }

    [Fact]
    public void AStageEightCheckpointReloadStillCountsFiveEnemies()
    {
        Play(8);
        Run("checkpoint OnTriggerEnter Player");
        Run("UIController restartfromcheck");
        // Stage 8 counts five enemies, and the checkpoint reload keeps that count.
        Assert.Equal(5, GM.levelEnemies);
    }

    [Fact]
    public void AStageTwoCheckpointReloadLeavesTheBatonOnceTwoEnemiesAreDown()
    {
        Play(2);
        Run("UIController EnableGameobject hitstick");
        Beat("Enemy2.1");
        Beat("Enemy2.2");
        Run("checkpoint OnTriggerEnter Player");
        Run("UIController restartfromcheck");
        // Both enemies beaten before the save stay down, and the baton is not shown.
        Assert.Equal(2, GM.enemiesDefeated);
        Assert.Null(Find("baton"));
    }
}

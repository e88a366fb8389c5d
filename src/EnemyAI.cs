/*
 * Drives a melee enemy that chases the player, punches on a timer once in range, loses fixed
 * health per hit and, on death, counts itself, may drop a health pack and reveals objects when a
 * part's enemies are all down. Start reads a PlayerPrefs key named after the GameObject to decide
 * whether an enemy defeated before a checkpoint stays hidden. GetHit writes 1 to that key on
 * death, always in parts 3 and 4 and otherwise only while checkpoint is 0. KeepDefeatAtCheckpoint
 * raises 1 to 2, the value parts 3 and 4 require before hiding. Update toggles between chase and
 * fighting stance from NavMeshAgent distance, starting and stopping the StartPunching loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAI : MonoBehaviour {

    public GameManager gameManager;
    public GameObject player;
    /// <summary>
    /// Starts true, so Update runs its chase and fight branches from the first frame.
    /// </summary>
    public bool playerDetected = true;
    /// <summary>
    /// Seconds waited before each Punch and again before each HitStick, so one cycle lasts twice
    /// this, 6 seconds at the default 3.
    /// </summary>
    public float reHitTime = 3;
    /// <summary>
    /// Cleared by SetCanBeHit and set back after one second by CanBeHit.
    /// </summary>
    public bool canBeHit = true;
    /// <summary>
    /// True for 1.5 seconds after SetHittingTrue; GetHit clears it early.
    /// </summary>
    public bool hitting;
    public GameObject bloodParticle;
    public GameObject forearm;
    /// <summary>
    /// Guards the death bookkeeping in GetHit so a later lethal hit does not count this enemy
    /// again.
    /// </summary>
    public bool isDead;
    public GameObject healthpack;
    public GameObject instantiateObject;
    public GameObject enableObject;
    public GameObject disableObject;
    NavMeshAgent nma;
    Animator animator;
    HealthManager hm;
    /// <summary>
    /// Set when the punch loop is started and cleared when the agent moves out of range again.
    /// </summary>
    bool inFightingStance;
    public LevelManager lm;

    void Start() {
        nma = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
        hm = GetComponent<HealthManager>();
        Debug.Log("checkpoint" + PlayerPrefs.GetInt("checkpoint"));
        Debug.Log("checkpoint1" + PlayerPrefs.GetInt("checkpoint1"));
        Debug.Log("checkpoint2" + PlayerPrefs.GetInt("checkpoint2"));
        // Looked up by name on every Start, replacing any value assigned in the inspector;
        // currentScenePart picks both the restore rules below and the death handling in GetHit.
        lm = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        // Outside parts 3 and 4 any nonzero checkpoint hides an enemy whose key is 1, e.g.
        // checkpoint 1 with key 1 leaves it inactive; with checkpoint 0 the key is reset so
        // earlier defeats are forgotten.
        if (lm.currentScenePart != 4 && lm.currentScenePart != 3) {
            Debug.Log("not4");
            if (PlayerPrefs.GetInt("checkpoint") != 0) {
                if (PlayerPrefs.GetInt(this.gameObject.name) == 1) {
                    this.gameObject.SetActive(false);
                }
            } else {
                PlayerPrefs.SetInt(this.gameObject.name, 0);
                this.gameObject.SetActive(true);
            }
        } else {
            Debug.Log("is4");
            // Parts 3 and 4 reset the key on checkpoint 0 just as the other parts do.
            if (PlayerPrefs.GetInt("checkpoint") == 0) {
                PlayerPrefs.SetInt(this.gameObject.name, 0);
                this.gameObject.SetActive(true);
            } else if (PlayerPrefs.GetInt("checkpoint") == 1) {
                // In parts 3 and 4 only a value above 1 hides the enemy. An enemy saved as 1 stays
                // active until KeepDefeatAtCheckpoint has raised it to 2.
                if (PlayerPrefs.GetInt(this.gameObject.name) > 1) {
                    this.gameObject.SetActive(false);
                } else {
                    this.gameObject.SetActive(true);
                }
            } else if (PlayerPrefs.GetInt("checkpoint") == 2) {
                // Checkpoint 2 follows the same rule as checkpoint 1; any other checkpoint value
                // leaves the active state as it was.
                if (PlayerPrefs.GetInt(this.gameObject.name) > 1) {
                    this.gameObject.SetActive(false);
                } else {
                    this.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Only a key of exactly 1 becomes 2; keys of 0 or 2 are left alone, so calling this again has
    /// no effect.
    /// </summary>
    public void KeepDefeatAtCheckpoint() {
        if (PlayerPrefs.GetInt(this.gameObject.name) == 1) {
            PlayerPrefs.SetInt(this.gameObject.name, 2);
            Debug.Log("call");
        }
    }

    /// <summary>
    /// Writing 0 makes Start treat this enemy as undefeated on every branch.
    /// </summary>
    public void resetplayerprefes() {
        PlayerPrefs.SetInt(this.gameObject.name, 0);
    }

    // Update is called once per frame
    void Update () {
        // Holds in scene index 0 whenever the player is detected and the game has not ended, and
        // then swaps the ambience objects and starts LevelFailed with 3 on every such frame.
        if (Application.loadedLevel == 0 && playerDetected && !gameManager.ended) {
            gameManager.gameplayAmbience1.SetActive(false);
            gameManager.gameplayAmbience2.SetActive(true);
            gameManager.StartCoroutine("LevelFailed", 3f);
        }

        // Comparing remainingDistance with stoppingDistance chooses between standing to fight and
        // running after the player.
        if (nma.remainingDistance <= nma.stoppingDistance && playerDetected) { // ENEMY IS STANDING STILL NEXT TO THE PLAYER
            animator.SetBool("FightStance", true);
            // inFightingStance makes the punch loop start once each time the agent comes within
            // stoppingDistance, not on every frame.
            if (!inFightingStance) {
                StartCoroutine("StartPunching");
                inFightingStance = true;
            }
        } else if (nma.remainingDistance > nma.stoppingDistance && playerDetected) { // ENEMY RUNS TO THE PLAYER
            animator.SetBool("FightStance", false);
            // Stopping by name ends the copy of the loop that is running, cancelling a pending
            // punch; clearing the flag lets the loop start again on the next arrival.
            StopCoroutine("StartPunching");
            inFightingStance = false;
        }
	}

    void FixedUpdate () {
        
    }

    /// <summary>
    /// Opens a one-second window in which canBeHit is false.
    /// </summary>
    public void SetCanBeHit () {
        canBeHit = false;
        StartCoroutine("CanBeHit");
    }

    IEnumerator CanBeHit () {
        yield return new WaitForSeconds(1f);
        canBeHit = true;
    }

    /// <summary>
    /// Player health is checked once at the start of each cycle; after HitStick a fresh copy starts
    /// by name, so StopCoroutine("StartPunching") can end it. With reHitTime 3: Punch at 3 s,
    /// HitStick at 6 s, next Punch at 9 s. A copy started when player health is 0 or below ends
    /// without triggering anything.
    /// </summary>
    IEnumerator StartPunching () {
        if (player.GetComponent<HealthManager>().health > 0) {
            yield return new WaitForSeconds(reHitTime);
            animator.SetTrigger("Punch");
            yield return new WaitForSeconds(reHitTime);
            animator.SetTrigger("HitStick");
            StartCoroutine("StartPunching");
        }
    }

    /// <summary>
    /// Every 4 seconds triggers GetHit, removes 50 health while health is positive and sets Dead at
    /// or below 0, then starts another copy of itself, so it repeats for as long as it runs.
    /// </summary>
    IEnumerator StartGettingHit () {
        yield return new WaitForSeconds(4f);
        animator.SetTrigger("GetHit");
        if (GetComponent<HealthManager>().health > 0) {
            GetComponent<HealthManager>().health -= 50;
        }

        if (GetComponent<HealthManager>().health <= 0) {
            animator.SetBool("Dead", true);
        }
        StartCoroutine(StartGettingHit());
    }

    /// <summary>
    /// Each call starts its own reset, so overlapping calls can clear the flag 1.5 seconds after
    /// the earliest one.
    /// </summary>
    public void SetHittingTrue () {
        hitting = true;
        Debug.Log("SetHitting");
        StartCoroutine(SetHittingFalse());
    }

    IEnumerator SetHittingFalse () {
        yield return new WaitForSeconds(1.5f);
        hitting = false;
    }

    /// <summary>
    /// Each hit while health is positive spawns blood and removes 50; starting at 100, health goes
    /// 100 → 50 → 0 and the second hit is lethal.
    /// </summary>
    public void GetHit () {
        hitting = false;
        animator.SetTrigger("GetHit");
        if (hm.health > 0) {
            // Blood appears at a fixed offset from the enemy's pivot, about 1.37 units up.
            Instantiate(bloodParticle, new Vector3(transform.position.x + 0.007f, transform.position.y + 1.37f, transform.position.z - 0.13f), Quaternion.identity);
            hm.health -= 50;
        }

        if (hm.health <= 0) {
            StopCoroutine("StartPunching");
            hitting = false;
            if (!isDead) {
                isDead = true;
                gameManager.enemiesDefeated += 1;
                // The integer overload excludes its maximum, giving 0 to 5; three of those six
                // values drop a pack, a 50% chance.
                int rand = Random.Range(0, 6);
                if (rand == 0 || rand == 3 || rand == 5) {
                    Instantiate(healthpack, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.identity);
                }
                Debug.Log(PlayerPrefs.GetInt(this.gameObject.name));
                // The final enemy of part 1 moves instantiateObject to its own x and z, keeping
                // the object's y, then shows it.
                if (lm.currentScenePart == 1) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        instantiateObject.transform.localPosition = new Vector3(transform.localPosition.x, instantiateObject.transform.localPosition.y, transform.localPosition.z);
                        instantiateObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 2) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    // In part 2 instantiateObject appears after the first defeat counted in this
                    // part rather than the last.
                    if (instantiateObject && gameManager.enemiesDefeated == 1) {
                        instantiateObject.transform.localPosition = new Vector3(transform.localPosition.x, instantiateObject.transform.localPosition.y, transform.localPosition.z);
                        instantiateObject.SetActive(true);
                    }
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 3) {
                    // Parts 3 and 4 record the defeat whatever the checkpoint, and their Start
                    // branch hides the enemy only once the key has become 2.
                    PlayerPrefs.SetInt(this.gameObject.name, 1);
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 4) {
                    PlayerPrefs.SetInt(this.gameObject.name, 1);
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                        // Parts 4 and 7 also hide disableObject and call show_text once every
                        // enemy is down.
                        disableObject.SetActive(false);
                        GameObject.Find("UIController").GetComponent<UIController>().show_text();
                    }
                }
                if (lm.currentScenePart == 5) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 6) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (instantiateObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        instantiateObject.transform.localPosition = new Vector3(transform.localPosition.x, instantiateObject.transform.localPosition.y, transform.localPosition.z);
                        instantiateObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 7) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                        disableObject.SetActive(false);
                        GameObject.Find("UIController").GetComponent<UIController>().show_text();
                    }
                }
                if (lm.currentScenePart == 8) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                    }
                }
                if (lm.currentScenePart == 9) {
                    if (PlayerPrefs.GetInt("checkpoint") == 0) {
                        PlayerPrefs.SetInt(this.gameObject.name, 1);
                        Debug.Log("not=4");
                    }
                    if (enableObject && gameManager.enemiesDefeated == gameManager.levelEnemies) {
                        enableObject.SetActive(true);
                    }
                }
            }
            // Runs on every lethal hit, repeated ones included: the forearm collider and HitCheck
            // are turned off, movement speed is zeroed, the capsule collider is removed and this
            // component is disabled so Update stops running.
            forearm.GetComponent<BoxCollider>().enabled = false;
            forearm.GetComponent<HitCheck>().enabled = false;
            animator.SetBool("Dead", true);
            GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().enabled = false;
            GetComponent<NavMeshAgent>().speed = 0;
            GetComponent<CapsuleCollider>().enabled = false;
            GetComponent<EnemyAI>().enabled = false;
        }
    }
}

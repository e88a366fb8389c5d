/*
 * Drives a multi-part level of one scene: it sets up each part, handles the pause, restart, fail
 * and complete screens, and moves on to the next part. Start reads the current part number from
 * the LevelManager and the checkpoint keys saved in PlayerPrefs. From these it places the player
 * and camera, sets the enemy target on the GameManager, writes the objective text and shows or
 * hides the objects for that part. LoadNextLevel clears the checkpoint keys, swaps the active part
 * object, raises the part number and runs Start again. Restart and restartfromcheck reload the
 * scene, and Start then rebuilds the state from whatever checkpoint keys are still saved. Most
 * panel handlers also set Time.timeScale, to 0 to freeze play behind a panel or to 1 to resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{

	/// <summary>
	/// Start copies this into Time.timeScale as its last step, so it is the time scale while the
	/// start panel is shown.
	/// </summary>
	public float setTimeScale;
	public GameObject InGameUI, PausePanel, LevelCompleteP, LevelFailedP, briefPanel, levelStartPanel, loading, PauseButton;
	public int nextlevel;
	public float direction;
	public float paragliderForceZ;
	/// <summary>
	/// These are public fields that other components can set; the methods shown here do not read
	/// them.
	/// </summary>
	public bool paraOpened, canOpenPara, dropped, successfulDrop;
	public GameObject personCam, person, car;
	public LevelManager lm;
	public Vector3 personpos, campos;
	public bool checkpointcall;
	public GameObject cylinder, lift1;
	public Text objtext;
	public GameObject objective, interactbutton;
	public GameManager gm;
	public GameObject baton, hitstick, textshow, helicopter, playercontrols, helicontrols;
	/// <summary>
	/// Start deactivates every object in this array each time it runs, including the reruns from
	/// LoadNextLevel.
	/// </summary>
	public GameObject[] interfalse;
	public GameObject adds_controller;
	/// <summary>
	/// Start resets this to false, and LevelComlete and LevelFailed set it to true after sending
	/// the video message. So that message goes out at most once per Start run, which means at most
	/// once per part.
	/// </summary>
	public bool addsshow;
	// Use this for initialization
	void Start ()
	{
		
		addsshow = false;
		// Both managers are looked up by object name, so a scene without objects named
		// "LevelManager" or "GameManager" throws here.
		lm = GameObject.Find ("LevelManager").GetComponent<LevelManager>();
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		// The other parts use the object named "Cylinder", but parts 4 and 7 replace it with
		// "LHDoorB". LoadNextLevel then hides whichever object is held at the time.
		cylinder = GameObject.Find("Cylinder");
		Debug.Log(PlayerPrefs.GetInt("checkpoint"));
			foreach (GameObject interf in interfalse) {
			interf.SetActive(false);
		}
		// Helicopter controls stay active only in part 10. Every other part turns them off here
		// before its own setup runs.
		if(lm.currentScenePart!=10){
			helicontrols.SetActive(false);
		}
		
		if (lm.currentScenePart == 1) {

			Debug.Log ("level1");
			cylinder.SetActive(false);

			// In part 1 only checkpoint value 1 is handled. With 0 the player stays where the
			// scene put them, and only the cylinder is hidden.
			if(PlayerPrefs.GetInt("checkpoint")==1){

				Debug.Log("checkpointcall");
				
				Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
				// Restoring from a checkpoint moves the player to the marker and sets fixed camera
				// offsets. It also loads the saved health and defeated-enemy count, because the
				// scene reload in restartfromcheck has reset them.
				personpos = GameObject.Find("checkpoint").transform.position;
				person.transform.position = personpos;
				campos = new Vector3(-36.125f, 0.07f ,-24.95f);
				personCam.transform.localPosition=campos;
				checkpointcall=false;
				person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
				Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
				gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
				Debug.Log(PlayerPrefs.GetInt("KeyActive"));
				// The reached marker's collider is turned off and its "floppy" child is hidden, so
				// it no longer collides and no longer shows as a pickup after the restore.
				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				// The exit object appears only when no object tagged Enemy is active in the scene
				// at load.
				if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
				}
			}	
		}
		else if(lm.currentScenePart==2){


			// The exit object is shown only when FindGameObjectWithTag finds no active
			// Enemy-tagged object, and hidden otherwise. Enemies defeated later do not change it
			// here.
			if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);

				}else{
					cylinder.SetActive(false);
				}
			
			gm.levelEnemies = 3;
			objtext.text = "Go To The Second Floor. Kill the Police officers and get out of the building!";

			// Checkpoint 0 means a fresh start at "startpoint". The lift door opens, the objective
			// and start panels are shown, and the defeated count is reset to 0.
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-28.06552f, 0.2727542f ,-25.08795f);
			personCam.transform.localPosition=campos;
			lift1.GetComponent<Animator>().Play("liftdoor");
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;			
			}
			if(PlayerPrefs.GetInt("checkpoint")==1){
				gm.levelEnemies = 3;
			Debug.Log("checkpointcall");
			// The baton and hit stick are given back only if the saved defeated count is 0 or 1.
			// With a saved count of 2, they stay in their scene state.
			if(PlayerPrefs.GetInt("Enemydefeat") <= 1){
				baton.SetActive(true);
				
				Debug.Log("batonactive");
				hitstick.SetActive(true);
			}
			

			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			personpos = GameObject.Find("checkpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-39.76f, 3.29f ,-28.6f);
			personCam.transform.localPosition=campos;
			checkpointcall=false;
			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
			}
		}

		else if(lm.currentScenePart==3){


			if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
					
				}else{
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 4;
			objtext.text = "Make Your Way To The Main Gate. Kill The Police and Prisoners First!";
			GameObject.Find("door").GetComponent<Animator>().Play("dooropen");

			if(PlayerPrefs.GetInt("checkpoint")==0){
				personpos = GameObject.Find("startpoint").transform.position;
				person.transform.position = personpos;
				campos = new Vector3(-16.63f, 3.34f ,-30.08795f);
				personCam.transform.localPosition=campos;
				objective.SetActive(true);
				levelStartPanel.SetActive(true);
				interactbutton.SetActive(false);
				gm.enemiesDefeated = 0;
				baton.SetActive(true);
				hitstick.SetActive(true);
				
			}

			// Parts 3 and 4 have two markers. "checkpoint" holds 1 when its marker is the latest
			// one reached and 2 when it is an earlier one, and "checkpoint 2" uses "checkpoint2"
			// the same way.
			if(PlayerPrefs.GetInt("checkpoint")==1 || PlayerPrefs.GetInt("checkpoint")==2){
			
			Debug.Log("checkpointcall");
			baton.SetActive(true);
				hitstick.SetActive(true);
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			// With "checkpoint1" at 1, the player spawns at the first marker. If "checkpoint2" is
			// 2, the second marker is also hidden because it was passed earlier.
			if(PlayerPrefs.GetInt("checkpoint1")==1){

				Debug.Log("haaaaaaaaaaaaaaaaaaaan 11111111111");
				personpos = GameObject.Find("checkpoint").transform.position;


				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;


				campos = new Vector3 (4.3f, 3.327f, -28.716f);
				
				if(PlayerPrefs.GetInt("checkpoint2")==2){

					Debug.Log("haaaaaaaaaaaaaaaaaaaan 2222222222");
				


				GameObject.Find("checkpoint 2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint 2").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				
				
					
				}
				
			}
			// This test runs after the one above, so if both keys are 1, the second marker's
			// position and camera offset win.
			if(PlayerPrefs.GetInt("checkpoint2")==1){
				Debug.Log("nahiiiiiiiiiiiiiiii 1111111111111");
				
					personpos = GameObject.Find("checkpoint 2").transform.position;
				
				GameObject.Find("checkpoint 2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint 2").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				campos = new Vector3(-32.1f, 3f ,-68f);
				
				if(PlayerPrefs.GetInt("checkpoint1")==2){
					Debug.Log("nahiiiiiiiiiiiiiiii 222222222222");
					

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				
					
				}
				
			}
				
			// personpos and campos are fields. If neither key is 1, they keep whatever values they
			// held before this branch ran.
			person.transform.position = personpos;
			personCam.transform.localPosition=campos;
			checkpointcall=false;
			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}

		}
		else if(lm.currentScenePart==4){	
			if(GameObject.FindGameObjectWithTag("Enemy")==null){
					// In part 4 the exit is the object named "LHDoorB". When no enemies are found,
					// the text object is also shown through show_text.
					cylinder = GameObject.Find("LHDoorB");	
					cylinder.SetActive(true);
					show_text();
				}else{
					cylinder = GameObject.Find("LHDoorB");	
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 5;
			objtext.text = "Police has blocked the Gate.First Unlock The Lift switch at the back of the building Kill The Enemies First";
			if(PlayerPrefs.GetInt("checkpoint")==0){
				personpos = GameObject.Find("startpoint").transform.position;
				person.transform.position = personpos;
				campos = new Vector3(-16.63f, 3.34f ,-30.08795f);
				personCam.transform.localPosition=campos;
				objective.SetActive(true);
				levelStartPanel.SetActive(true);
				interactbutton.SetActive(false);
				gm.enemiesDefeated = 0;
				baton.SetActive(true);
				hitstick.SetActive(true);
				
			}

			if(PlayerPrefs.GetInt("checkpoint")==1 || PlayerPrefs.GetInt("checkpoint")==2){
			
			Debug.Log("checkpointcall");
			baton.SetActive(true);
				hitstick.SetActive(true);
				// Restoring in part 4 calls show_ui on "Cutscene1" and deactivates
				// "CutscenesManager" before placing the player.
				GameObject.Find("Cutscene1").GetComponent<EndCutscene>().show_ui();
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
				GameObject.Find("CutscenesManager").SetActive(false);
			if(PlayerPrefs.GetInt("checkpoint1")==1){

				Debug.Log("haaaaaaaaaaaaaaaaaaaan 11111111111");
				personpos = GameObject.Find("checkpoint").transform.position;


				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;


				campos = new Vector3 (29.2f, 3.3f, -64.7f);
				
				if(PlayerPrefs.GetInt("checkpoint2")==2){

					Debug.Log("haaaaaaaaaaaaaaaaaaaan 2222222222");
				


				GameObject.Find("checkpoint 2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint 2").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				
					
				}
				
			}
			if(PlayerPrefs.GetInt("checkpoint2")==1){
				Debug.Log("nahiiiiiiiiiiiiiiii 1111111111111");
					// These null checks matter. GameObject.Find skips inactive objects, so once
					// the line above has deactivated "CutscenesManager", Find returns null here.
					if(GameObject.Find("Cutscene1")!=null){
					GameObject.Find("Cutscene1").GetComponent<EndCutscene>().show_ui();
					}
					if(GameObject.Find("CutscenesManager")!=null){
					GameObject.Find("CutscenesManager").SetActive(false);
					}
					personpos = GameObject.Find("checkpoint 2").transform.position;
				
				GameObject.Find("checkpoint 2").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint 2").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				campos = new Vector3(-32.1f, 3f ,-68f);
				
				if(PlayerPrefs.GetInt("checkpoint1")==2){
					Debug.Log("nahiiiiiiiiiiiiiiii 222222222222");
					

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
				
				
					
				}
				
			}
				
			person.transform.position = personpos;
			personCam.transform.localPosition=campos;
			checkpointcall=false;
			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}
		}
		else if(lm.currentScenePart==5){
			// Part 5 and later parts give the baton and hit stick back on every path, not only
			// when restoring a checkpoint.
			GameObject.Find("door").GetComponent<Animator>().Play("dooropen");
			baton.SetActive(true);
				hitstick.SetActive(true);

				if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
					
				}else{
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 4;
			objtext.text = "You Have Unlocked The Lift. Go In The Building and Kill The Police First";
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-18.23514f, 2.8f ,-20.31f);
			personCam.transform.localPosition=campos;
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;			
			
			
			}

			if(PlayerPrefs.GetInt("checkpoint")==1){

			gm.levelEnemies = 4;
			Debug.Log("checkpointcall");
			
	
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			personpos = GameObject.Find("checkpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-14f, 3.29f ,-32.75f);
			personCam.transform.localPosition=campos;

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;

			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}
		}
		else if(lm.currentScenePart==6){
			baton.SetActive(true);
				hitstick.SetActive(true);
			// Each part opens its own door by playing a named Animator state. A missing state name
			// only logs a warning from Unity.
			lift1.GetComponent<Animator>().Play("newdoor");

			if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
					
				}else{
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 5;
			objtext.text = "Find The KeyCard For The Locker Room!.Kill The Guards First!";
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-28.21f, 2.93f ,-25.17f);
			personCam.transform.localPosition=campos;
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;			
			
			
			}
			if(PlayerPrefs.GetInt("checkpoint")==1){

			gm.levelEnemies = 5;
			Debug.Log("checkpointcall");
			
	
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			personpos = GameObject.Find("checkpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-37.92f, 5.46f ,-31.76f);
			personCam.transform.localPosition=campos;

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;

			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}
			
		}
		else if(lm.currentScenePart==7){
			baton.SetActive(true);
				hitstick.SetActive(true);
			// In part 7, as in part 4, the exit object is "LHDoorB", and the text object is shown
			// only when no enemies are found.
			GameObject.Find("Door_Showers").GetComponent<Animator>().Play("dooropen1");
				if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder = GameObject.Find("LHDoorB");	
					cylinder.SetActive(true);
					show_text();
					
				}else{
					cylinder = GameObject.Find("LHDoorB");	
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 4;
			objtext.text = "Kill The Guards And Hack The Switcher To Unlock The Lift!";
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			// Parts 7 to 9 assign the start point's world position and rotation to the player's
			// local position and rotation. The two match only when the player's parent has no
			// offset.
			person.transform.localPosition = personpos;
			person.transform.localRotation = GameObject.Find("startpoint").transform.rotation;
			campos = new Vector3(-23.6f, 6.25f ,-35.94f);
			personCam.transform.localPosition=campos;
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;			
			
			
			}
			if(PlayerPrefs.GetInt("checkpoint")==1){

			gm.levelEnemies = 4;
			Debug.Log("checkpointcall");
			
	
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			personpos = GameObject.Find("checkpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-25.98f, 6.242959f ,-49.75f);
			personCam.transform.localPosition=campos;

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;

			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}
		}
		else if(lm.currentScenePart==8){
			Debug.Log(8);
			baton.SetActive(true);
				hitstick.SetActive(true);
			GameObject.Find("Door_Showers").GetComponent<Animator>().Play("dooropen1");
				if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
					
				}else{
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 5;
			objtext.text = "Lift has been Unlocked! Kill The Guards and go to the roof";
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			person.transform.localPosition = personpos;
			person.transform.localRotation = GameObject.Find("startpoint").transform.rotation;
			campos = new Vector3(-26.19f, 6.29f ,-54.84f);
			personCam.transform.localPosition=campos;
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;			
			
			
			}
			if(PlayerPrefs.GetInt("checkpoint")==1){

			gm.levelEnemies = 5;
			Debug.Log("checkpointcall");
			
	
			Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint"));
			personpos = GameObject.Find("checkpoint").transform.position;
			person.transform.position = personpos;
			campos = new Vector3(-20.73f, 6.332805f ,-34.89f);
			personCam.transform.localPosition=campos;

				GameObject.Find("checkpoint").GetComponent<BoxCollider>().enabled = false;
				GameObject.Find("checkpoint").transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;

			person.GetComponent<HealthManager>().health = PlayerPrefs.GetInt("PlayerHealth");
			Debug.Log(PlayerPrefs.GetInt("PlayerHealth"));
			gm.enemiesDefeated = PlayerPrefs.GetInt("Enemydefeat");	
			Debug.Log(PlayerPrefs.GetInt("KeyActive"));
			}
		}
		else if(lm.currentScenePart==9){
			Debug.Log(9);
			baton.SetActive(true);
				hitstick.SetActive(true);
			lift1.GetComponent<Animator>().Play("dooropen2");
				if(GameObject.FindGameObjectWithTag("Enemy")==null){
					cylinder.SetActive(true);
					
				}else{
					cylinder.SetActive(false);
				}
			gm.levelEnemies = 5;
			objtext.text = "Go To The Roof. Kill The Guards And Escape From The Helicopter!";
			// Part 9 has no checkpoint branch. With a nonzero checkpoint, the player keeps the
			// position the scene gave them.
			if(PlayerPrefs.GetInt("checkpoint")==0){
			personpos = GameObject.Find("startpoint").transform.position;
			person.transform.localPosition = personpos;
			person.transform.localRotation = GameObject.Find("startpoint").transform.rotation;
			campos = new Vector3(-28.48669f, 6.322888f ,-30.88278f);
			personCam.transform.localPosition=campos;
			objective.SetActive(true);
			levelStartPanel.SetActive(true);
			interactbutton.SetActive(false);
			gm.enemiesDefeated = 0;
			}
		}
		else if(lm.currentScenePart==10){
			Debug.Log(10);
			// Part 10 is the helicopter flight, so the melee items are turned off.
			baton.SetActive(false);
				hitstick.SetActive(false);
			// The outer branch has already checked this, so this test always passes here.
			if(lm.currentScenePart==10){
				helicontrols.SetActive(true);
			}
			gm.levelEnemies = 5;
			objtext.text = "Fly The Helicopter To The Boat!";
			// On a fresh start the on-foot player, the player camera, the "HH65" object and the
			// player controls are all disabled.
			if(PlayerPrefs.GetInt("checkpoint")==0){
				person.SetActive(false);
				personCam.SetActive(false);
				GameObject.Find("HH65").SetActive(false);
				playercontrols.SetActive(false);
				objective.SetActive(true); 

				levelStartPanel.SetActive(true);
				interactbutton.SetActive(false);
				gm.enemiesDefeated = 0;
			}
		}
		// This runs after every branch, including when the part number matches none of them.
		Time.timeScale = setTimeScale;
		
		
	}
	

	void Update(){
	}

	/// <summary>
	/// Parts 4 and 7 call this from Start when no enemies are found.
	/// </summary>
	public void show_text(){
		textshow.SetActive(true);
	}
	
	/// <summary>
	/// This closes the briefing panel and plays the click sound from the AudioSource on this
	/// object.
	/// </summary>
	public void HintOk()
	{
		GetComponent<AudioSource> ().Play ();
		briefPanel.SetActive (false);
	}
	

	public void callstart(){
		
	}
	
	/// <summary>
	/// This starts play from the start panel. It resumes time, shows the in-game UI, hides the
	/// start panel, then calls StartLevelsub.
	/// </summary>
	public void StartLevel()
	{
		GetComponent<AudioSource> ().Play ();
		UnityEngine.Time.timeScale = 1f;
		InGameUI.SetActive (true);
		levelStartPanel.SetActive (false);
		StartLevelsub ();
		
	}
	
	/// <summary>
	/// The checkpoint keys are left as they are, so after the reload Start takes the checkpoint
	/// branch of the current part.
	/// </summary>
	public void restartfromcheck()
	{
		
		Debug.Log("checkpoint"+PlayerPrefs.GetInt("checkpoint") +" checkpoint1"+PlayerPrefs.GetInt("checkpoint1") +" checkpoint2"+PlayerPrefs.GetInt("checkpoint2"));
		loading.SetActive(true);
		Debug.Log(checkpointcall);
		GetComponent<AudioSource> ().Play ();
		UnityEngine.Time.timeScale = 1f;
		// The time scale is set back to 1 first because Time.timeScale is global and stays the
		// same across scene loads.
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	/// <summary>
	/// Every step runs in the same frame, so the result is time scale 1 with the in-game UI shown
	/// and the pause panel hidden.
	/// </summary>
	public void StartLevelsub()
	{
		
		Time.timeScale = 0f;
		InGameUI.SetActive (false);
		PausePanel.SetActive (true);
		Time.timeScale = 1f;
		InGameUI.SetActive (true);
		PausePanel.SetActive (false);
	}
	
	/// <summary>
	/// Freezing time stops physics and scaled updates. The main camera's AudioListener is disabled
	/// to mute the scene, which ResumeGame undoes.
	/// </summary>
	public void PauseGame()
	{
		
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 0f;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioListener>().enabled = false;
		InGameUI.SetActive (false);
		PausePanel.SetActive (true);
		// The "Pause" string is the only argument passed to the static ad call.
		AlternateAdCall.CallInterstitialAd ("Pause");
	}
	
	public void ResumeGame()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1f;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioListener>().enabled = true;
		InGameUI.SetActive (true);
		PausePanel.SetActive (false);
	}
	
	/// <summary>
	/// All three checkpoint keys are set to 0 before reloading, so Start takes the fresh-start
	/// branch of the current part.
	/// </summary>
	public void Restart()
	{
		loading.SetActive(true);
		PlayerPrefs.SetInt("checkpoint", 0);
		PlayerPrefs.SetInt("checkpoint1", 0);
		PlayerPrefs.SetInt("checkpoint2", 0);
		GetComponent<AudioSource> ().Play ();
		UnityEngine.Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// This loads build index 0 after restoring the time scale, which otherwise would stay frozen
	/// from the panel that called it.
	/// </summary>
	public void BackToMM()
	{
		
		GetComponent<AudioSource> ().Play ();
		UnityEngine.Time.timeScale = 1f;
		Application.LoadLevel(0);
		
	}
	
	/// <summary>
	/// This moves to the next part inside the loaded scene. Only part 10 leaves the scene, loading
	/// build index 0.
	/// </summary>
	public void LoadNextLevel()
	{
		UnityEngine.Time.timeScale = 1f;
		LevelCompleteP.SetActive (false);


		if (cylinder != null) {

			cylinder.SetActive(false);
		}
		if(lm.currentScenePart==10){
			helicontrols.SetActive(true);
		}
		// Parts are numbered from 1 but Level11Parts is indexed from 0, so part n is at index n-1.
		// For example, from part 3 this activates index 3 (part 4) and deactivates index 2 (part
		// 3), then the counter goes from 3 to 4.
		if (lm.currentScenePart != 10) {

			PlayerPrefs.SetInt("CurrentSceneOne",lm.currentScenePart+1);
			lm.Level11Parts[lm.currentScenePart].SetActive(true);
			lm.Level11Parts[lm.currentScenePart-1].SetActive(false);
			// The checkpoint keys are cleared first so that the rerun of Start uses the
			// fresh-start branch of the new part.
			PlayerPrefs.SetInt("checkpoint",0);
			PlayerPrefs.SetInt("checkpoint1",0);
			PlayerPrefs.SetInt("checkpoint2",0);
			// Invoke with a zero delay defers the call until after this method returns. So Start
			// sees the part number after the increment below, not before it.
			Invoke("Start",0f);
			lm.currentScenePart++;
			// "Level" and "CurrentSceneOne" both store the new part number, because
			// "CurrentSceneOne" was set to the old part plus one.
			PlayerPrefs.SetInt("Level",lm.currentScenePart);
			Debug.Log(PlayerPrefs.GetInt("CurrentSceneOne"));


		} else {
			loading.SetActive(true);
			Application.LoadLevel(0);
		}
	}
	
	/// <summary>
	/// This panel is hidden at the start and shown again at the end of the method.
	/// </summary>
	public void LevelComlete()
	{
		LevelCompleteP.SetActive (false);
		// Parts 1 and 2 play the same door animations on completion that Start plays when parts 2
		// and 3 begin.
		if (lm.currentScenePart == 1) {
			lift1.GetComponent<Animator>().Play("liftdoor");
		}
		if (lm.currentScenePart == 2) {
			GameObject.Find("door").GetComponent<Animator>().Play("dooropen");
		}
		// The saved maximum rises only when this part is at or beyond it. For example, finishing
		// part 4 with MaxSceneOne 4 saves 5, while finishing part 3 with MaxSceneOne 5 leaves it
		// unchanged. Part 10 never changes it.
		if (lm.currentScenePart != 10 && lm.currentScenePart >= lm.MaxSceneOne) {
			PlayerPrefs.SetInt ("MaxSceneOne", lm.currentScenePart + 1);
		}
		if(!addsshow){
			// SendMessage is used because the handler lives on another object named "UnityAds".
			// The send happens only once per Start run, as the field flag shows.
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
			addsshow = true;
		}
		// Time is frozen after the message is sent, and the complete panel is shown over a hidden
		// in-game UI.
		UnityEngine.Time.timeScale = 0f;
		LevelCompleteP.SetActive (true);
		InGameUI.SetActive (false);
	}
	
	/// <summary>
	/// This mirrors LevelComlete without saving progress: it freezes time, shows the failed panel,
	/// and sends the video message once.
	/// </summary>
	public void LevelFailed()
	{	
		UnityEngine.Time.timeScale = 0f;
		LevelFailedP.SetActive (true);
		InGameUI.SetActive (false);
		if(!addsshow){
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
			addsshow = true;
		}
		
	}

	/// <summary>
	/// The hint panel comes in as an argument, so any panel can be shown with time frozen until
	/// LockpickHintOK closes it.
	/// </summary>
	public void ShowLockpickHint(GameObject panel){
		UnityEngine.Time.timeScale = 0f;
		panel.SetActive(true);
	}

	public void LockpickHintOK(GameObject panel){
		UnityEngine.Time.timeScale = 1f;
		panel.SetActive(false);
	}

	/// <summary>
	/// These take the target object as an argument, so a caller can toggle any object without
	/// holding a reference to it.
	/// </summary>
	public void DisableGameobject(GameObject go){
		go.SetActive (false);
	}

	public void EnableGameobject(GameObject go){
		go.SetActive (true);
	}
}

using UnityEngine;

public class checkpoint : MonoBehaviour {
    public static Vector3 spawnpos;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            // In scene parts 3 and 4, any checkpoint raises the saved 1 of every beaten
            // Enemy-tagged object to 2 (KeepDefeatAtCheckpoint), so a reload keeps it down.
            if (GameObject.Find("LevelManager").GetComponent<LevelManager>().currentScenePart == 4 || GameObject.Find("LevelManager").GetComponent<LevelManager>().currentScenePart == 3)
            {
                foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
                {
                    enemy.GetComponent<EnemyAI>().KeepDefeatAtCheckpoint();
                }
            }

            // The object name decides which checkpoint this is, so renaming it in the scene stops
            // the save.
            if (name == "checkpoint")
            {

                // checkpoint one

                PlayerPrefs.SetInt("checkpoint", PlayerPrefs.GetInt("checkpoint") + 1);

                // assigned checkpoint one as true
                PlayerPrefs.SetInt("checkpoint1", 1);

                // Flag 1 marks the latest checkpoint and 2 an earlier one, so reaching one demotes
                // the other from 1 to 2.
                if (PlayerPrefs.GetInt("checkpoint2") == 1)
                {
                    // update the previous checkpoint
                    PlayerPrefs.SetInt("checkpoint2", 2);

                }

                // Turning off the collider stops this trigger firing again, so the count rises
                // only once.
                gameObject.GetComponent<BoxCollider>().enabled = false;
                gameObject.transform.FindChild("floppy").GetComponent<MeshRenderer>().enabled = false;
                // Saves health and the defeated-enemy count as they are at the moment of touching.
                PlayerPrefs.SetInt("PlayerHealth", col.gameObject.GetComponent<HealthManager>().health);
                PlayerPrefs.SetInt("Enemydefeat", GameObject.Find("GameManager").GetComponent<GameManager>().enemiesDefeated);
            }
            else if (name == "checkpoint 2")
            {

                PlayerPrefs.SetInt("checkpoint", PlayerPrefs.GetInt("checkpoint") + 1);
                // assigned checkpoint two as true
                PlayerPrefs.SetInt("checkpoint2", 1);

                if (PlayerPrefs.GetInt("checkpoint1") == 1)
                {
                    // update the previous checkpoint
                    PlayerPrefs.SetInt("checkpoint1", 2);
                }

                // Deactivating the whole object also stops repeat triggers.
                gameObject.SetActive(false);
                PlayerPrefs.SetInt("PlayerHealth", col.gameObject.GetComponent<HealthManager>().health);
                PlayerPrefs.SetInt("Enemydefeat", GameObject.Find("GameManager").GetComponent<GameManager>().enemiesDefeated);
            }
        }
    }
}

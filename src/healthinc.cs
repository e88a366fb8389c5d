/*
 * Health pickup: on Player entry, if a Status object exists, it plays that status animation and,
 * below 200 health, adds 50 and hides itself.
 */
using UnityEngine;

public class healthinc : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (GameObject.Find("Status") != null)
            {
                GameObject.Find("Status").GetComponent<Animator>().Play("status");
                // At 200 or more the pickup stays active for later entries.
                if (col.gameObject.GetComponent<HealthManager>().health < 200)
                {
                    col.gameObject.GetComponent<HealthManager>().health += 50;
                    gameObject.SetActive(false);

                }
            }
        }
    }
}

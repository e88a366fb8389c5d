/*
 * On the first Player entry, plays animplay on elevator, parents the player to uperlift so it
 * rides along, and shows camerashaska; six seconds later it unparents the player and deactivates
 * this object.
 */
using UnityEngine;
using System.Collections;

public class lift : MonoBehaviour {
    public GameObject elevator;
    public GameObject camerashaska;
    public GameObject uperlift;
    public string animplay;
    public bool isenter;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
   {
        if (col.gameObject.tag == "Player" ) {
            // isenter keeps a re-entry during the ride from restarting it.
            if (!isenter)
            {

                elevator.GetComponent<Animator>().Play(animplay);
                col.transform.parent = uperlift.gameObject.transform;
               StartCoroutine(playeroff());
                camerashaska.SetActive(true);
                isenter = true;
            }

    }

    }
    public IEnumerator playeroff()
    {
        yield return new WaitForSeconds(6);
        GameObject.FindGameObjectWithTag("Player").transform.parent = null;


        gameObject.SetActive(false);
    }
}

using UnityEngine;

public class wincoll : MonoBehaviour {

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
            // LevelComplete is started by name, so the GameManager coroutine must keep that exact
            // name.
            GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete", 2);
        }
    }
}

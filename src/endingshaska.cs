using UnityEngine;

public class endingshaska : MonoBehaviour {
    public GameObject camerashaska;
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
            camerashaska.SetActive(true);
            // Starts LevelComplete by name with a 2-second argument, after switching the camera
            // on.
            GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete", 2f);
        }
    }
}

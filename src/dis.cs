using UnityEngine;

public class dis : MonoBehaviour {
    public GameObject[] disablerest;
    // Use this for initialization
    void Start () {
       // Hides every listed object once, at start.
       foreach (GameObject go in disablerest)
        {
            go.SetActive(false);
        } 
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

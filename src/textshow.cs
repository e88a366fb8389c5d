using UnityEngine;
using System.Collections;

public class textshow : MonoBehaviour {

    // Use this for initialization
    void Start () {
        StartCoroutine(show());
    }
    /// <summary>
    /// Hides this object 3 seconds after its first start.
    /// </summary>
    public IEnumerator show()
    {
        yield return new WaitForSeconds(3f);
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
	
	}
}

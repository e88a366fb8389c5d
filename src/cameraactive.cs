/*
 * A second after start, hands the view from this camera to sec_camera, then destroys both objects
 * two seconds later.
 */
using UnityEngine;
using System.Collections;

public class cameraactive : MonoBehaviour {
    public GameObject sec_camera;
    // Use this for initialization
    void Start () {
        StartCoroutine(sec());
	}
    IEnumerator sec()
    {
        yield return new WaitForSeconds(1);
        sec_camera.SetActive(true);
        gameObject.GetComponent<Camera>().enabled = false;
        yield return new WaitForSeconds(2);
        // Destroy takes effect at frame end, so the next line still runs.
        Object.Destroy(gameObject);
        Object.Destroy(sec_camera);

    }
    // Update is called once per frame
    void Update () {
	
	}
}

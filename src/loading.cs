using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {
    public GameObject Mainmenu;
    // Use this for initialization
    void Start () {
        StartCoroutine(st());
        // WaitForSeconds uses scaled time, so a timeScale of 0 would stall st.
        Time.timeScale = 1f;
	}
    IEnumerator st()
    {
        // The interstitial comes at 4 s and the main menu at 16 s in total.
        yield return new WaitForSeconds(4);
        AlternateAdCall.CallInterstitialAd("MainMenu");
        yield return new WaitForSeconds(12);
        Mainmenu.SetActive(true);
        gameObject.SetActive(false);

    }
    // Update is called once per frame
    void Update () {
	
	}
}

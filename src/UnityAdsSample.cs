/*
 * Keeps one persistent instance that starts Unity Ads with the unityadds id, and on request shows
 * a video once the service is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsSample : MonoBehaviour
{
    public string unityadds;
    static UnityAdsSample instance;

    void Start()
    {
        if (!instance)
            instance = this;
        else
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
        if (!Advertisement.isInitialized)
        {
			Advertisement.Initialize(unityadds,false);
       
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void ShowUnityVideo()
    {
        StartCoroutine(ShowAdWhenReady());
    }
    IEnumerator ShowAdWhenReady()
    {
        // Checks once a frame and has no time limit, so Show runs in the first ready frame.
        while (!Advertisement.isReady())
            yield return null;
        Advertisement.Show();
    }
}

/*
 * Each frame swings an Image's colour, or else a renderer's material colour, between two colours,
 * and can deactivate the object after disableDelay; Start fills unset references from this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class colourchange : MonoBehaviour {
    public Image image;
	public bool disable;
    public MeshRenderer rend;
	public Color colorStart = Color.red;
	public Color colorEnd = Color.green;
	public float duration = 1.0F;
	public float disableDelay = 10f;
	
	
	// Use this for initialization
	void Start () {
        if(image == null)
        {
            image = GetComponent<Image>();
        }
        if(rend == null)
        {
            rend = GetComponent<MeshRenderer>();
        }
        if (disable)
        {
            StartCoroutine(Disable());
        }   
    }
	
	// Update is called once per frame
	void Update () {
		// t climbs from 0 to 1 over duration seconds and falls back; with duration 1, time 1.5
		// gives 0.5.
		float t = Mathf.PingPong(Time.time, duration) / duration;
        // Image takes priority when both are set.
        if (image)
        {
            image.color = Color.Lerp(colorStart, colorEnd, t);
        } 
        else if (rend)
        {
            rend.material.color = Color.Lerp(colorStart, colorEnd, t);
        }
			
	}


	IEnumerator Disable(){
		yield return new WaitForSeconds (disableDelay);
		gameObject.SetActive (false);
		
	}
}

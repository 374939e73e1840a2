/*
 * Runs a timed intro. Start launches all three coroutines at once, so each delay counts from scene
 * start: eyeClose shows at 1.5 s, hides at 1.7 s (a 0.2 s blink), and scene index 1 loads at 3 s.
 */
using UnityEngine;
using System.Collections;

public class main00 : MonoBehaviour {
	public GameObject eyeClose;
	public float smoothTime = 1.0f;
	// Use this for initialization
	void Start () {
		StartCoroutine ("waitLogoEye");
		StartCoroutine ("waitLogoEyeout");

		StartCoroutine ("startLevel");
	}

	IEnumerator waitLogoEye()
	{
		yield return new WaitForSeconds (1.5f);
		eyeClose.SetActive (true);
	}

	IEnumerator waitLogoEyeout()
	{
		yield return new WaitForSeconds (1.7f);
		eyeClose.SetActive (false);
	}

	IEnumerator startLevel()
	{
		yield return new WaitForSeconds (3.0f);
		Application.LoadLevel (1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * One second after start, if REVIEWED plus name is unset or empty, shows the review camera and
 * canvas, pauses time and hides the UI object. onReady reverses these and stores yes under that
 * key, so it relies on Start having found UI.
 */
using UnityEngine;
using System.Collections;

public class ReviewNewModelsController : MonoBehaviour {

	public GameObject cam;
	public GameObject canvasReview;
	GameObject UI;

	public string name;

	// Use this for initialization
	IEnumerator Start () {
		if (!PlayerPrefs.HasKey ("REVIEWED"+name) || PlayerPrefs.GetString("REVIEWED"+name).Equals(string.Empty)) {
			yield return new WaitForSeconds (1);
			cam.SetActive (true);
			Time.timeScale = 0;
			canvasReview.SetActive (true);
			UI = GameObject.Find ("UI");
			UI.SetActive (false);
		}
	
	}
	public void onReady()
	{
		UI.SetActive (true);
		cam.SetActive (false);
		canvasReview.SetActive (false);
		Time.timeScale = 1;
		PlayerPrefs.SetString ("REVIEWED"+name,"yes");
	}
}

/*
 * Shows the gun tutorial if it is undone, talking is over, accessories are done and the scene
 * wasn't reached from play.
 */
using UnityEngine;

public class OpenGunTutHelper : MonoBehaviour {

	public GameObject gunTut;
	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetInt ("DONTUT_GUN") == 0 && LoadingHelper.backFromPlay==false && PlayerPrefs.GetInt("TALKSTEP")==-1 && PlayerPrefs.GetInt("DONTUT_ACCESSORIES")==1) {
			gunTut.SetActive (true);
		}
	}
	

}

/*
 * Plays button and typing clips as one-shots on this object's AudioSource, both at the BGVOLUME
 * level from PlayerPrefs.
 */
using UnityEngine;

public class SoundHelper : MonoBehaviour {

	[SerializeField]
	AudioClip btn;
	[SerializeField]
	AudioClip typeEffect;

	AudioSource aus;

	void Awake(){
		aus = gameObject.GetComponent<AudioSource> ();
	}

	public void playBtn()
	{
		aus.PlayOneShot (btn, PlayerPrefs.GetFloat ("BGVOLUME"));
	}
	public void playType()
	{
		aus.PlayOneShot (typeEffect, PlayerPrefs.GetFloat("BGVOLUME"));
	}
}

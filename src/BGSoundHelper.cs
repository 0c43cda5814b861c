/*
 * Starts background music chosen at random from BGMusic on this object's AudioSource, at FXVOLUME
 * when MUTEVOLUME is 1 and silent otherwise, and plays click and typing clips as one-shots at
 * BGVOLUME.
 */
using UnityEngine;

public class BGSoundHelper : MonoBehaviour {

	[SerializeField]
	AudioClip[] BGMusic;

	[SerializeField]
	AudioClip buttonClick;
	[SerializeField]
	AudioClip typeSound;

	AudioSource aSource;

	void Awake()
	{
		aSource = gameObject.GetComponent<AudioSource>();
	}

	void Start () {

		// Integer Random.Range excludes 3, so the index is 0, 1 or 2.
		aSource.clip = BGMusic [UnityEngine.Random.Range (0, 3)];

		if (PlayerPrefs.GetInt ("MUTEVOLUME") == 1) {
			aSource.volume = PlayerPrefs.GetFloat ("FXVOLUME");
		} 
		else{
			aSource.volume = 0;
		}

		aSource.Play ();
	}
	public void playBtnClick(){
		aSource.PlayOneShot (buttonClick, PlayerPrefs.GetFloat ("BGVOLUME"));
	}
	public void playType(){
		Debug.Log ("++++++" + PlayerPrefs.GetFloat ("BGVOLUME"));
		aSource.PlayOneShot (typeSound, PlayerPrefs.GetFloat ("BGVOLUME"));
	}
}

using UnityEngine;

public class Chupanh : MonoBehaviour {

	void Start () {
		// The counter starts at 1, so the first file is image1.png.
		if (!PlayerPrefs.HasKey ("image")) {
			PlayerPrefs.SetInt ("image",1);
			PlayerPrefs.Save ();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.I)) {
			// Supersize 2 doubles the resolution. The counter is saved at once, so file numbers
			// continue across sessions.
			Application.CaptureScreenshot ("image"+PlayerPrefs.GetInt ("image").ToString ()+".png",2);
			PlayerPrefs.SetInt ("image", PlayerPrefs.GetInt ("image") + 1);
			PlayerPrefs.Save ();
			print ("chupanh");
		}
	}
}

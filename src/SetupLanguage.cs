/*
 * Sets each listed Text to its Vietnamese or English string on enable or through changeLabels,
 * using the saved LANGUAGE, where VIE means Vietnamese, or the system language if none is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetupLanguage : MonoBehaviour {

	public Lang[] LABEL;
	[System.Serializable]
	public class Lang
	{
		public Text label;
		public string vnString;
		public string enString;

		public void changeLabel()
		{
			// Entries without a label are skipped.
			if (label != null) {
				if (PlayerPrefs.HasKey ("LANGUAGE")) {
					if (PlayerPrefs.GetString ("LANGUAGE").Equals ("VIE")) {
						label.text = vnString;
					} else {
						label.text = enString;
					}
				} else {
					if (Application.systemLanguage == SystemLanguage.Vietnamese) {
						label.text = vnString;
					} else {
						label.text = enString;
					}
				}			}
		}
	}
	void OnEnable()
	{
		for (int i = 0; i < LABEL.Length; i++) {
			LABEL [i].changeLabel ();
		}
	}
	public void changeLabels()
	{
		for (int i = 0; i < LABEL.Length; i++) {
			LABEL [i].changeLabel ();
		}
	}
}

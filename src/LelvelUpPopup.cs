using System;
using UnityEngine;
using UnityEngine.UI;

public class LelvelUpPopup : MonoBehaviour
{
	[SerializeField]
	private Text txtFromHP,
				txtToHP,
				txtFromArmor,
				txtToArmor;

	[SerializeField]
	private GameObject imgUpVIE, imgUpENG;

	/// <summary>
	/// One image is turned on and the other off. Any value other than "VIE" shows English.
	/// </summary>
	void OnEnable()
	{
		if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE")){
            imgUpVIE.SetActive(true);
            imgUpENG.SetActive(false);
		}else {
			imgUpENG.SetActive(true);
			imgUpVIE.SetActive(false);
		}
	}

	/// <summary>
	/// val1 is HP and val2 is armor, in that order.
	/// </summary>
	public void refreshFrom (String val1, String val2) {
		txtFromHP.text = val1;
		txtFromArmor.text = val2;
	}

	public void refreshTo (String val1, String val2) {
		txtToHP.text = val1;
		txtToArmor.text = val2;
	}
}

/*
 * Grants random lucky effects and shows their names one by one. Start clears the saved
 * LUCKYEFFECT. Each addAEffect plays the bottle tween, and 1.1 seconds later disableEffect adds an
 * effect of 2 to 19 percent to LIST. It then saves the whole list as JSON for ListEffect.init.
 * Update shows the name at curEf while the text is hidden and advances curEf. Names other than the
 * latest are hidden after 0.7 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class LuckyBottleHelper : MonoBehaviour {

	public static LuckyBottleHelper ins;
	public GameObject target;
	public GameObject text;
	public GameObject luckyEffect;
	int curEf;
	ListEffect LIST = new ListEffect();
	string[] EffCode = {"ADDHP","ADDDAMAGE"};
	/// <summary>
	/// EffCode, EffName and EffNameEN match by index; #VALUE becomes the percent.
	/// </summary>
	string[] EffName = {"Tăng #VALUE % HP","Tăng #VALUE % sát thương"};
	string[] EffNameEN = {"Increa #VALUE % HP","Increa #VALUE % damage"};
	void Awake()
	{
		ins = this;
	}
	void Start () {
		Debug.Log (this.name);
		PlayerPrefs.SetString ("LUCKYEFFECT", string.Empty);
		PlayerPrefs.DeleteKey ("LUCKYEFFECT");
	}
	public void addAEffect()
	{

			luckyEffect.SetActive (true);
		TweenPosition tw = luckyEffect.GetComponent<TweenPosition> ();
		tw.ResetToBeginning ();
		tw.Play ();
			Invoke ("disableEffect", 1.1f);
	}
	void disableEffect(){
		luckyEffect.SetActive (false);
		int r = Random.Range (0, EffCode.Length);
		int per = Random.Range (2, 20);
		string name = EffName [r].Replace ("#VALUE",per.ToString());
		string enName = EffNameEN[r].Replace ("#VALUE",per.ToString());
		LuckyEffect le = new LuckyEffect (EffCode [r], name,enName, per);
		LIST.LE.Add (le);
		string data = JsonMapper.ToJson (LIST);
		PlayerPrefs.SetString ("LUCKYEFFECT", data);
	}
	// Update is called once per frame
	void Update () {
		if (!text.activeSelf || curEf == LIST.LE.Count-1) {
			if (curEf < LIST.LE.Count) {
				text.GetComponent<Text> ().text = getText ();

				text.SetActive (true);
				text.GetComponent<TweenScale> ().ResetToBeginning ();
				text.GetComponent<TweenScale> ().Play ();
				if (curEf < LIST.LE.Count-1) {
					Invoke ("disableText", 0.7f);

				}
				curEf++;
			}
		}
	}
	void disableText(){
		text.SetActive (false);
	}
	string getText()
	{
		if (curEf < LIST.LE.Count) {
			return LIST.LE [curEf].getName ();
		}
		return null;
	}
}

/*
 * Sends screen-view hits to Google Analytics through the serialized GoogleAnalyticsV4 reference,
 * once at Start and again on each trigger call.
 */
using UnityEngine;

 
public class AnalyticsManager : MonoBehaviour {
	
	[SerializeField]
	private GoogleAnalyticsV4 googleAnalytics;

	[SerializeField]
	private string nameTrigger;

	void Start () {

		if (nameTrigger == null || nameTrigger.Length <= 0) {

			//Log the triggered screen automatically.
			nameTrigger = Application.loadedLevelName;
		}
		
		googleAnalytics.LogScreen(new AppViewHitBuilder()
			.SetScreenName(nameTrigger));
	}


	/// <summary>
	/// The parameter shadows the field, so the stored start-up name is left unchanged.
	/// </summary>
	public void trigger(string nameTrigger) {
		
		googleAnalytics.LogScreen(new AppViewHitBuilder()
			.SetScreenName(nameTrigger));
	}
}

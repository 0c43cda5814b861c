// Stand-in for Google Analytics V4: LogScreen prints the screen name.
using UnityEngine;

public class AppViewHitBuilder
{
	public string screenName;

	public AppViewHitBuilder SetScreenName(string screenName)
	{
		this.screenName = screenName;
		return this;
	}
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(AppViewHitBuilder builder)
	{
		Debug.Log("Analytics: screen " + builder.screenName);
	}
}

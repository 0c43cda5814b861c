// Stand-in for the Unity Ads service: always ready, and every ad shown is watched to the end; the app is paused while it shows.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static void Initialize(string gameId)
		{
		}

		public static bool IsReady(string placementId)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Unity Ads: " + placementId + " watched to the end");
			Engine.ApplicationPause(true);
			options.resultCallback(ShowResult.Finished);
			Engine.ApplicationPause(false);
		}
	}
}

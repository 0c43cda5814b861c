// Stand-in for the OneSignal push SDK: StartInit's builder only prints that push started.
using UnityEngine;

public static class OneSignal
{
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public class InitBuilder
	{
		private string appId;

		public InitBuilder(string appId)
		{
			this.appId = appId;
		}

		public InitBuilder HandleNotificationOpened(NotificationOpened handler)
		{
			return this;
		}

		public void EndInit()
		{
			Debug.Log("OneSignal: push started for app " + appId);
		}
	}

	public static InitBuilder StartInit(string appId)
	{
		return new InitBuilder(appId);
	}
}

public class OSNotificationOpenedResult
{
}

/*
 * Starts OneSignal push notifications at Start with the inspector-set app key and registers a
 * static handler for opened notifications.
 */
using UnityEngine;


public class OneSignalManager : MonoBehaviour 
{
	[SerializeField]
	private string APP_KEY;

    private static OneSignal.NotificationOpened gt;

	void Start()
	{
		OneSignal.StartInit(APP_KEY).HandleNotificationOpened(HandleNotificationOpened).EndInit();
	}


	static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
	}
}

using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The menu's services: cloud save and restore (DataSyncController with CallApiHelper in the
	/// settings dialog) and the house ads (FenrolorAds), both calling the server stand-in; push,
	/// GameCenter and analytics, which start with the app.
	/// </summary>
	public static partial class Scenes
	{
		static DataSyncController dataSync;

		static partial void ServiceParts(Builder b, bool filled)
		{
			if (filled)
			{
				dataSync.processing.SetActive(false);
				return;
			}
			GameObject sync = b.Add("dataSync", GameObject.Find("settingDialog"), typeof(CallApiHelper), typeof(DataSyncController));
			DataSyncController dsc = dataSync = sync.GetComponent<DataSyncController>();
			Builder.Set(dsc, "domain", server);
			dsc.processing = b.Add("processing", sync, typeof(Image));
			dsc.status = b.Add<Text>("status", dsc.processing);
			dsc.okBtn = b.Add("okBtn", dsc.processing, typeof(Image), typeof(Button));
			HouseAds(b);
			GameObject services = b.Add("Services", typeof(OneSignalManager), typeof(GameCenter), typeof(GoogleAnalyticsV4), typeof(AnalyticsManager));
			Builder.Set(services.GetComponent<OneSignalManager>(), "APP_KEY", "app-key");
		}

		/// <summary>FenrolorAds reading the server stand-in, with its banner panel and icon.</summary>
		static void HouseAds(Builder b)
		{
			FenrolorAds ads = b.Add<FenrolorAds>("AWAds");
			Builder.Set(ads, "domain", server + "ads.php");
			Builder.Set(ads, "packageName", "com.example.sniper");
			Builder.Set(ads, "isShowIcon", true);
			Builder.Set(ads, "isShowBanner", true);
			GameObject banner = b.Add("Parent", ads.gameObject, typeof(Image));
			Builder.Set(ads, "Parent", banner);
			Builder.Set(ads, "banner_Lanspace", b.Add<Image>("banner_Lanspace", banner));
			Builder.Set(ads, "banner_Portrait", b.Add<Image>("banner_Portrait", banner));
			// FenrolorAds shows the icon itself once its image has loaded.
			GameObject icon = b.Add("icon", ads.gameObject, typeof(UI2DSprite));
			Builder.Set(ads, "icon", icon);
			icon.SetActive(false);
		}
	}
}

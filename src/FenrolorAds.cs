/*
 * Loads a cross-promotion icon and banner from a JSON server. Start runs init once per process,
 * guarded by the static initSuccess, and hides the banner parent. init calls domain and, on
 * success, stores banner_percent and calls requestAds, which queries by package and OS.
 * requestAdsHandle builds an AWAdsResult and starts downloads for whichever of icon and banner are
 * enabled. A downloaded icon shows itself at once, while a banner only sets isBannerSuccess and
 * waits for showBanner. Every HTTP call runs in the callAPI coroutine.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using UnityEngine.UI;

public class   FenrolorAds : MonoBehaviour {
	private enum OS
	{
		iOS,
		Android
	}
	[SerializeField] bool isLanspace = false;
	[SerializeField] OS myOs;
	[SerializeField] string domain;
	[SerializeField] string packageName;
	/// <summary>
	/// Static, so once any instance's init succeeds, later Starts skip the server call.
	/// </summary>
	public static bool initSuccess;
	[SerializeField] GameObject Parent;
	[SerializeField] Image banner_Lanspace;
	[SerializeField] Image banner_Portrait;
	[SerializeField] GameObject icon;
	public bool isIconSuccess;
	public bool isBannerSuccess;
	public static  int bannerPercent;
	[SerializeField] bool isShowIcon;
	[SerializeField]bool isShowBanner;
	void Start()
	{
		if(!initSuccess)
		{
			init();
		}
		Parent.SetActive(false);
	}

	public void showBanner()
	{
		if(isBannerSuccess)
		{
			showAds(false,true);
		}
		else
		{
			Debug.Log("fail banner");
		}
	}

	public void init()
	{
		doAPI(domain,initHandle);
	}


	void initHandle(JsonData data)
	{
		// A failed call leaves initSuccess false, so the next Start tries again.
		if(data == null)
		{

		}
		else
		{
			initSuccess = true;
			if(data["data"].Keys.Contains("banner_percent"))
			{
				// int.Parse throws if banner_percent is not an integer string.
				bannerPercent = int.Parse(data["data"]["banner_percent"].ToString());
			}
			requestAds();
		}
	}
	public void requestAds()
	{
		isIconSuccess = false;
		// Both flags are reset, so showBanner reports failure until the new images arrive.
		isBannerSuccess = false;
		// Example: an Android build queries domain?package=<packageName>&os=android, because the
		// enum name is lower-cased.
		string requestUrl = domain+ "?package="+packageName+"&os="+myOs.ToString().ToLower();
		doAPI(requestUrl,requestAdsHandle);
	}
	void requestAdsHandle(JsonData data)
	{
		// A null reply (failed call) or an empty reply starts no downloads.
		if(data ==null || data.Count == 0)
		{
			
		}
		else
		{
			AWAdsResult result = new AWAdsResult();
			result.IconUrl = data["data"]["icon"].ToString();
			result.LandSpaceUrl = data["data"]["banner_320x240"].ToString();
			result.PortraitUrl = data["data"]["banner_240x320"].ToString();
			if(myOs == OS.Android)
			{
				result.ChPlayLink = data["data"]["link_chplay"].ToString();
			}
			else if(myOs == OS.iOS)
			{
				result.AppStoreLink =data["data"]["link_appstore"].ToString();
			}
			getAdsImage(result,isShowIcon,isShowBanner);
		}
	}
	private void getAdsImage(AWAdsResult result,bool showIcon,bool showBanner)
	{
		if(showIcon)
		{
			StartCoroutine(getIcon(result.IconUrl));
		}
		if(showBanner)
		{
			// isLanspace selects the 320x240 image; otherwise the 240x320 one is used.
			if(isLanspace)
			{
				StartCoroutine(getBanner(result.LandSpaceUrl));
			}
			else
			{
				StartCoroutine(getBanner(result.PortraitUrl));
			}
		}
	}
	public void showAds(bool showIcon,bool showBanner)
	{
		if(showIcon)
		{
			if(isIconSuccess)
			{
				icon.SetActive(true);
			}
		}
		if(showBanner)
		{
			if(isBannerSuccess)
			{
				Parent.SetActive(true);
			}

		}
	}
	void doAPI(string url,Action<JsonData> callBack)
	{
		StartCoroutine(callAPI(url,callBack));
	}


	public void closeBanner()
	{
		Parent.SetActive(false);
	}
	IEnumerator getBanner(string url)
	{
		// An empty URL skips the download and leaves isBannerSuccess false.
		if(!url.Equals(string.Empty))
		{
			WWW www = new WWW(url);

			yield return www;

			if(www.error == null)
			{
				Texture2D texture = www.texture;
				Rect rec = new Rect(0,0,texture.width,texture.height);

				// The sprite goes to the banner image of the mode whose picture was downloaded.
				if(isLanspace)
				{
					banner_Lanspace.GetComponentInChildren<Image>().sprite = Sprite.Create(texture,rec,new Vector2(0.5f,0.5f),100);
				}
				else
				{
					banner_Portrait.GetComponentInChildren<Image>().sprite = Sprite.Create(texture,rec,new Vector2(0.5f,0.5f),100);
				}
				isBannerSuccess = true;
			}
		}
	}
	IEnumerator getIcon(string url)
	{
		if(!url.Equals(string.Empty))
		{
			WWW www = new WWW(url);

			yield return www;

			if(www.error == null)
			{
				Texture2D texture = www.texture;
				Rect rec = new Rect(0,0,texture.width,texture.height);

				// The true argument includes inactive children, so the sprite is set even while
				// icon is hidden.
				icon.GetComponentInChildren<UI2DSprite>(true).sprite2D = Sprite.Create(texture,rec,new Vector2(0.5f,0.5f),100);
				isIconSuccess = true;
				showAds(true,false);
				icon.SetActive(true);
			}
		}
	}

	IEnumerator callAPI(string url,Action<JsonData> callBack)
	{
		WWW www = new WWW(url);

		yield return www;

		if(www.error == null)
		{
			string respond = www.text;

			// If the text is not valid JSON, ToObject throws and the callback is never called.
			JsonData jsonData = JsonMapper.ToObject(respond);

			callBack(jsonData);
		}
		else
		{
			callBack(null);
		}
	}


}

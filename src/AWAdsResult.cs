/// <summary>
/// Holds one ad-server reply: an error code and message, icon and landscape/portrait banner image
/// URLs, and store links. FenrolorAds fills the URLs from the response JSON and sets only the store
/// link that matches its configured OS.
/// </summary>
public class AWAdsResult {
	
	private int errorCode;
	
	private string msg;
	
	private string iconUrl;
	
	private string landSpaceUrl;
	
	private string portraitUrl;
	
	private string chPlayLink;
	
	private string appStoreLink;
	
	public int ErrorCode
	{
		get
		{
			return errorCode;
		}
		set
		{
			errorCode = value;
		}
	}

	public string Msg {
		get {
			return msg;
		}
		set {
			msg = value;
		}
	}

	public string IconUrl {
		get {
			return iconUrl;
		}
		set {
			iconUrl = value;
		}
	}

	public string LandSpaceUrl {
		get {
			return landSpaceUrl;
		}
		set {
			landSpaceUrl = value;
		}
	}

	public string PortraitUrl {
		get {
			return portraitUrl;
		}
		set {
			portraitUrl = value;
		}
	}

	public string ChPlayLink {
		get {
			return chPlayLink;
		}
		set {
			chPlayLink = value;
		}
	}

	public string AppStoreLink {
		get {
			return appStoreLink;
		}
		set {
			appStoreLink = value;
		}
	}
}

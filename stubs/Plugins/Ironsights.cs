// Stand-in for the first-person kit's Ironsights: the zoom mode and reload flag that FPSPlayer reads.
using UnityEngine;

public class Ironsights : MonoBehaviour
{
	/// <summary>
	/// How FPSPlayer treats the zoom button: both (a tap toggles, a long hold zooms while held),
	/// hold, or toggle.
	/// </summary>
	public enum zoomType
	{
		both,
		hold,
		toggle
	}

	public zoomType zoomMode = zoomType.both;
	public bool reloading;
}

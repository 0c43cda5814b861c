/*
 * One global switch that GUINewMenu.Start checks to swap in localised labels.
 */
using UnityEngine;

public sealed class GameConfig
{
	public static bool VN_VERSION;
}

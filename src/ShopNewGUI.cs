using UnityEngine;

/// <summary>
/// The NGUI shop of GUINewMenu. GUINewMenu stores here the map (from 1) the player chose.
/// </summary>
public class ShopNewGUI : MonoBehaviour
{
	public int MisScene;
}

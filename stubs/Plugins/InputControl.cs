// Stand-in for the first-person kit's InputControl: the player's buttons, read from UnityEngine.Input keys (Space fires, Z zooms, E uses, R restarts, Q switches weapons).
using UnityEngine;

public class InputControl : MonoBehaviour
{
	/// <summary>
	/// Read when asked, so every script sees the keys of the current frame whatever its update
	/// order.
	/// </summary>
	public bool fireHold
	{
		get { return Input.GetKey(KeyCode.Space); }
	}

	public bool zoomHold
	{
		get { return Input.GetKey(KeyCode.Z); }
	}

	public bool useHold
	{
		get { return Input.GetKey(KeyCode.E); }
	}

	public bool restartHold
	{
		get { return Input.GetKey(KeyCode.R); }
	}

	public bool selectNextPress
	{
		get { return Input.GetKeyDown(KeyCode.Q); }
	}
}

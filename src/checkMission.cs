using UnityEngine;

/// <summary>
/// Put on each mission button of the old menu: the level (from 1) that GUIMenu.Mission starts.
/// </summary>
public class checkMission : MonoBehaviour
{
	public int LevelChoose;
}

/*
 * Stores achievement and leaderboard identifier strings and a static flag that the first Awake of
 * any instance sets to true.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
	private string TEST_ACHIEVEMENT_1_ID = "fenrolor.achievement.dk3.m99";

	private string TEST_ACHIEVEMENT_2_ID = "fenrolor.achievement.dk3.ak47";

	private string TEST_ACHIEVEMENT_3_ID = "fenrolor.achievement.dk3.tar21";

	private string TEST_ACHIEVEMENT_4_ID = "fenrolor.achievement.dk3.xm8";

	private string TEST_ACHIEVEMENT_5_ID = "fenrolor.achievement.dk3.g36k";

	private string TEST_ACHIEVEMENT_6_ID = "fenrolor.achievement.dk3.aug";

	private string TEST_ACHIEVEMENT_7_ID = "fenrolor.achievement.dk3.ump45";

	private string TEST_ACHIEVEMENT_8_ID = "fenrolor.achievement.dk3.scar";

	private string TEST_LEADERBOARD_2 = "combined.board.1";

	/// <summary>
	/// Static, so one flag is shared by every instance and kept across scene loads; only the first
	/// Awake changes it.
	/// </summary>
	private static bool IsInitialized;

	private void Awake()
	{
		if (!IsInitialized)
		{
			IsInitialized = true;
		}
	}
}

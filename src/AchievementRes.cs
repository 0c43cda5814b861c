/*
 * Checks a level's achievements against match statistics held by the Task singleton and reports
 * each one met to a subclass through handleAchiResult. handleAchivements walks every entry of
 * levelAchi. handleAchievement finds the entry's code in listAchivement and uses the matched
 * position to pick the test. The isPause flag skips the weapon, time and health-left tests, so
 * during a pause only the kill, streak, headshot and healing counts are judged.
 */
using UnityEngine;

public abstract class AchievementRes : MonoBehaviour {

	protected abstract void handleAchiResult (int achivementIndex);

	protected string[]	listAchivement = new string[] {
		"KILLALL",
		"KILLSTREAK",
		"HEADSHOT",
		"GASTANK",
		"MACHINEGUN",
		"SNIPERGUN",
		"MINUTE",
		"HP",
		"USEHP"
	};

	protected void handleAchivements(LevelOfMap thisLevel, bool isPause) {
		for (int i = 0; i < thisLevel.levelAchi.Length; i++) {
			handleAchievement(thisLevel, i, isPause);
		}
	}

	/// <summary>
	/// Returns true only when the first matching code's test passes; a code not in the list gives
	/// false.
	/// </summary>
	bool handleAchievement (LevelOfMap thisLevel, int achiIndex, bool isPause) {
		for (int j = 0; j < listAchivement.Length; j++) {
			if (thisLevel.levelAchi [achiIndex].code.Equals (listAchivement [j])) {
				switch (j) {
				case 0:
					if (Task.getInstance().IS_KILL_ALL) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 1:
					if (Task.getInstance().NUMBER_STREAK >= thisLevel.levelAchi[achiIndex].mustDone) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 2:
					if ((Task.getInstance()).NUMBER_HEADSHOT >= thisLevel.levelAchi[achiIndex].mustDone) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 4:
					if (!isPause && Task.getInstance().ONLY_MACHINE_GUN) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 5:
					if (!isPause && Task.getInstance().ONLY_SNIPER_GUN) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 6:
					// mustDone is multiplied by 60, so a mustDone of 3 passes while MATCH_TIME is
					// at most 180.
					if (!isPause && Task.getInstance().MATCH_TIME <= thisLevel.levelAchi[achiIndex].mustDone * 60) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				case 7:
					if (!isPause && Task.getInstance().LEFT_HP >= thisLevel.levelAchi[achiIndex].mustDone) {
						handleAchiResult(achiIndex);
							return true;
					}
					break;
				case 8:
					if (Task.getInstance().NUMBER_PLUS_HP >= thisLevel.levelAchi[achiIndex].mustDone) {
						handleAchiResult(achiIndex);
						return true;
					}
					break;
				}
				break;
			}
		}
		return false;
	}
}

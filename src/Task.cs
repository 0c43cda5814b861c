/*
 * Holds the per-match goal counters and flags in one shared instance, created on first use.
 * resetTasks restores every field to the starting values declared below, and resetTask clears one
 * goal by index.
 */
using UnityEngine;
using LitJson;

public sealed class Task
{
	static Task task;
	public int NUMBER_HEADSHOT=0;
	public int NUMBER_STREAK=0;
	public int MATCH_TIME=0;
	public float LEFT_HP=0;
	public bool IS_KILL_ALL=false;
	public bool PLUS_HP=false;
	public int NUMBER_PLUS_HP=0;
	public bool ONLY_MACHINE_GUN=true;
	public bool ONLY_SNIPER_GUN=true;
	public static Task getInstance ()
	{
		if (task == null) {
			task = new Task ();
		}
		return task;
	}

	public void resetTasks ()
	{
		NUMBER_HEADSHOT=0;
		NUMBER_STREAK=0;
		MATCH_TIME=0;
		LEFT_HP=0;
		IS_KILL_ALL=false;
		ONLY_MACHINE_GUN=true;
		ONLY_SNIPER_GUN=true;
		PLUS_HP=false;
		NUMBER_PLUS_HP=0;
	}

	public void resetTask(int index){
		// Indexes 0 to 7 map to the goals in field order, with 7 clearing both PLUS_HP and
		// NUMBER_PLUS_HP; any other index changes nothing.
		switch (index) {
		case 0:
			NUMBER_HEADSHOT=0;
			break;
		case 1:
			NUMBER_STREAK=0;
			break;
		case 2:
			MATCH_TIME=0;
			break;
		case 3:
			LEFT_HP=0;
			break;
		case 4:
			IS_KILL_ALL=false;
			break;
		case 5:
			ONLY_MACHINE_GUN=true;
			break;
		case 6:
			ONLY_SNIPER_GUN=true;
			break;
		case 7:
			PLUS_HP=false;
			NUMBER_PLUS_HP=0;
			break;
		}
	}

}

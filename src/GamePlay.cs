/*
 * Runs a level as a series of legs. When every enemy is down, the player walker is sent through a
 * number of TargetPosition waypoints, and when it stops at the last one, that leg's wave spawns.
 * Each of the four enemy slots has two GameObject variants: OnEnable turns one off at random, and
 * every spawn picks a variant again and gives it a new AI set up from ENEMY. numberTargetPosition
 * is the state that Update, NextMove and the spawn methods share. After the last leg, GUIInGame
 * shows the win screen.
 */
using System;
using UnityEngine;

public class GamePlay : MonoBehaviour
{
	[Serializable]
	public class NewEnemy
	{
		public GameObject obj;
		public int waveToEnter;
		public Transform enterPos;
	}

	[Serializable]
	public class Wave
	{
		public int Enemy1;

		public int Enemy2;

		public int Enemy3;

		public int Enemy4;
	}

	/// <summary>
	/// Spawn data chosen by the wave values: start position, path points, bomb count and the first
	/// waypoint given to the new AI.
	/// </summary>
	[Serializable]
	public class EnemyAI
	{
		public Transform PosEnemy;

		public Transform[] ListPosMoveEnemy;

		public int NumberBOMB = 11;

		public AutoWayPoint WayPoint;

		/// <summary>
		/// Copied to CharacterDamage.hoisinh on a first spawn; when true, Update respawns that
		/// enemy once after it becomes inactive.
		/// </summary>
		public bool hoisinh;
	}

	/// <summary>
	/// Extra enemies that are placed when the leg whose number equals waveToEnter ends; the clear
	/// check waits for them too.
	/// </summary>
	public NewEnemy[] newEnemyToAdds;

	/// <summary>
	/// Set in Start, so other components can reach this instance through it only after Start has
	/// run.
	/// </summary>
	public static GamePlay Game;

	public Transform[] TargetPosition;

	/// <summary>
	/// Index of the next TargetPosition to send; nextTarget - 1 is the waypoint sent last.
	/// </summary>
	private int nextTarget;

	/// <summary>
	/// Leg state: -1 waits for every enemy to be cleared, above 1 counts waypoints still to send, 1
	/// means the last waypoint was sent and the wave spawns when the walker stops, and 0 means the
	/// level is won.
	/// </summary>
	private int numberTargetPosition;

	public FPSRigidBodyWalker ControlWalkerPlayer;

	public Transform PlayerStart;

	public GameObject Enemy1;

	public GameObject EnemyX1;

	public GameObject Enemy2;

	public GameObject EnemyX2;

	public GameObject Enemy3;

	public GameObject EnemyX3;

	public GameObject Enemy4;

	public GameObject EnemyX4;

	public Transform TargetPlayer;

	/// <summary>
	/// Move[k] is the waypoint count for leg k, read through MoveNumber before NextMove increments
	/// it.
	/// </summary>
	public int[] Move;

	/// <summary>
	/// Number of legs started. WaveLevel[MoveNumber - 1] is the current leg's wave, so that entry
	/// is valid only after the first NextMove.
	/// </summary>
	public int MoveNumber;

	/// <summary>
	/// Each entry holds one ENEMY index per slot; -1 leaves that slot out of the first spawn.
	/// </summary>
	public Wave[] WaveLevel;

	/// <summary>
	/// When set, Update sends the walker back to PlayerStart, or to the waypoint sent last, if it
	/// is not already there, then clears the flag.
	/// </summary>
	public bool checkForce;

	public EnemyAI[] ENEMY;

	/// <summary>
	/// Written to CharacterDamage.hitPoints on every spawn, respawns included.
	/// </summary>
	public int HitPoint = 100;

	public static int NUMBER_ENEMY;

	public int Number_Enemy;

	public bool leaderisAlive;

	public void OnEnable()
	{
		// Copied to the static field here, because OnEnable runs before Start.
		NUMBER_ENEMY = Number_Enemy;
		// Random.Range(0, 2) on ints returns 0 or 1, so each slot keeps either variant with even
		// odds. If the variant turned off has an AI, that AI is destroyed and its revive flag
		// cleared, so Update does not respawn it.
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			EnemyX1.SetActive(false);
			if (EnemyX1.GetComponent<AI>())
			{
				EnemyX1.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(EnemyX1.GetComponent<AI>());
			}
		}
		else
		{
			Enemy1.SetActive(false);
			if (Enemy1.GetComponent<AI>())
			{
				Enemy1.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(Enemy1.GetComponent<AI>());
			}
		}
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			EnemyX2.SetActive(false);
			if (EnemyX2.GetComponent<AI>())
			{
				EnemyX2.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(EnemyX2.GetComponent<AI>());
			}
		}
		else
		{
			Enemy2.SetActive(false);
			if (Enemy2.GetComponent<AI>())
			{
				Enemy2.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(Enemy2.GetComponent<AI>());
			}
		}
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			EnemyX3.SetActive(false);
			if (EnemyX3.GetComponent<AI>())
			{
				EnemyX3.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(EnemyX3.GetComponent<AI>());
			}
		}
		else
		{
			Enemy3.SetActive(false);
			if (Enemy3.GetComponent<AI>())
			{
				Enemy3.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(Enemy3.GetComponent<AI>());
			}
		}
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			EnemyX4.SetActive(false);
			if (EnemyX4.GetComponent<AI>())
			{
				EnemyX4.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(EnemyX4.GetComponent<AI>());
			}
		}
		else
		{
			Enemy4.SetActive(false);
			if (Enemy4.GetComponent<AI>())
			{
				Enemy4.GetComponent<CharacterDamage>().hoisinh = false;
				UnityEngine.Object.Destroy(Enemy4.GetComponent<AI>());
			}
		}
	}

	private void Start()
	{
		numberTargetPosition = -1;
		// Starting at -1 lets the first frame with all enemies down begin leg one.
		Game = this;
	}

	private void Update()
	{
		// Revive pass: an inactive variant whose hoisinh is still true is respawned once, because
		// the respawn passes firstSpawn false and hoisinh stays cleared. The respawn may pick the
		// slot's other variant.
		if (!Enemy1.activeInHierarchy && Enemy1.GetComponent<CharacterDamage>().hoisinh)
		{
			Enemy1.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy1(WaveLevel[MoveNumber - 1].Enemy1, false);
		}
		if (!Enemy2.activeInHierarchy && Enemy2.GetComponent<CharacterDamage>().hoisinh)
		{
			Enemy2.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy2(WaveLevel[MoveNumber - 1].Enemy2, false);
		}
		if (!EnemyX1.activeInHierarchy && EnemyX1.GetComponent<CharacterDamage>().hoisinh)
		{
			EnemyX1.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy1(WaveLevel[MoveNumber - 1].Enemy1, false);
		}
		if (!EnemyX2.activeInHierarchy && EnemyX2.GetComponent<CharacterDamage>().hoisinh)
		{
			EnemyX2.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy2(WaveLevel[MoveNumber - 1].Enemy2, false);
		}
		if (!Enemy3.activeInHierarchy && Enemy3.GetComponent<CharacterDamage>().hoisinh)
		{
			Enemy3.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy3(WaveLevel[MoveNumber - 1].Enemy3, false);
		}
		if (!Enemy4.activeInHierarchy && Enemy4.GetComponent<CharacterDamage>().hoisinh)
		{
			Enemy4.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy4(WaveLevel[MoveNumber - 1].Enemy4, false);
		}
		if (!EnemyX3.activeInHierarchy && EnemyX3.GetComponent<CharacterDamage>().hoisinh)
		{
			EnemyX3.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy3(WaveLevel[MoveNumber - 1].Enemy3, false);
		}
		if (!EnemyX4.activeInHierarchy && EnemyX4.GetComponent<CharacterDamage>().hoisinh)
		{
			EnemyX4.GetComponent<CharacterDamage>().hoisinh = false;
			SpawnEnemy4(WaveLevel[MoveNumber - 1].Enemy4, false);
		}
		if (checkForce)
		{
			if (MoveNumber == 0)
			{
				if (ControlWalkerPlayer.myTransform.position != PlayerStart.position)
				{
					ControlWalkerPlayer.IsMoving = true;
					ControlWalkerPlayer._targetTransform = PlayerStart;
					checkForce = false;
				}
			}
			else if (ControlWalkerPlayer.myTransform.position != TargetPosition[nextTarget - 1].position)
			{
				ControlWalkerPlayer.IsMoving = true;
				ControlWalkerPlayer._targetTransform = TargetPosition[nextTarget - 1];
				checkForce = false;
			}
		}
		// All eight variants and every extra enemy must be inactive, and the leg must be waiting
		// at -1. NextMove then changes that value, so this starts one leg per cleared wave.
		if (!Enemy1.activeInHierarchy && !Enemy2.activeInHierarchy && !Enemy3.activeInHierarchy && !Enemy4.activeInHierarchy && !EnemyX1.activeInHierarchy && !EnemyX2.activeInHierarchy && !EnemyX3.activeInHierarchy && !EnemyX4.activeInHierarchy && numberTargetPosition == -1 && isClearedAllNewEnemy())
		{
			if (nextTarget < TargetPosition.Length)
			{
				NextMove(Move[MoveNumber]);
			}
			else
			{
				// 0 matches neither this check nor the movement branches, so the win screen is
				// requested only once.
				numberTargetPosition = 0;
				GUIInGame.GUIGame.ShowWIN();
			}
		}
		// Example with Move[0] = 3: NextMove sends TargetPosition[0] and sets 3. At the next stops
		// this branch sends [1] (count 2) and then [2] (count 1). The stop after that falls to the
		// branch below, which spawns WaveLevel[0].
		if (numberTargetPosition > 1 && !ControlWalkerPlayer.IsMoving)
		{
			numberTargetPosition--;
			ControlWalkerPlayer.IsMoving = true;
			ControlWalkerPlayer._targetTransform = TargetPosition[nextTarget];
			nextTarget++;
		}
		else if (numberTargetPosition == 1 && !ControlWalkerPlayer.IsMoving)
		{
			// A wave needs at least one spawn, from a slot or an extra enemy, to set the state
			// back to -1; with none, this branch runs again on each frame.
			if (WaveLevel[MoveNumber - 1].Enemy1 > -1)
			{
				SpawnEnemy1(WaveLevel[MoveNumber - 1].Enemy1, true);
			}
			if (WaveLevel[MoveNumber - 1].Enemy2 > -1)
			{
				SpawnEnemy2(WaveLevel[MoveNumber - 1].Enemy2, true);
			}
			if (WaveLevel[MoveNumber - 1].Enemy3 > -1)
			{
				SpawnEnemy3(WaveLevel[MoveNumber - 1].Enemy3, true);
			}
			if (WaveLevel[MoveNumber - 1].Enemy4 > -1)
			{
				SpawnEnemy4(WaveLevel[MoveNumber - 1].Enemy4, true);
			}
			// MoveNumber is already the 1-based leg number here, so waveToEnter 1 means the end of
			// the first leg.
			for (int i = 0; i < newEnemyToAdds.Length; i++)
			{
				if (newEnemyToAdds[i].waveToEnter == MoveNumber)
				{
					SpawnNewEnemy(newEnemyToAdds[i]);
				}
			}
		}
	}

	public void SpawnNewEnemy(NewEnemy obj)
	{
		// The extra enemy is turned on and then moved to enterPos. Resetting to -1 makes the clear
		// check wait for it as well.
		obj.obj.SetActive(true);
		obj.obj.transform.position = obj.enterPos.position;
		numberTargetPosition = -1;
	}

	/// <summary>
	/// e1 indexes ENEMY for the spawn point, path and bomb count. Either variant may be picked,
	/// whatever OnEnable chose. Position, AI and hit points are set before SetActive(true), so the
	/// enemy wakes fully set up. Only a first spawn (firstSpawn true) copies hoisinh.
	/// </summary>
	public void SpawnEnemy1(int e1, bool firstSpawn)
	{
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			Enemy1.transform.position = ENEMY[e1].PosEnemy.position;
			AI aI = Enemy1.AddComponent<AI>();
			aI.firstWayPoint = ENEMY[e1].WayPoint;
			aI.firstWayPos = ENEMY[e1].WayPoint.transform.position;
			Enemy1.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			// NumberEnemy records the slot: 1 here, and 2 to 4 in the other spawn methods.
			Enemy1.GetComponent<CharacterDamage>().NumberEnemy = 1;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e1].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e1].NumberBOMB;
			if (firstSpawn)
			{
				Enemy1.GetComponent<CharacterDamage>().hoisinh = ENEMY[e1].hoisinh;
			}
			Enemy1.SetActive(true);
		}
		else
		{
			EnemyX1.transform.position = ENEMY[e1].PosEnemy.position;
			AI aI = EnemyX1.AddComponent<AI>();
			aI.firstWayPoint = ENEMY[e1].WayPoint;
			aI.firstWayPos = ENEMY[e1].WayPoint.transform.position;
			EnemyX1.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			EnemyX1.GetComponent<CharacterDamage>().NumberEnemy = 1;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e1].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e1].NumberBOMB;
			if (firstSpawn)
			{
				EnemyX1.GetComponent<CharacterDamage>().hoisinh = ENEMY[e1].hoisinh;
			}
			EnemyX1.SetActive(true);
		}
		// Ends the leg: -1 makes Update's clear check wait for this enemy.
		numberTargetPosition = -1;
	}

	/// <summary>
	/// Same steps as SpawnEnemy1 for slot 2, with NumberEnemy 2; e2 must be a valid ENEMY index.
	/// </summary>
	public void SpawnEnemy2(int e2, bool firstSpawn)
	{
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			Enemy2.transform.position = ENEMY[e2].PosEnemy.position;
			AI aI = Enemy2.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e2].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e2].WayPoint;
			Enemy2.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			Enemy2.GetComponent<CharacterDamage>().NumberEnemy = 2;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e2].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e2].NumberBOMB;
			if (firstSpawn)
			{
				Enemy2.GetComponent<CharacterDamage>().hoisinh = ENEMY[e2].hoisinh;
			}
			Enemy2.SetActive(true);
		}
		else
		{
			EnemyX2.transform.position = ENEMY[e2].PosEnemy.position;
			AI aI = EnemyX2.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e2].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e2].WayPoint;
			EnemyX2.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			EnemyX2.GetComponent<CharacterDamage>().NumberEnemy = 2;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e2].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e2].NumberBOMB;
			if (firstSpawn)
			{
				EnemyX2.GetComponent<CharacterDamage>().hoisinh = ENEMY[e2].hoisinh;
			}
			EnemyX2.SetActive(true);
		}
		numberTargetPosition = -1;
	}

	/// <summary>
	/// Same steps as SpawnEnemy1 for slot 3, with NumberEnemy 3; e3 must be a valid ENEMY index.
	/// </summary>
	public void SpawnEnemy3(int e3, bool firstSpawn)
	{
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			Enemy3.transform.position = ENEMY[e3].PosEnemy.position;
			AI aI = Enemy3.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e3].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e3].WayPoint;
			Enemy3.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			Enemy3.GetComponent<CharacterDamage>().NumberEnemy = 3;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e3].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e3].NumberBOMB;
			if (firstSpawn)
			{
				Enemy3.GetComponent<CharacterDamage>().hoisinh = ENEMY[e3].hoisinh;
			}
			Enemy3.SetActive(true);
		}
		else
		{
			EnemyX3.transform.position = ENEMY[e3].PosEnemy.position;
			AI aI = EnemyX3.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e3].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e3].WayPoint;
			EnemyX3.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			EnemyX3.GetComponent<CharacterDamage>().NumberEnemy = 3;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e3].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e3].NumberBOMB;
			if (firstSpawn)
			{
				EnemyX3.GetComponent<CharacterDamage>().hoisinh = ENEMY[e3].hoisinh;
			}
			EnemyX3.SetActive(true);
		}
		numberTargetPosition = -1;
	}

	/// <summary>
	/// Same steps as SpawnEnemy1 for slot 4, with NumberEnemy 4; e4 must be a valid ENEMY index.
	/// </summary>
	public void SpawnEnemy4(int e4, bool firstSpawn)
	{
		if (UnityEngine.Random.Range(0, 2) < 1f)
		{
			Enemy4.transform.position = ENEMY[e4].PosEnemy.position;
			AI aI = Enemy4.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e4].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e4].WayPoint;
			Enemy4.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			Enemy4.GetComponent<CharacterDamage>().NumberEnemy = 4;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e4].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e4].NumberBOMB;
			if (firstSpawn)
			{
				Enemy4.GetComponent<CharacterDamage>().hoisinh = ENEMY[e4].hoisinh;
			}
			Enemy4.SetActive(true);
		}
		else
		{
			EnemyX4.transform.position = ENEMY[e4].PosEnemy.position;
			AI aI = EnemyX4.AddComponent<AI>();
			aI.firstWayPos = ENEMY[e4].WayPoint.transform.position;
			aI.firstWayPoint = ENEMY[e4].WayPoint;
			EnemyX4.GetComponent<CharacterDamage>().hitPoints = HitPoint;
			EnemyX4.GetComponent<CharacterDamage>().NumberEnemy = 4;
			aI.targetPosition = TargetPlayer;
			aI.ListPositionMove = ENEMY[e4].ListPosMoveEnemy;
			aI.NumberBoom = ENEMY[e4].NumberBOMB;
			if (firstSpawn)
			{
				EnemyX4.GetComponent<CharacterDamage>().hoisinh = ENEMY[e4].hoisinh;
			}
			EnemyX4.SetActive(true);
		}
		numberTargetPosition = -1;
	}

	/// <summary>
	/// waypointCount is the number of waypoints in the leg. This needs nextTarget &lt; TargetPosition.Length,
	/// and Move and WaveLevel need an entry per leg.
	/// </summary>
	public void NextMove(int waypointCount)
	{
		numberTargetPosition = waypointCount;
		ControlWalkerPlayer.IsMoving = true;
		ControlWalkerPlayer._targetTransform = TargetPosition[nextTarget];
		nextTarget++;
		// Incremented last. The caller has already read Move[MoveNumber] for this leg, and
		// WaveLevel[MoveNumber - 1] now points at this leg's wave.
		MoveNumber++;
	}

	/// <summary>
	/// activeSelf reads each object's own flag, so an extra enemy under an inactive parent still
	/// counts as present. An empty array counts as cleared.
	/// </summary>
	private bool isClearedAllNewEnemy()
	{
		foreach (NewEnemy newEnemy in newEnemyToAdds)
		{
			if (newEnemy.obj.activeSelf)
			{
				return false;
			}
		}
		return true;
	}
}

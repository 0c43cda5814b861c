// Stand-in for the first-person kit's CharacterDamage: an enemy's hit points, with the project's respawn flag, slot number and leader buff; it prints comings in, hits and kills.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
	public float hitPoints = 100.0f;
	/// <summary>
	/// The full hit points the property controllers gave this enemy.
	/// </summary>
	public float hitPointStart = 100.0f;
	/// <summary>
	/// Set for an enemy that comes back once: GamePlay spawns it again for the current wave when it
	/// is found deactivated, and clears the flag.
	/// </summary>
	public bool hoisinh;
	/// <summary>
	/// The GamePlay slot (1 to 4) this enemy was spawned in.
	/// </summary>
	public int NumberEnemy;
	public bool isDie;
	/// <summary>
	/// Set by AI_Leader once it has attached its buff effect to this enemy.
	/// </summary>
	public bool isBuffLeader;

	void OnEnable()
	{
		isDie = false;
		Debug.Log(name + " comes in");
	}

	/// <summary>
	/// The leader adds its bonus on enable and takes the same amount off again, so a negative
	/// value is a removal.
	/// </summary>
	public void buffHp(float amount)
	{
		hitPoints += amount;
		hitPointStart += amount;
	}

	/// <summary>
	/// A hit that leaves hit points above 0 makes a machine gunner or sniper react; one that takes
	/// them to 0 or below kills the enemy.
	/// </summary>
	public void ApplyDamage(float damage)
	{
		hitPoints -= damage;
		Debug.Log(name + " hit: " + damage + " damage, " + Mathf.Max(hitPoints, 0f) + " HP left");
		if (hitPoints <= 0.0f)
		{
			Die();
			return;
		}
		MachineManAI machine = GetComponent<MachineManAI>();
		if (machine != null)
		{
			machine.onDamaged();
		}
		SniperAI sniper = GetComponent<SniperAI>();
		if (sniper != null)
		{
			sniper.resetAimWhenPain();
		}
	}

	/// <summary>
	/// The walking AI is removed because GamePlay adds a fresh one at each spawn. A dying leader
	/// takes its buff back off the others. Deactivating is what GamePlay counts as a kill.
	/// </summary>
	private void Die()
	{
		isDie = true;
		Debug.Log(name + " is down");
		AI ai = GetComponent<AI>();
		if (ai != null)
		{
			Destroy(ai);
		}
		AI_Leader leader = GetComponent<AI_Leader>();
		if (leader != null)
		{
			leader.disable();
			GamePlay.Game.leaderisAlive = false;
		}
		gameObject.SetActive(false);
	}
}

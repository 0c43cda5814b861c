// Stand-in for the first-person kit's NPCAttack: an enemy's shot at the player, with the damage the property controllers and the leader set.
using UnityEngine;

public class NPCAttack : MonoBehaviour
{
	public float damage = 10.0f;

	/// <summary>
	/// The leader adds its bonus on enable and takes the same amount off again, so a negative
	/// value is a removal.
	/// </summary>
	public void buffDamage(float amount)
	{
		damage += amount;
	}

	/// <summary>
	/// One shot always hits: the player tagged "Player" takes the full damage.
	/// </summary>
	public void Fire()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(damage);
	}
}

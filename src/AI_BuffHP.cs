using UnityEngine;

/// <summary>
/// The nurse's healing: every buffTime seconds while the nurse lives, each living "Flesh"-tagged
/// enemy gets hpToBuff hit points back, up to its starting hit points. NursePropertyController sets
/// hpToBuff.
/// </summary>
public class AI_BuffHP : MonoBehaviour
{
	public float hpToBuff = 0;

	// Chosen value: seconds between two heals.
	public float buffTime = 5f;

	void OnEnable()
	{
		InvokeRepeating("buff", buffTime, buffTime);
	}

	void OnDisable()
	{
		CancelInvoke("buff");
	}

	void buff()
	{
		GameObject[] LIST_ENEMY = GameObject.FindGameObjectsWithTag("Flesh");
		for (int i = 0; i < LIST_ENEMY.Length; i++)
		{
			CharacterDamage cd = LIST_ENEMY[i].GetComponent<CharacterDamage>();
			cd.hitPoints = Mathf.Min(cd.hitPoints + hpToBuff, cd.hitPointStart);
		}
	}
}

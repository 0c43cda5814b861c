/*
 * When this leader is enabled, it strengthens every living object tagged "Flesh". It adds hpBuff
 * to each target's CharacterDamage and damageBuff to any NPCAttack, MachineManAI or SniperAI on
 * it, and parents one buffEffect copy named "effectHP" to each target. disable() searches the tag
 * again, applies the negated amounts and destroys that child by name, so the "effectHP" name links
 * attaching and removing. Shortly after enabling, it also sets Game.leaderisAlive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static GamePlay;

public class AI_Leader : MonoBehaviour {

    GameObject[] LIST_ENEMY;

    [SerializeField]
    GameObject buffEffect;

    public float hpBuff = 0;

    public float damageBuff = 0;

    void OnEnable()
    {
        // The coroutine starts on every enable, so re-enabling the leader adds hpBuff and
        // damageBuff again to the same targets.
        StartCoroutine(actionBuff());
        // The method is invoked by its name as a string, so renaming checkGame silently stops this
        // 0.05 s delayed flag.
        Invoke("checkGame", 0.05f);
    }

    void checkGame()
    {
        Game.leaderisAlive = true;
    }


    IEnumerator actionBuff()
    {
        // Yields once so the tag search runs after OnEnable has returned rather than inside it.
        yield return new WaitForSeconds(0);

        LIST_ENEMY = GameObject.FindGameObjectsWithTag("Flesh");

        if (LIST_ENEMY.Length > 0)
        {
            for (int i = 0; i < LIST_ENEMY.Length; i++)
            {
                CharacterDamage cd = LIST_ENEMY[i].GetComponent<CharacterDamage>();
                // Objects without CharacterDamage, or already marked dead, get neither stat buffs
                // nor the effect.
                if (cd != null && !cd.isDie)
                {
	                if(cd != null)
	                {
	                    cd.buffHp(hpBuff);
	                }

	                NPCAttack npc = LIST_ENEMY[i].GetComponent<NPCAttack>();
	                if (npc != null)
	                {
	                    npc.buffDamage(damageBuff);
	                }

	                MachineManAI machine = LIST_ENEMY[i].GetComponent<MachineManAI>();
	                if (machine != null)
	                {
	                    machine.buffDamage(damageBuff);
	                }

	                SniperAI sniper = LIST_ENEMY[i].GetComponent<SniperAI>();
	                if (sniper != null)
	                {
	                    sniper.buffDamage(damageBuff);
	                }

	                // isBuffLeader guards only the visual effect: stats are buffed on every pass,
	                // but this loop gives each target at most one "effectHP" child.
	                if (!cd.isBuffLeader)
	                {
	                    GameObject tmp = (GameObject)Instantiate(buffEffect, LIST_ENEMY[i].transform.position, Quaternion.identity);
	                    Transform ef = tmp.transform;
	                    tmp.name = "effectHP";
	                    ef.SetParent(LIST_ENEMY[i].transform);
	                    ef.localPosition = Vector3.zero;
	                    cd.isBuffLeader = true;
	                }
                }
            }
        }
    }

    public void disable()
    {
        LIST_ENEMY = GameObject.FindGameObjectsWithTag("Flesh");

        if (LIST_ENEMY.Length > 0)
        {
            for (int i = 0; i < LIST_ENEMY.Length; i++)
            {
                CharacterDamage cd = LIST_ENEMY[i].GetComponent<CharacterDamage>();
                if (cd != null)
                {
                    // The negated amounts undo the enable pass: if hpBuff is 50, 50 was added and
                    // 50 is removed here. This loop has no isDie check, so dead targets are
                    // adjusted too.
                    cd.buffHp(-hpBuff);
                }

                NPCAttack npc = LIST_ENEMY[i].GetComponent<NPCAttack>();
                if (npc != null)
                {
                    npc.buffDamage(-damageBuff);
                }

                MachineManAI machine = LIST_ENEMY[i].GetComponent<MachineManAI>();
                if (machine != null)
                {
                    machine.buffDamage(-damageBuff);
                }

                SniperAI sniper = LIST_ENEMY[i].GetComponent<SniperAI>();
                if (sniper != null)
                {
                    sniper.buffDamage(-damageBuff);
                }

                Transform ef = LIST_ENEMY[i].transform.FindChild("effectHP");
                if(ef != null)
                {
                    Destroy(ef.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Attaches only the effect to one object; it changes no stats and does not set isBuffLeader.
    /// </summary>
    public void buff1Enemey(GameObject obj)
    {
        GameObject tmp = (GameObject)Instantiate(buffEffect, obj.transform.position, Quaternion.identity);
        
        Transform ef = tmp.transform;
        tmp.name = "effectHP";
        ef.SetParent(obj.transform);
        ef.localPosition = Vector3.zero;
    }

}

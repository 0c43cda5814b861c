/*
 * Sets a nurse enemy's health, attack damage and HP-buff amount from its level and type each time
 * it is enabled, then pushes them into its sibling CharacterDamage, NPCAttack and AI_BuffHP
 * components.
 */
using UnityEngine;
using System;

public class NursePropertyController : MonoBehaviour {

    [Serializable]
    public class NurseProperty : EnemyProperty
    {
        private float hpBuff;

        public override void init()
        {
            // A zero buff becomes 1, and only NORMAL and SUPER types replace it below; other types
            // keep 1 or their earlier value.
            if (hpBuff == 0)
            {
                hpBuff = 1;
            }
            hp = EnemyPropertyDefine.NORMAL_ENEMY_HP[level];
            damage = EnemyPropertyDefine.ENEMY_DAMAGE[level];
            if (type == ENEMY_TYPE.NORMAL)
            {
                // Normal nurses buff half their HP; for example, an hp of 100 gives a buff of 50.
                hpBuff = hp/2;
            }
            if (type == ENEMY_TYPE.SUPER)
            {
                // Super nurses double the table HP and buff by the full doubled amount, so 100
                // becomes 200 with a buff of 200.
                hp *= 2;
                hpBuff = hp;
            }
           
        }

        public float getHpBuff()
        {
            return hpBuff;
        }
    }

    private AI_BuffHP AIB;
    private NPCAttack nPCAttack;
    private CharacterDamage CD;
    public NurseProperty myProperty;

	/// <summary>
	/// init runs before the cached lookups, and stats are reapplied on every enable.
	/// </summary>
	private void OnEnable () {
        myProperty.init();
        if (AIB == null)
        {
            AIB = GetComponent<AI_BuffHP>();
        }
        if (CD == null)
        {
            CD = GetComponent<CharacterDamage>();
        }
        if (nPCAttack == null)
        {
            nPCAttack = GetComponent<NPCAttack>();
        }
      
        CD.hitPoints = myProperty.getHP();
        CD.hitPointStart = myProperty.getHP();
        nPCAttack.damage = myProperty.getDamage();
        AIB.hpToBuff = myProperty.getHpBuff();
    }
	
}

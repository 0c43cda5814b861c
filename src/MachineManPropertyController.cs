/*
 * On every enable, rebuilds this enemy's stats from the level tables and pushes them into its
 * MachineManAI damage and its CharacterDamage hit points, so re-enabling restores full health.
 */
using UnityEngine;
using System;

public class MachineManPropertyController : MonoBehaviour
{
    private MachineManAI MMAI;
    private CharacterDamage CD;
    public MachineManProperty myProperty;
    [Serializable]
    public class MachineManProperty : EnemyProperty
    {
        public override void init()
        {
            // level indexes the tables directly, so it must be 0 to 64. NORMAL multiplies hp by
            // 1.5, SUPER triples hp and doubles damage, and any other type keeps the table values.
            // Example: level 2 SUPER gives hp 140 × 3 = 420 and damage 8 × 2 = 16.
            hp = EnemyPropertyDefine.NORMAL_ENEMY_HP[level];
            damage = EnemyPropertyDefine.ENEMY_DAMAGE[level];
            if (type == ENEMY_TYPE.NORMAL)
            {
                hp = hp * (1.5f);
            }
            if (type == ENEMY_TYPE.SUPER)
            {
                hp = hp * (3);
                damage = damage * (2);
            }
        }
    }

    private void OnEnable()
    {
        if (MMAI == null)
        {
            MMAI = GetComponent<MachineManAI>();
        }
        if (CD == null)
        {
            CD = GetComponent<CharacterDamage>();
        }
        myProperty.init();
        MMAI.damageAmt = myProperty.getDamage();
        CD.hitPoints = myProperty.getHP();
        CD.hitPointStart = myProperty.getHP();
    }
}

/*
 * Gives an older enemy its health and damage at Start from the level tables, copying them into
 * CharacterDamage and NPCAttack only when those components exist.
 */
using UnityEngine;
using System;

public class OldEnemyPropertyController : MonoBehaviour {

    [Serializable]
    public class OldEnemyProperty : EnemyProperty
    {
        public OldEnemyProperty()
        {
        }


        /// <summary>
        /// Stores only level and type; the stats are filled in later when init runs.
        /// </summary>
        public OldEnemyProperty(int level, ENEMY_TYPE type)
        {
            this.level = level;
            this.type = type;
        }

		public override void init()
        {
            // Only NORMAL enemies get table values; other types keep whatever hp and damage they
            // already hold.
            if(type == ENEMY_TYPE.NORMAL)
            {
                hp = EnemyPropertyDefine.NORMAL_ENEMY_HP[level];
                damage = EnemyPropertyDefine.ENEMY_DAMAGE[level];
            }
        }
    }

    private CharacterDamage characterDamage;
    public OldEnemyProperty myProperty;
    private NPCAttack nPCAttack;

	void Start () {
        myProperty.init();

        characterDamage = gameObject.GetComponent<CharacterDamage>();
        nPCAttack = gameObject.GetComponent<NPCAttack>();

        if (characterDamage != null)
        {
            characterDamage.hitPoints = myProperty.getHP();
            characterDamage.hitPointStart = myProperty.getHP();
        }

        if (nPCAttack != null)
        {
            nPCAttack.damage = myProperty.getDamage();
        }
    }
	
}

/*
 * Configures commander enemies on enable and supplies the shared stat model for enemies.
 * EnemyProperty subclasses read base hp and damage from the EnemyPropertyDefine tables by level,
 * scale them by type in init, and expose the results through getters. A controller's OnEnable
 * calls init, then copies the values into sibling components. The commander variant also derives
 * an hp buff and a damage buff, which it hands to AI_Leader.
 */
using UnityEngine;
using System;

public class CommanderPropertyController : MonoBehaviour
{
    private AI_Leader AL;
    private NPCAttack nPCAttack;
    private CharacterDamage CD;
    public CommanderProperty myProperty;
    [Serializable]
    public class CommanderProperty : EnemyProperty
    {
        private float hpBuff;
        private float damageBuff;
        public override void init()
        {
            // Level 0 is raised to 1, so commanders never use table index 0, and levels 0 and 1
            // give identical stats.
            if(level == 0)
            {
                level = 1;
            }
            // damageBuff starts at the level number and is doubled for SUPER. For any other type,
            // hpBuff is not set here and keeps its previous value, which is 0 on first use.
            damageBuff = level;
            hp = EnemyPropertyDefine.NORMAL_ENEMY_HP[level];
            damage = EnemyPropertyDefine.ENEMY_DAMAGE[level];
            if (type == ENEMY_TYPE.NORMAL)
            {
                // hpBuff is taken from the base hp before the multiply. Example at level 1 (base
                // hp 135, damage 6): NORMAL gives hpBuff 67.5, hp 405 and damage 18, while SUPER
                // gives hpBuff 135, hp 675, damage 30 and damageBuff 2.
                hpBuff = hp/2;
                hp = hp * (3);
                damage = damage *(3);
            }
            if (type == ENEMY_TYPE.SUPER)
            {
                hpBuff = hp;
                hp = hp * (5);
                damage = damage * (5);
                damageBuff = damageBuff * (2);
            }
        }
        public float getHpBuff()
        {
            return hpBuff;
        }
        public float getDamageBuff()
        {
            return damageBuff;
        }
    }
    private void OnEnable()
    {
        if (AL == null)
        {
            AL = GetComponent<AI_Leader>();
        }
        if (CD == null)
        {
            CD = GetComponent<CharacterDamage>();
        }
        if (nPCAttack == null)
        {
            nPCAttack = GetComponent<NPCAttack>();
        }
        // init must run before the getters are read. Each enable resets hit points to full and
        // overwrites the AI_Leader buffs.
        myProperty.init();
        CD.hitPoints = myProperty.getHP();
        CD.hitPointStart = myProperty.getHP();
        nPCAttack.damage = myProperty.getDamage();
        AL.hpBuff = myProperty.getHpBuff();
        AL.damageBuff = myProperty.getDamageBuff();
    }
}
/// <summary>
/// hp and damage stay 0 until a subclass's init fills them, and the getters return whatever init
/// last wrote.
/// </summary>
public abstract class EnemyProperty
{
    public int level;
    public ENEMY_TYPE type;
    protected float hp;
    protected float damage;
    public EnemyProperty(){ }
    public EnemyProperty(int level, ENEMY_TYPE type)
    {
        this.level = level;
        this.type = type;
    }
    public abstract void init();
    public float getHP()
    {
        return hp;
    }
    public float getDamage()
    {
        return damage;
    }

}
/// <summary>
/// All three tables hold 65 entries indexed by level 0 to 64, so a higher level throws
/// IndexOutOfRangeException. MEDIUM_ENEMY_HP has the same values as NORMAL_ENEMY_HP.
/// </summary>
public class EnemyPropertyDefine
{
    public const string NORMAL_TYPE = "NORMAL";
    public static float[] NORMAL_ENEMY_HP = new float[] {
        130,135,140,150,160,165,170,175,180,190,
        210,220,240,245,250,270,290,310,340,360,
        375,380,410,430,450,470,490,510,600,640,
        700,720,800,830,910,1020,1250,1320,1420,1550,
        1610,1650,1730,1800,1880,1910,2000,2100,2150,2230,
        2350,2400,2450,2600,2750,2810,2900,3100,3250,3340,
        3410,3490,3500,3610,3650

    };
    public static float[] MEDIUM_ENEMY_HP = new float[] {
        130,135,140,150,160,165,170,175,180,190,
        210,220,240,245,250,270,290,310,340,360,
        375,380,410,430,450,470,490,510,600,640,
        700,720,800,830,910,1020,1250,1320,1420,1550,
        1610,1650,1730,1800,1880,1910,2000,2100,2150,2230,
        2350,2400,2450,2600,2750,2810,2900,3100,3250,3340,
        3410,3490,3500,3610,3650
    };
    /// <summary>
    /// Damage climbs from 4 at index 0 to 160 at index 49 and stays at 160 through index 64.
    /// </summary>
    public static float[] ENEMY_DAMAGE = new float[] {
        4, 6, 8, 12, 14,16, 18, 20, 23,25,
        28, 30,33, 35, 38,40, 42, 45, 48,50,
        52, 55, 58,60,62, 65, 67,70, 73, 75,
        80, 83,86, 88,90, 95, 100,105,110,115,
        120,  125, 128, 130, 135, 140, 145, 150, 155, 160,
        160, 160, 160, 160, 160, 160, 160, 160, 160, 160,
        160, 160, 160, 160, 160
    };
}

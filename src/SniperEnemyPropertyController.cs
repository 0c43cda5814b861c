/*
 * Sets a sniper enemy's damage, critical-hit percent and health from its level each time it is
 * enabled, then copies them into SniperAI and CharacterDamage. Each stat grows linearly as a base
 * value plus level times a per-level increase from SniperPropertyDefine.
 */
using UnityEngine;
using System;

public class SniperEnemyPropertyController : MonoBehaviour {


    [Serializable]
    public class SniperProperty : EnemyProperty
    {
        private int crittalPercent;

        public SniperProperty()
        {

        }

        public SniperProperty(int level)
        {
            damage = SniperPropertyDefine.baseDamage + level * SniperPropertyDefine.damageIncreaPerLvl;
            hp = SniperPropertyDefine.baseHP + level * SniperPropertyDefine.hpIncreaPerLvl;
            crittalPercent = SniperPropertyDefine.baseCrittalPercent + level * SniperPropertyDefine.crittalPercentIncreaPerLvl;
        }

        public override void init()
        {
            // For example, level 3 gives baseDamage plus three times damageIncreaPerLvl, and level
            // 0 gives the base values alone.
            damage = SniperPropertyDefine.baseDamage + level * SniperPropertyDefine.damageIncreaPerLvl;
            hp = SniperPropertyDefine.baseHP + level * SniperPropertyDefine.hpIncreaPerLvl;
            crittalPercent = SniperPropertyDefine.baseCrittalPercent + level * SniperPropertyDefine.crittalPercentIncreaPerLvl;
        }

        public int getCritPercent()
        {
            return crittalPercent;
        }
    }

    public SniperProperty myProperty;

    private SniperAI sAI;
    private CharacterDamage CD;

    /// <summary>
    /// Component lookups are cached, and init reruns on every enable, so the stats reset to the
    /// level values each time and both hitPointStart and hitPoints receive the full HP.
    /// </summary>
    private void OnEnable()
    {
        if (sAI == null)
        {
            sAI = GetComponent<SniperAI>();
        }
        if (CD == null)
        {
            CD = GetComponent<CharacterDamage>();
        }

        myProperty.init();

        sAI.damageAmt = myProperty.getDamage();
        sAI.crittalPercent = myProperty.getCritPercent();

        CD.hitPointStart = myProperty.getHP();
        CD.hitPoints = myProperty.getHP();

    }
	
}

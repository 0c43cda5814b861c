/// <summary>
/// Static base values and per-level increments for sniper HP, damage and critical-hit percent.
/// </summary>
public class SniperPropertyDefine {
    public SniperPropertyDefine()
    {

    }
    public static float baseHP = 130, hpIncreaPerLvl = 5;
    public static float baseDamage = 10, damageIncreaPerLvl = 2;
    public static int baseCrittalPercent = 10, crittalPercentIncreaPerLvl = 1;
}

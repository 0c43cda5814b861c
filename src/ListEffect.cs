/*
 * Holds lucky effects restored from the LUCKYEFFECT JSON in PlayerPrefs and sums their percents by
 * code.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ListEffect
{
	public List<LuckyEffect> LE = new List<LuckyEffect>();
	public void init()
	{
		// A missing or empty key keeps LE as an empty list.
		if (PlayerPrefs.HasKey ("LUCKYEFFECT")&&!PlayerPrefs.GetString("LUCKYEFFECT").Equals(string.Empty)) {
			ListEffect saved = JsonMapper.ToObject<ListEffect> (PlayerPrefs.GetString ("LUCKYEFFECT"));
			LE = saved.LE;
		}
	}
	public float getTotalBonusHp()
	{
		float hp = 0;
		// ADDHP 5 and ADDHP 7 give 12; ADDDAMAGE entries are skipped here.
		foreach (LuckyEffect leff in LE) {
			if (leff.code.Equals ("ADDHP")) {
				hp += leff.percent;
			}
		}
		return hp;
	}
	public float getTotalBonusDamage()
	{
		float dm = 0;
		foreach (LuckyEffect leff in LE) {
			if (leff.code.Equals ("ADDDAMAGE")) {
				dm += leff.percent;
			}
		}
		return dm;
	}
}

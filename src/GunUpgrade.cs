/*
 * Holds one gun's upgrade state and keeps it in PlayerPrefs as LitJson text under the gun's own
 * name. init fills the object. On a first run it copies that name's default JSON from
 * GUNDEFINE.INFO_GUN into PlayerPrefs, then loadGun reads it back, and the name selects a
 * level-to-damage table. upgrade and StarToMoon raise level and power, look up damage for the new
 * level and save. They then ask for the next level's damage, which leaves damage holding that next
 * value in memory. getRank maps the level to a rank through GUNDEFINE.LEVELGUN.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class GunUpgrade
{
	/// <summary>
	/// Level-to-damage table chosen by gun name. loadGun does not touch it, and it stays null for
	/// any name outside the switch.
	/// </summary>
	private Dictionary<int, int> INFO_DAME;

	public GunUpgrade (string _n, int _d, int _p, int _lv, double _r, double _tr, double _fr, int _cl, double _for, int _price, string _t, string _rank, int _mLv, int _mD)
	{
				name = _n;
				damage = _d;
				power = _p;
				level = _lv;
				range = _r;
				transperancy = _tr;
				fireRate = _fr;
				clip = _cl;
				force = _for;
				price = _price;
				type = _t;
				rank = _rank;
				maxLevel = _mLv;
				maxDame = _mD;
	}

	public GunUpgrade ()
	{
	}

	public string name{ get; set; }

	public int damage{ get; set; }

	public int power{ get; set; }

	public int level{ get; set; }

	public double range{ get; set; }

	public double transperancy{ get; set; }

	public double fireRate{ get; set; }

	public int clip{ get; set; }

	public double force{ get; set; }

	public int price{ get; set; }

	public string type{ get; set; }

	public string rank{ get; set; }

	public int maxLevel{ get; set; }

	public int maxDame{ get; set; }

	public void init ()
	{
				if (!PlayerPrefs.HasKey (name.ToString ())) {
						GunUpgrade temp = null;
						// Linear search for this name's default JSON; if no key matches, temp
						// stays null.
						foreach (KeyValuePair<string, string> item in GUNDEFINE.INFO_GUN) {
								if (item.Key.Equals (name)) {
										temp = JsonMapper.ToObject<GunUpgrade> (item.Value);
										break;
								}
						}
						PlayerPrefs.SetString (name.ToString (), JsonMapper.ToJson (temp));
						loadGun ();
				} else {
						loadGun ();
				}

				switch (name) {
				case "AK47":
						INFO_DAME = GUNDEFINE.DAME_AK47;
						break;
				case "M16":
						INFO_DAME = GUNDEFINE.DAME_M16;
						break;
				case "XM8":
						INFO_DAME = GUNDEFINE.DAME_XM8;
						break;
				case "AUG":
						INFO_DAME = GUNDEFINE.DAME_AUG;
						break;
				case "G36K":
						INFO_DAME = GUNDEFINE.DAME_G36K;
						break;
				case "AWP":
						INFO_DAME = GUNDEFINE.DAME_AWP;
						break;
				case "BARRETT":
						INFO_DAME = GUNDEFINE.DAME_BARRETT;
						break;
				case "UMP45":
						INFO_DAME = GUNDEFINE.DAME_UMP45;
						break;
				case "M4A1":
						INFO_DAME = GUNDEFINE.DAME_M4A1;
						break;
				case "TAR21":
						INFO_DAME = GUNDEFINE.DAME_TAR21;
						break;
				case "SCAR":
						INFO_DAME = GUNDEFINE.DAME_SCAR;
						break;
				}
	}

	public void initGunWithLevel ()
	{
				// Same name-to-table mapping as init, but without loading. Damage is recomputed
				// for the level already set, then saved.
				switch (name) {
				case "AK47":
						INFO_DAME = GUNDEFINE.DAME_AK47;
						break;
				case "M16":
						INFO_DAME = GUNDEFINE.DAME_M16;
						break;
				case "XM8":
						INFO_DAME = GUNDEFINE.DAME_XM8;
						break;
				case "AUG":
						INFO_DAME = GUNDEFINE.DAME_AUG;
						break;
				case "G36K":
						INFO_DAME = GUNDEFINE.DAME_G36K;
						break;
				case "AWP":
						INFO_DAME = GUNDEFINE.DAME_AWP;
						break;
				case "BARRETT":
						INFO_DAME = GUNDEFINE.DAME_BARRETT;
						break;
				case "UMP45":
						INFO_DAME = GUNDEFINE.DAME_UMP45;
						break;
				case "M4A1":
						INFO_DAME = GUNDEFINE.DAME_M4A1;
						break;
				case "TAR21":
						INFO_DAME = GUNDEFINE.DAME_TAR21;
						break;
				case "SCAR":
						INFO_DAME = GUNDEFINE.DAME_SCAR;
						break;
				}
				getCurentDame ();
				saveData ();
	}

	public void upgrade ()
	{
				// Equivalent to level < maxLevel, so a call at maxLevel does nothing. Each step
				// adds 200 power.
				if (level <= maxLevel - 1) {
						level++;
						power += 200;
						getCurentDame ();
						saveData ();
						getNextDame ();
				}
	}

	public int getGoldToUpgrade ()
	{
				// 500 gold at level 1 plus 50 for each further level. Example: level 10 costs
				// 9*50+500 = 950.
				return (level - 1) * 50 + 500;
	}

	public int getRank ()
	{
				int result = 0;
				// Levels below 10 give rank 1 and level 45 gives 6. Otherwise the entries are
				// checked in the dictionary's enumeration order. A level equal to a threshold
				// value gives that key plus one, and the first threshold above the level gives its
				// key. With an empty LEVELGUN, or a level of 10 or more past every threshold, the
				// result stays 0.
				foreach (KeyValuePair<int, int> item in GUNDEFINE.LEVELGUN) {
						if (level < 10) {
								result = 1;
						} else {
								if (level == 45) {
										result = 6;
										break;
								}
								if (level == item.Value) {
										result = item.Key + 1;
										break;
								}
								if (level < item.Value) {
										result = item.Key;
										break;
								}
						}
				}
				return result;
	}

	public int getCurentDame ()
	{
				// If the table has no entry for the current level, damage keeps its previous
				// value.
				foreach (KeyValuePair<int, int> item in INFO_DAME) {
						if (item.Key == level) {
								damage = item.Value;
								break;
						}
				}
				return damage;
	}

	public int getNextDame ()
	{
				int next = 0;
				// The result is also written into damage. With no entry for level+1, as at the top
				// level, damage becomes 0.
				foreach (KeyValuePair<int, int> item in INFO_DAME) {
						if (item.Key == level + 1) {
								next = item.Value;
								break;
						}
				}
				damage = next;
				return next;
	}

	public int getPower ()
	{
				return power;
	}

	public bool isMachine ()
	{
				return type.Equals ("MACHINE");
	}

	public bool isSniper ()
	{
				return type.Equals ("SNIPER");
	}

	public float getValuesFill ()
	{
				// Float division: a maxDame of 0 gives infinity or NaN rather than an exception.
				return (float)getCurentDame () / (float)maxDame;
	}

	public void loadGun ()
	{
				// Copies every stored property back, name included.
				string json = PlayerPrefs.GetString (name);
				GunUpgrade temp = JsonMapper.ToObject<GunUpgrade> (json);
				name = temp.name;
				damage = temp.damage;
				power = temp.power;
				level = temp.level;
				range = temp.range;
				transperancy = temp.transperancy;
				fireRate = temp.fireRate;
				clip = temp.clip;
				force = temp.force;
				price = temp.price;
				type = temp.type;
				rank = temp.rank;
				maxLevel = temp.maxLevel;
				maxDame = temp.maxDame;
	}

	public int getMaxLevel ()
	{
				return maxLevel;
	}

	public int getCurLevel ()
	{
				return level;
	}

	public void StarToMoon ()
	{
				// Same steps as upgrade but without the maxLevel guard.
				level++;
				power += 200;
				getCurentDame ();
				saveData ();
				getNextDame ();
	}

	public void saveData ()
	{
				PlayerPrefs.SetString (name.ToString (), JsonMapper.ToJson (this));
	}

	public void resetPref ()
	{
				// Deleting the key makes the next init reseed this gun from its default JSON.
				if (PlayerPrefs.HasKey (name)) {
						PlayerPrefs.DeleteKey (name);
				}
	}
}

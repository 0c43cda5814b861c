/*
 * Holds per-scene game data behind the static ins set in Awake, so Awake must run before anything
 * reads it. It builds equipped items, caching an Item for each non-empty slot name for haveItem
 * and getItem. It also loads the map and level selected in PlayerPrefs and the lucky effect list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataHelper : MonoBehaviour {
	
	public static DataHelper ins;

	private Dictionary<string, Item> items = new Dictionary<string, Item>();
	public EquiptedItem EqI;
	public LevelOfMap THISLEVEL;
	public Map THISMAP;
	public ListEffect LEFF;
	void Awake(){
		ins = this;
		EqI = new EquiptedItem ();
		EqI.init ();
		foreach (string name in EqI.SLOT) {
			if (!name.Equals (string.Empty)) {
				Item it = new Item ();
				it.init (name);
				items [name] = it;
			}
		}

		int mapIndex = PlayerPrefs.GetInt ("SELECTMAP");
		int levelIndex = PlayerPrefs.GetInt ("SELECTLEVEL");
		THISMAP = new Map(mapIndex);
		THISMAP.init ();
		THISLEVEL = THISMAP.levels [levelIndex];
		LEFF = new ListEffect();
		LEFF.init ();
	}
	public Map getMap(int index)
	{
		Map map = new Map (index);
		map.init ();
		return map;
	}
	public LevelOfMap getCurrentLevel(){
		return THISMAP.levels [PlayerPrefs.GetInt ("SELECTLEVEL")];
	}
	public void unlockNextLevel(){
		int lastLevel = THISMAP.getLastLevelUnLocked ();
		// Below 10, the next level in this map unlocks once the map's stars meet its requirement.
		// Otherwise, for map index below 3, level 0 of the next map unlocks when this map's stars
		// reach that map's starUnlockMap.
		if (lastLevel < 10) {
			if (THISMAP.levels [lastLevel].getStarToUnlock () <= THISMAP.getStar ()) {
				THISMAP.unlockLevel (lastLevel);
			}
		} else {
			int mapIndex = PlayerPrefs.GetInt ("SELECTMAP");
			if(mapIndex<3)
			{
				Map currentMap = getMap (mapIndex);
				Map nextMap = getMap (mapIndex+1);
				if (currentMap.getStar () >= nextMap.starUnlockMap) {
					getMap(mapIndex+1).unlockLevel (0);
				}

			}
		}
	}
	public bool haveItem(string name)
	{
		return items.ContainsKey (name);
	}
	public int getArmor()
	{
		int armor = 0;
		// If several slots hold armor, the last match in SLOT order sets the value; other ARMOR
		// names leave it unchanged.
		foreach (string name in EqI.SLOT) {
			if (name.Contains ("ARMOR")) {
				switch (name) {
				case "ARMOR20":
					armor = 100;
					break;
				case "ARMOR40":
					armor = 200;
					break;
				case "ARMOR60":
					armor = 300;
					break;
				case "ARMOR80":
					armor = 400;
					break;
				}
			}
		}

		Item item = EqI.getArmorInEq ();

		if (item != null) {
			item.useItem ();
		}
		return armor;
	}
	public Item getItem(string name){
		if (haveItem (name)) {
			return items [name];
		}
		return null;
	}
	// Update is called once per frame
	void Update () {
	
	}
}

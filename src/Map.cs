/*
 * Holds one map's progress and persistence: its levels, lock state and three claimed-gift flags
 * are saved as JSON in PlayerPrefs under "MAP" plus the index. Construct it with the index, then
 * call init, which restores the saved copy or builds and saves the MAP_DEFINE default, then
 * attaches drop items to each level from the JSON tables chosen by index. Gift tiers at 10, 20 and
 * 30 stars pay 100, 200 and 300 gold once each.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
using UnityEngine;
using Random = System.Random;

public class DropItemWapper
{
    /// <summary>
    /// Matches the JSON layout of the drop tables, whose items sit under the field L.
    /// </summary>
    public DropItem[] L;
}

public class Map
{
    public string name { get; set; }

    public string nameEn { get; set; }

    public List<LevelOfMap> levels { get; set; }

    public bool locked { get; set; }

    public int index { get; set; }

    /// <summary>
    /// One flag per gift tier, set when that tier's gold is paid.
    /// </summary>
    public bool[] getRewardeds;

        public  int starUnlockMap { get; set; }

    public Map()
    {
    }

    public Map(int i)
    {
        this.index = i;
    }

    public Map(string name,string nameEn,List<LevelOfMap> L, int starUnlockMap)
	{
        levels = new List<LevelOfMap>();
        this.nameEn = nameEn;
        this.name = name;
        locked = false;
        levels = L;
        this.starUnlockMap = starUnlockMap;
        getRewardeds = new bool[3];
    }

    /// <summary>
    /// Runs after levels are loaded; the level position i is the key into the drop table, so level
    /// order must match table order.
    /// </summary>
    public void initDropItemToLevelOnMap()
    {
        for (int i = 0; i < this.levels.Count; i ++)
        {
            levels[i].setItemDrop(getAllDropItems(i).L);
        }
    }

    public DropItemWapper getAllDropItems(int lvID)
    {
        DropItemWapper dropItem = new DropItemWapper();
        // An index outside 0 to 3 returns an empty wrapper whose L stays null.
        if (index == 0)
        {//First map
            dropItem = JsonMapper.ToObject<DropItemWapper>(ITEMDROP_DEFINE.D[lvID]);
        }
        else if (index == 1)
        { //map 2
            dropItem = JsonMapper.ToObject<DropItemWapper>(ITEMDROP_DEFINE_MAPTWO.D[lvID]);
        }
        else if (index == 2)
        { //map 3
            dropItem = JsonMapper.ToObject<DropItemWapper>(ITEMDROP_DEFINE_MAPTHREE.D[lvID]);
        }
        else if (index == 3)
        { //map 4
            dropItem = JsonMapper.ToObject<DropItemWapper>(ITEMDROP_DEFINE_MAPFOUR.D[lvID]);
        }
        return dropItem;
    }

    public string getName()
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            return name;
        }
        else return nameEn; 
    }

    public string getNameWhithID()
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            return "Chuong " + (index + 1) + ": " + name;
        }
        else return "Eposide " + (index + 1) + ": " + nameEn; 
    }

    public bool getRewardedAll()
    {
        return getRewardeds[0] && getRewardeds[1] && getRewardeds[2];
    }

	public int getStar()
	{
		int star = 0; 
		foreach(LevelOfMap l in levels)
		{
			star +=l.getStar(); 
		}
		return star; 
	}

	public int getLastLevelUnLocked()
	{
		// Returns the position of the first locked level that follows an unlocked level with at
		// least one star; for example, levels 0 to 2 open and starred with level 3 locked gives 3.
		for(int i = 0 ; i < levels.Count - 1; i ++)
		{
			if(!levels[i].locked &&  levels[i + 1].locked && levels[i].getStar() > 0)
			{
				return i+1; 
			}
		}
		// With no such pair, for example when every level is unlocked, it returns 10, the level
		// count of each MAP_DEFINE map.
		return 10; 
	}

	public int getAllStar()
	{
		return (levels.Count * 3); 
	}

    public void handleGift(GameObject hightLight,GameObject notEnougt, GameObject getRewardBtn,Text goldBonus)
    {
        // Only the first unclaimed tier is shown; for example, with tier 0 claimed and 15 stars,
        // the 200 gold tier shows as not enough because it needs 20.
        if(!getRewardeds[0])
        {
            goldBonus.text = "100"; 
            if (getStar() >= 10)
            {
                handleReward(hightLight, notEnougt, getRewardBtn, true, 10); 
            }else handleReward(hightLight, notEnougt, getRewardBtn, false, 10); 
        }else if (!getRewardeds[1])
        {
            goldBonus.text = "200"; 
            if (getStar() >= 20)
            {
                handleReward(hightLight, notEnougt, getRewardBtn, true, 20);
            }
            else handleReward(hightLight, notEnougt, getRewardBtn, false, 20);
        }else if (!getRewardeds[2])
        {
            goldBonus.text = "300";
            if (getStar() >= 30)
            {
                handleReward(hightLight, notEnougt, getRewardBtn, true, 30  );
            }
            else handleReward(hightLight, notEnougt, getRewardBtn, false, 30);
        }else
        {//Done gift
           
        }
    }

    public void getReward()
    {
        int tier = -1; 
        // Pays the first unclaimed tier, so tier 0, 1 or 2 gives 100, 200 or 300 gold. It saves
        // at once so the claim persists.
        for(int i = 0; i < 3; i ++)
        {
            if (!getRewardeds[i])
            {
                tier = i; 
                break; 
            }
        }
        // When all three flags are set, tier stays -1 and nothing is paid or saved.
        if (tier != -1)
        { int gold = tier *100 + 100;
           TopController.ins.setGold(gold); 
            getRewardeds[tier] = true;
            saveToPref(); 
        }
      
    }

    private void handleReward(GameObject hightLight, GameObject notEnougt, GameObject getRewardBtn,bool ok,int starNeed)
    {
        if (ok) //nhận được
        {
            hightLight.SetActive(true);
            notEnougt.SetActive(false);
            getRewardBtn.SetActive(true);
        }
        else //không nhận được
        {   
            notEnougt.SetActive(true);
            // English text appears only when LANGUAGE is exactly "ENG"; any other value gets the
            // Vietnamese message.
            if (PlayerPrefs.GetString("LANGUAGE").Equals("ENG"))
            {
                notEnougt.GetComponentInChildren<Text>().text = "Must get " + starNeed + " stars on this eposide";
            }
            else notEnougt.GetComponentInChildren<Text>().text = "Cần đạt " + starNeed + " sao chương này";
            getRewardBtn.SetActive(false);
            hightLight.SetActive(false);
        }
    }

    public void init()
    {
        Map map = new Map();
        // With no saved copy, it takes the default map for this index and saves it at once so
        // later runs load it instead.
        if (!PlayerPrefs.HasKey("MAP" + index))
        {

            switch (index)
            {
                case 0:
                    map = MAP_DEFINE.DEF_MAP1();
                    break;
                case 1:
                    map = MAP_DEFINE.DEF_MAP2();
                    break;
                case 2:
                    map = MAP_DEFINE.DEF_MAP3();
                    break;
                case 3:
                    map = MAP_DEFINE.DEF_MAP4();
                    break;
            }
            this.name = map.name;
            this.levels = map.levels;
            this.locked = map.locked;
            this.nameEn = map.nameEn;
            this.starUnlockMap = map.starUnlockMap;
            this.index = index; 
            // Only the first level of the first map opens on a fresh start; all other levels wait
            // for unlockLevel.
            if (index == 0) { 
                this.levels[0].locked = false; 
            }
            getRewardeds = new bool[3];
            saveToPref();
        }
        else
        {
            // The saved copy supplies name, levels, lock, unlock stars and gift flags, while drop
            // items come from the tables below rather than from the save.
            map = JsonMapper.ToObject<Map>(PlayerPrefs.GetString("MAP" + index));
            this.name = map.name;
            this.levels = map.levels;
            this.locked = map.locked;
            this.nameEn = map.nameEn;
            this.starUnlockMap = map.starUnlockMap;
            this.getRewardeds = map.getRewardeds; 
        }
        initDropItemToLevelOnMap();
    }

	public void unlockLevel(int index)
	{
		levels[index].locked = false; 
		saveToPref(); 
	}

    public void saveToPref()
    {
        // Serializes the whole map under the same key that init reads.
        PlayerPrefs.SetString("MAP" + index, JsonMapper.ToJson(this));
    }

    public void loadToPref()
    {
        // Restores only name, levels and lock; unlock stars and gift flags keep their current
        // values.
        Map map= JsonMapper.ToObject<Map>(PlayerPrefs.GetString("MAP" + index));
        this.name = map.name;
        this.levels = map.levels;
        this.locked = map.locked;
    }

    public List<int> getLevelDropItem(string code, AccessoriPartType type)
    {
        // Collects, in level order, the positions of every level whose drop list has this code and
        // part type; no match gives an empty list.
        List<int> L = new List<int>();
        for(int i = 0; i < levels.Count; i ++)
        {
            if(levels[i].haveItemDrop(code,type))
            {
            L.Add(i); 
            }
        }
        return L; 
    }
}

/*
 * Holds one playable level: three LevelAchi objectives whose completion gives it 0 to 3 stars, a
 * lock flag, the stars needed to unlock it, localized name and description, and the items it can
 * drop. Map builds these, assigns their drop items after loading, and queries them by item code
 * and part type.
 */
using System;
using UnityEngine;

public class DropItem
{
	public string code { get; set; }
	public AccessoriPartType type {get;set;}
	public int percent {get;set;}

    public int amountDrop { get; set; }

    public DropItem(string code, AccessoriPartType type, int percent, int amountDrop)
	{
		this.code = code;
		this.type = type;
		this.percent = percent;
        this.amountDrop = amountDrop; 
	}

    public DropItem()
    {
    }
}

public class LevelOfMap
{
	public LevelAchi[] levelAchi {get;set;}

	public string name {get;set;}

    public string nameEn { get; set; }

    public bool locked {get;set;}

    public string des { get; set; }

    public string desEn { get; set; }

    private DropItem[] itemDrop {get;set;}

    public string thumbl { get; set; }

    public int starToUnlock { get; set; }

    /// <summary>
    /// Prefills three empty slots; clearAchs and getStar index into them, so the slots must hold
    /// objectives before either is called.
    /// </summary>
    public LevelOfMap()
	{
		levelAchi = new LevelAchi[3]; 
	}

    public LevelOfMap(LevelAchi[] L, string name,string nameEn, string des, string thumbl, int starToUnlock)
	{
		this.levelAchi = L; 
		this.name = name;
        this.des = des;
        this.nameEn = nameEn;
        this.starToUnlock = starToUnlock;
        // An empty description is replaced by the default Vietnamese and English pair, and every
        // MAP_DEFINE level passes string.Empty.
        if (des.Equals(String.Empty))
        {
            this.des = "Hãy hoàn thành 3 sao để nhận phần thưởng giá trị !";
            this.desEn = "Try to complete 3 star to get extra gift !"; 
        }           
        this.thumbl = thumbl;
		// Levels start locked; Map.init opens only the first level of map index 0, and unlockLevel
		// opens later ones.
		locked = true;
    }

    public void setItemDrop(DropItem[] itemDrop)
    {
        this.itemDrop = itemDrop;
    }

    public DropItem[] getItemDrop()
    {
        return itemDrop;
    }

    public bool haveItemDrop(string codeItem,AccessoriPartType type)
    {
        // Needs setItemDrop to have run first, and returns on the first entry that matches both
        // the code and the part type.
        foreach(DropItem d in itemDrop)
        {
            if (d.code.Equals(codeItem) && d.type == type)
            {
                return true; 
            }
        }
        return false; 
    }

    public int getStarToUnlock()
    {
        return starToUnlock; 
    }
    public void clearAchs()
    {
        levelAchi[0].clearAch();
        levelAchi[1].clearAch();
        levelAchi[2].clearAch();
    }

	public int getStar()
	{
		int star = 0; 
		for(int i =0 ; i < levelAchi.Length; i ++)
		{
			if(levelAchi[i].isDone())
			{
				star ++ ;
			}
		}
		return star; 
	}

	public string getName()
	{
        int map = PlayerPrefs.GetInt("SELECTMAP");
        int id = PlayerPrefs.GetInt("SELECTLEVEL");
        map++;
        id++; 
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            return name;
        }
        else return nameEn; 
    }

    public string getDes()
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            return des;
        }
        else return desEn; 
    }
}

/*
 * Models one accessory identified by code. The constructor takes per-level HP, armor, crit and
 * power gains and names from AccessoriesDefine tables, while level and the four part counts
 * persist in PlayerPrefs as LitJson text under "Accessories" + code. Upgrade checks compare the
 * requirement row for the current level against stored GOLD, part counts and the player's level. A
 * successful upgrade spends gold through TopController, spends parts and saves. Bonus getters
 * scale with level + 1, so level 0 already gives one step.
 */
using SimpleJSON;
using System;
using LitJson;
using UnityEngine;

public class Accessories
{
	public Accessories(string code)
	{
		increaHpPerLevel = AccessoriesDefine.ACCESSORIES_INCREAHP[code];
		increaArmorPerLevel = AccessoriesDefine.ACCESSORIES_INCREAARMOR[code];
		increaCritalPerLevel = AccessoriesDefine.ACCESSORIES_INCREACRITAL[code];
		increaPowerPerLevel = AccessoriesDefine.ACCESSORIES_INCREAPOWER[code];
		nameEN = AccessoriesDefine.ACCESSORIES_NAMEEN[code];
		nameVN = AccessoriesDefine.ACCESSORIES_NAMEVN[code];
		this.code = code;
		// init must come after code is assigned, because the PlayerPrefs key is built from code.
		init();
	}
	/// <summary>
	/// JsonMapper.ToObject needs this constructor to create bare instances, which carry no
	/// per-level gains or names.
	/// </summary>
	public Accessories() { }
	public string code { get; set; }
	string nameEN { get; set; }
	string nameVN { get; set; }
	public int level { get; set; }
	private int increaHpPerLevel { get; set; }
	private int increaArmorPerLevel { get; set; }
	private int increaPowerPerLevel { get; set; }
	private double increaCritalPerLevel { get; set; }
	public AccessoriPart whitePart { get; set; }
	public AccessoriPart greenPart { get; set; }
	public AccessoriPart bluePart { get; set; }
	public AccessoriPart pinkPart { get; set; }

	
	public int getIncrearHpPerlevel()
	{
		return increaHpPerLevel;
	}

	public int getIncrearArmorPerlevel()
	{
		return increaArmorPerLevel;
	}
	
	public double getIncrearCritPerlevel()
	{
		return increaCritalPerLevel;
	}
	public string getName()
	{
		if(PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
			return nameVN;
		return nameEN;
	}
	public void init()
	{
		if (PlayerPrefs.HasKey("Accessories" + code) && !PlayerPrefs.GetString("Accessories" + code).Equals(string.Empty))
		{
			// Only level and the four parts are taken from the stored copy; gains and names stay
			// as the constructor set them.
			Accessories obj = JsonMapper.ToObject<Accessories>(PlayerPrefs.GetString("Accessories" + code));
			level = obj.level;
			whitePart = obj.whitePart;
			greenPart = obj.greenPart;
			bluePart = obj.bluePart;
			pinkPart = obj.pinkPart;
		}
		else
		{
			// When nothing, or an empty string, is stored, the accessory starts at level 0 with
			// zero of every part.
			whitePart = new AccessoriPart(code, 0, AccessoriPartType.WHITE);
			greenPart = new AccessoriPart(code, 0, AccessoriPartType.GREEN);
			bluePart = new AccessoriPart(code, 0, AccessoriPartType.BLUE);
			pinkPart = new AccessoriPart(code, 0, AccessoriPartType.PINK);
		}
	}
	public void saveToPref()
	{
		PlayerPrefs.SetString("Accessories" + code, JsonMapper.ToJson(this));
	}
	public bool updateAcc()
	{
		AccessoriesUpdateRequries van = new AccessoriesUpdateRequries();
		van.init();
		// The row is indexed by the current level, so it holds the cost of going from level to
		// level + 1.
		AccessoriesUpdateRequrie update = van.L[level];
		Player p = new Player();
		p.init();
		// All conditions must hold; level < p.level caps the accessory at the player's level,
		// which isMaxLevel tests.
		if (PlayerPrefs.GetInt("GOLD") >= update.price && whitePart.numberHave >= update.whitePart && greenPart.numberHave >= update.greenPart && bluePart.numberHave >= update.bluePart && pinkPart.numberHave >= update.pinkPart && level < p.level)
		{
			// Example: at level 2, with player level 5, price 100, 150 gold and enough parts,
			// level becomes 3, 100 gold is taken, the parts are spent and the result is saved.
			++level;
			TopController.ins.setGold(-update.price);
			whitePart.numberHave -= update.whitePart;
			greenPart.numberHave -= update.greenPart;
			bluePart.numberHave -= update.bluePart;
			pinkPart.numberHave -= update.pinkPart;
			saveToPref();
			return true;
		}
		return false;
	}
	/// <summary>
	/// Runs the same checks as updateAcc but changes nothing; isEnoughtPart and isEnoughtGold below
	/// split these checks apart.
	/// </summary>
	public bool canUpgarde()
	{
		AccessoriesUpdateRequries van = new AccessoriesUpdateRequries();
		van.init();
		AccessoriesUpdateRequrie update = van.L[level];
		Player p = new Player();
		p.init();
		if (PlayerPrefs.GetInt("GOLD") >= update.price && whitePart.numberHave >= update.whitePart && greenPart.numberHave >= update.greenPart && bluePart.numberHave >= update.bluePart && pinkPart.numberHave >= update.pinkPart && level < p.level)
		{
			return true;
		}
		return false;
	}
	public bool isEnoughtPart()
	{
		AccessoriesUpdateRequries van = new AccessoriesUpdateRequries();
		van.init();
		AccessoriesUpdateRequrie update = van.L[level];
		if (whitePart.numberHave >= update.whitePart && greenPart.numberHave >= update.greenPart && bluePart.numberHave >= update.bluePart && pinkPart.numberHave >= update.pinkPart)
		{
			return true;
		}
		return false;
	}

	public bool isEnoughtGold()
	{
		AccessoriesUpdateRequries van = new AccessoriesUpdateRequries();
		van.init();
		AccessoriesUpdateRequrie update = van.L[level];
		if (PlayerPrefs.GetInt("GOLD") >= update.price)
		{
			return true;
		}
		return false;
	}
	public bool isMaxLevel()
	{
		Player p = new Player();
		p.init();
		// Equality is enough here because updateAcc only raises level while it is below the
		// player's level.
		if(level == p.level)
		{
			return true;
		}
		return false;
	}
	public void quickUpdate()
	{
		int max = 0;
		while (level < max)
		{
			if (updateAcc())
			{

			}
			else
			{
				break;
			}
		}
	}
	public void loadFromPref()
	{
		// Unlike init, this keeps the current level and parts when nothing is stored.
		if (PlayerPrefs.HasKey("Accessories" + code) && !PlayerPrefs.GetString("Accessories" + code).Equals(string.Empty))
		{
			Accessories obj = JsonMapper.ToObject<Accessories>(PlayerPrefs.GetString("Accessories" + code));
			level = obj.level;
			whitePart = obj.whitePart;
			greenPart = obj.greenPart;
			bluePart = obj.bluePart;
			pinkPart = obj.pinkPart;
		}
	}
	public int getHpBonus()
	{
		// Example: with 5 HP per level, level 0 gives 5 and level 3 gives 20.
		return (level + 1) * increaHpPerLevel;
	}
	public int getArmorBonus()
	{
		return (level + 1) * increaArmorPerLevel;
	}
	public double getCritalBonus()
	{
		return (level + 1) * increaCritalPerLevel;
	}
	public int getPower()
	{
		return (level + 1) * increaPowerPerLevel;
	}

	/// <summary>
	/// Adds exactly one part of obj's type and does not save; obj's code is not checked.
	/// </summary>
	public void addPart(AccessoriPart obj)
	{
		switch (obj.type)
		{
			case AccessoriPartType.WHITE:
				whitePart.numberHave = whitePart.numberHave + 1;
				break;
			case AccessoriPartType.GREEN:
				greenPart.numberHave = greenPart.numberHave + 1;
				break;
			case AccessoriPartType.BLUE:
				bluePart.numberHave = bluePart.numberHave + 1;
				break;
			case AccessoriPartType.PINK:
				pinkPart.numberHave = pinkPart.numberHave + 1;
				break;
		}
	}
	public void addPart(AccessoriPartType type, int amount)
	{
		switch (type)
		{
			case AccessoriPartType.WHITE:
				whitePart.numberHave = whitePart.numberHave + amount;
				break;
			case AccessoriPartType.GREEN:
				greenPart.numberHave = greenPart.numberHave + amount;
				break;
			case AccessoriPartType.BLUE:
				bluePart.numberHave = bluePart.numberHave + amount;
				break;
			case AccessoriPartType.PINK:
				pinkPart.numberHave = pinkPart.numberHave + amount;
				break;
		}
		// This overload saves after adding, as do the per-colour add methods below.
		saveToPref();
	}
	public void addWhitePart(int value)
	{
		whitePart.numberHave = whitePart.numberHave + value;
		saveToPref();
	}
	public void addGreenPart(int value)
	{
		greenPart.numberHave = greenPart.numberHave + value;
		saveToPref();
	}
	public void addBluePart(int value)
	{
		Debug.Log("================ " + value);
		bluePart.numberHave = bluePart.numberHave + value;
		saveToPref();
	}
	public void addPinkPart(int value)
	{
		pinkPart.numberHave = pinkPart.numberHave + value;
		saveToPref();
	}
}

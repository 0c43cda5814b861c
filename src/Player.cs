/*
 * Holds the player's stats and stores them as one JSON string under the INFOPLAYER PlayerPrefs
 * key. init loads that record, writing a default one first when it is missing. The add methods
 * change a field and save straight away. addExp derives the level from the DEFINE.EXP_LEVEL
 * thresholds and rebuilds HP, armor and power from it. The getAll methods add accessory bonuses
 * from AccessoriesWrapper.
 */
using UnityEngine;

[System.Serializable]
public class Player {
    public Player(string _name, int _level, int _exp, 
        int _hp, int _armor, double _crit, int _physical, int _power, 
        int _kill, int _death, int _headshot, int _support, int _win)
    {
        this.name = _name;
        this.level = _level;
        this.exp = _exp;
        this.HP = _hp;
        this.armor = _armor;
        this.critical = _crit;
        this.physical = _physical;
        this.power = _power;
        this.kill = _kill;
        this.death = _death;
        this.headShot = _headshot;
        this.support = _support;
        this.win = _win;
    }

    /// <summary>
    /// LitJson's ToObject in getData builds the record through this parameterless constructor.
    /// </summary>
    public Player()
    {

    }
    public string name { get; set; }
    public int level { get; set; }
    public int exp { get; set; }
    public int HP { get; set; }
    public int armor { get; set; }
    public double critical { get; set; }
    public int physical { get; set; }
    public int power { get; set; }
    public int kill { get; set; }
    public int death { get; set; }
    public int headShot { get; set; }
    public int support { get; set; }
    public int win { get; set; }

    public void init()
    {
        if (!PlayerPrefs.HasKey("INFOPLAYER"))
        {
            Player p = new Player("Tommy", 0, 0, 240, 50, 0.3f, 61, 50, 0, 0, 0, 0, 0);
            string json = LitJson.JsonMapper.ToJson(p);
            PlayerPrefs.SetString("INFOPLAYER", json);
            getData();
        }
        else
        {
            getData();
        }
    }
    /// <summary>
    /// Copies every field from the stored record into this instance, so callers keep their own
    /// object.
    /// </summary>
    private void getData()
    {
        string json = PlayerPrefs.GetString("INFOPLAYER");
        Player p = LitJson.JsonMapper.ToObject<Player>(json);
        this.name = p.name;
        this.exp = p.exp;
        this.level = p.level;
        this.HP = p.HP;
        this.armor = p.armor;
        this.critical = p.critical;
        this.physical = p.physical;
        this.power = p.power;
        this.kill = p.kill;
        this.death = p.death;
        this.headShot = p.headShot;
        this.support = p.support;
        this.win = p.win;
    }

    /// <summary>
    /// Level is one less than the index of the first threshold above the new total, or the last
    /// index when none is above it. With thresholds 0, 100, 300 and exp 150, index 2 is the first
    /// above, so level is 1: HP 252, armor 205, power 50. Experience below the first threshold
    /// gives level -1.
    /// </summary>
    public void addExp(int _val)
    {
        this.exp += _val;
        this.level = DEFINE.EXP_LEVEL.Count - 1;
        for (int i = 0; i < DEFINE.EXP_LEVEL.Count; i++)
        {
            if (DEFINE.EXP_LEVEL[i] > this.exp)
            {
                this.level = i - 1;
                break;
            }
        }

        HP = 240 + this.level*12;
        armor = 200 + this.level*5;
        power = this.level*50;
        saveData();
    }

    /// <summary>
    /// The fraction is total experience over the next level's threshold, not progress within the
    /// current level. The top level shows a full bar.
    /// </summary>
    public float getValueInSlide()
    {
        if (this.level >= DEFINE.EXP_LEVEL.Count - 1)
        {
            return 1f;
        }
        return (this.exp*1.0f)/DEFINE.EXP_LEVEL[this.level + 1];
    }

    public string getExpNext()
    {
        if (this.level < DEFINE.EXP_LEVEL.Count - 1)
        {
            return DEFINE.EXP_LEVEL[this.level + 1].ToString();
        }
        return "MAX";
    }

    public void saveData()
    {
        PlayerPrefs.SetString("INFOPLAYER", LitJson.JsonMapper.ToJson(this));
    }

    public void resetData()
    {
        if (PlayerPrefs.HasKey("INFOPLAYER"))
        {
            PlayerPrefs.DeleteKey("INFOPLAYER");
        }
    }

    public int getPower()
    {
        return power;
    }

    public int getHP()
    {
        return HP;
    }
    public int getAllHp() {
        AccessoriesWrapper wrapper = new AccessoriesWrapper();
        return HP + wrapper.getTotalHPBonus();
    }

    public int getAllArmor() {
        AccessoriesWrapper wrapper = new AccessoriesWrapper();
        return armor + wrapper.getTotalArmorBonus();
    }

    public double getAllCrit() {
        AccessoriesWrapper wrapper = new AccessoriesWrapper();
        return critical + wrapper.getTotalCritalBonus();
    }

    public int getArmor()
    {
        return armor;
    }

    public void addKill(int value)
    {
        kill += value;
        saveData();
    }

    public void addHeadShoot(int value)
    {
        headShot += value;
        saveData();
    }
    
    public void addWin(int value)
    {
        win += value;
        saveData();
    }

    /// <summary>
    /// Returns the win percentage truncated to a whole number: 3 wins and 1 death give 75. With no
    /// wins or deaths it returns 100.
    /// </summary>
    public float getWinRate()
    {
        if (death + win != 0)
        {
            return (int)(win * 100f / (death + win));
        }

        return 100;
    }

    public void addDead(int a)
    {
        this.death = death + a;
        this.saveData();
    }
}

/*
 * Snapshot of local progress for backup. init reads the bag, each owned gun's level, the GOLD
 * value and the player's experience. toJson serializes the snapshot with LitJson, and
 * DataSyncController reads the same shape back.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataToSave {
    public BagGun bagGun { get; set; }
    public Dictionary<string, int> GunLevel { get; set; }
    public int Gold;
    public int playerExp;

    public DataToSave()
    {
        GunLevel = new Dictionary<string, int>();
    }

    public void init()
    {
        bagGun = new BagGun();
        bagGun.init();

        foreach (string name in bagGun.OWNEDGUN)
        {
            GunUpgrade gun = new GunUpgrade();
            gun.name = name;
            gun.init();
            // Dictionary.Add throws if OWNEDGUN lists the same name twice.
            GunLevel.Add(name, gun.level);
        }

        Gold = PlayerPrefs.GetInt("GOLD");

        Player p = new Player();
        p.init();
        playerExp = p.exp;
    }

    public string toJson()
    {
        return LitJson.JsonMapper.ToJson(this);
    }
}

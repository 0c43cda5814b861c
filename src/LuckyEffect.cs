/*
 * A serializable effect with a code, Vietnamese and English names, and a percent; getName returns
 * the Vietnamese name only when the "LANGUAGE" pref is "VIE".
 */
using System;
using UnityEngine;

[Serializable]
public class LuckyEffect {
    public string code;
    public string nameVN;
    public string nameEN;
    public int percent;

    public LuckyEffect() {
    }
    
    public LuckyEffect(string code, string nameVN, string nameEn, int percent) {
        this.code = code;
        this.nameVN = nameVN;
        this.nameEN = nameEn;
        this.percent = percent;
    }

    public string getName() {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE")) {
            return nameVN;
        } else {
            return nameEN;
        }
    }
}

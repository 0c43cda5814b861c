/*
 * Reports whether the saved LANGUAGE player preference is exactly "VIE", case-sensitively.
 */
using System;
using UnityEngine;


public class Lang
{
    public static bool isVie()
    {
        return PlayerPrefs.GetString("LANGUAGE").Equals("VIE");
    }
}

/*
 * One star-granting objective of a level: a counter done measured against a target mustDone, with
 * Vietnamese and English labels and a code naming the kind of objective.
 */
using UnityEngine;

public class LevelAchi
{
    public string name { get; set; }

    public string nameEn { get; set; }

    public string code { get; set; }

    public int mustDone { get; set; }

    public int done { get; set; }

    public LevelAchi(string name,string nameEn,string code, int mustDone)
    {
        this.name = name;
        this.nameEn = nameEn;
        this.code = code;
        this.done = 0;
        this.mustDone = mustDone;
    }

    public LevelAchi(string code)
    {
        this.code = code;
    }

    public LevelAchi()
    {
    }

    /// <summary>
    /// Complete once the counter reaches the target; for example, mustDone 3 needs done of 3 or
    /// more.
    /// </summary>
    public bool isDone()
    {
        return done >= mustDone;
    }

    public void makeDone()
    {
        done = mustDone;
    }

    public string getName()
    {
        if (PlayerPrefs.GetString("LANGUAGE").Equals("VIE"))
        {
            return name;
        }
        else return nameEn;
    }

    public void clearAch()
    {
        done = 0;
    }
}

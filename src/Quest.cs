/*
 * Tracks a multi-chapter quest. done accumulates progress against the current chapter's target,
 * nextChapter advances once that target is met, and rewardGift pays out the current chapter's
 * gifts. English and Vietnamese names and descriptions are picked by Lang.isVie. savetoPref stores
 * the quest as JSON under its own code.
 */
using UnityEngine;
using System;

public class Quest
{
    public Quest()
    {
        done = 0;
        currentChapter = 0;
    }

    /// <summary>
    /// Fills placeholder texts built from the code. chapters must be assigned before getName,
    /// isDone or any chapter method is used.
    /// </summary>
    public Quest(string code)
    {
        this.code = code;
        desEn = "Description " + code;
        desVn = "Mieu ta " + code;
        nameEn = "Name " + code;
        nameVn = "Ten " + code;
    }

    public string code { get; set; }
    private string desEn { get; set; }
    private string desVn { get; set; }
    private string nameEn { get; set; }
    private string nameVn { get; set; }
    public QuestChapter[] chapters { get; set; }
    public int done { get; set; }
    public int currentChapter { get; set; }


    public void init()
    {

        if (PlayerPrefs.HasKey(this.code))
        {
           
        }
    }
    public void setDes(bool isVN, string str)
    {
        if (isVN)
        {
            this.desVn = str;
        }
        else
        {
            this.desEn = str;
        }
    }

    public void setName(bool isVN, string str)
    {
        if (isVN)
        {
            this.nameVn = str;
        }
        else
        {
            this.nameEn = str;
        }
    }

    /// <summary>
    /// A #VALUE token is replaced by the current chapter's target; with a target of 10, "Kill
    /// #VALUE" becomes "Kill 10".
    /// </summary>
    public string getDes()
    {
        if (Lang.isVie())
        {
            if (desVn.Contains("#VALUE"))
            {
                return desVn.Replace("#VALUE", getCurrentMustDone().ToString());
            } else
            {
                return desVn;
            }            
        }
        else
        {
            if (desEn.Contains("#VALUE"))
            {
                return desEn.Replace("#VALUE", getCurrentMustDone().ToString());
            }
            else
            {
                return desEn;
            }            
        }
    }

    /// <summary>
    /// Appends a one-based chapter counter: currentChapter 1 of 3 chapters gives "Name (2/3)".
    /// </summary>
    public string getName()
    {
        if (Lang.isVie())
        {
            return nameVn + " (" + (currentChapter + 1).ToString() + "/"+ chapters.Length.ToString()+ ")";
        }
        else
        {
            return nameEn + " (" + (currentChapter + 1).ToString() + "/" + chapters.Length.ToString() + ")";
        }
    }

    public void addDone(int amount)
    {
        this.done += amount;
    }

    public bool isDone()
    {
        return this.done >= this.chapters[currentChapter].getMustDone();
    }

    /// <summary>
    /// Advances only when the target is met and a later chapter exists. done is not cleared here,
    /// so it keeps counting toward the next chapter's target.
    /// </summary>
    public void nextChapter()
    {
        if (currentChapter < chapters.Length - 1 && isDone())
        {
            this.currentChapter += 1;
        }
    }

    public bool isDoneAllChapter()
    {
        return currentChapter == chapters.Length -1 && isDone();
    }

    public void rewardGift()
    {
        chapters[currentChapter].rewardGift();
    }

    public QuestChapter getCurrentChapter()
    {
        return this.chapters[this.currentChapter];
    }

    public int getCurrentMustDone()
    {
        return this.getCurrentChapter().getMustDone();
    }

    public string getCurrentProccess()
    {
        return (string.Empty) + this.done + "/" + this.getCurrentMustDone();
    }

    public void savetoPref()
    {
        PlayerPrefs.SetString(this.code, LitJson.JsonMapper.ToJson(this));
    }
}

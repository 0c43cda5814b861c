/*
 * Base quest gift with a code, an amount and a rewarded flag. Subclasses override reward to grant
 * something, and reset clears the flag so the gift can be granted again.
 */
using UnityEngine;

public class GiftForQuest
{
    public GiftForQuest()
    {

    }
    public GiftForQuest(string code, int amount)
    {
        this.code = code;
        this.amount = amount;
        this.rewarded = false;
    }
    public string code { get; set; }
    public int amount { get; set; }
    public bool rewarded { get; set; }

    public virtual void reward()
    {
        rewarded = true;
    }

    public void reset()
    {
        rewarded = false;
    }
}

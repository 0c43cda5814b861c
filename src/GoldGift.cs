/*
 * Quest gift that passes its amount to TopController's setGold. With no TopController instance,
 * the gift is still marked rewarded but no gold is given.
 */
using UnityEngine;

public class GoldGift : GiftForQuest
{
    public GoldGift()
    {

    }
    public GoldGift(int amount)
    {
        this.code = "GOLD";
        this.amount = amount;
    }

    public override void reward()
    {
        if (!rewarded)
        {
            if (TopController.ins != null)
            {
                TopController.ins.setGold(this.amount);
            }
            rewarded = true;
        }
    }
}

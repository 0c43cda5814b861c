/*
 * Quest gift that loads the saved player and adds its amount as experience through addExp, which
 * also saves. It then marks itself rewarded, so later calls do nothing.
 */
using UnityEngine;

public class EXPGift : GiftForQuest
{
    public EXPGift()
    {

    }
    public EXPGift(int amount)
    {
        this.code = "EXP";
        this.amount = amount;
    }

    public override void reward()
    {
        if (!rewarded)
        {
            Player p = new Player();
            p.init();
            p.addExp(this.amount);
            rewarded = true;
        }
    }
}

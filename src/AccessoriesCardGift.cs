/*
 * Quest gift that adds an amount of accessory parts, with a given part type and code, through a
 * new AccessoriesWrapper. The rewarded flag stops later reward calls from adding them again.
 */
using UnityEngine;

public class AccessoriesCardGift : GiftForQuest
{

    public AccessoriesCardGift()
    {

    }
    public AccessoriesCardGift(AccessoriPartType type, string accCode, int amount)
    {
        this.code = "AccessoriCard";
        this.type = type;
        this.accCode = accCode;
        this.amount = amount;
    }
    public AccessoriPartType type { get; set; }

    public string accCode { get; set; }

    public override void reward()
    {
        if (!rewarded)
        {
            AccessoriesWrapper wrapper = new AccessoriesWrapper();
            wrapper.addPart(accCode, amount, type);
            rewarded = true;
        }
    }
}

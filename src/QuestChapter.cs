/*
 * One stage of a quest. mustDone is its target count, and rewardGift pays all its gifts together;
 * the gift classes check their rewarded flag, so repeated calls do not pay twice. isRewardAll is
 * true once every gift is claimed, and also for an empty array.
 */
using UnityEngine;

public class QuestChapter
{
    public QuestChapter(int mustDone)
    {
        this.mustDone = mustDone;
        this.done = false;
    }

    protected int mustDone { get; set; }
    public GiftForQuest[] gifts { get; set; }
    public bool done { get; set; }

    public int getMustDone()
    {
        return mustDone;
    }

    public GiftForQuest[] getGift()
    {
        return gifts;
    }

    public void rewardGift()
    {
        for (int i = 0; i < gifts.Length; i++)
        {
            gifts[i].reward();
        }
    }

    public bool isRewardAll()
    {
        foreach (GiftForQuest item in gifts)
        {
            if (!item.rewarded)
            {
                return false;
            }
        }

        return true;
    }
}

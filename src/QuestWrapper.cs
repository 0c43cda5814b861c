/*
 * Holds the current day's quests, keyed by code. When TimeHelper reports a new local day, the
 * constructor points D at QuestDefine.QuestDefault. Otherwise it rebuilds each of the seven quests
 * from the JSON saved in PlayerPrefs under its code. addDone looks a quest up by code and passes
 * the amount on to it.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class QuestWrapper
{
    public Dictionary<string, Quest> D;
    public QuestWrapper()
    {
        D = new Dictionary<string, Quest>();
        if (TimeHelper.isNewDayLocal())
        {
            reset();
        }
        else
        {
            D.Add("LOGIN_TODAY", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("LOGIN_TODAY")));
            D.Add("WIN_TODAY", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("WIN_TODAY")));
            D.Add("UPGRADE_ACC", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("UPGRADE_ACC")));
            D.Add("UPGRADE_GUN", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("UPGRADE_GUN")));
            D.Add("KILL", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("KILL")));
            D.Add("KILL_COMMANDER", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("KILL_COMMANDER")));
            D.Add("PLAY", JsonMapper.ToObject<Quest>(PlayerPrefs.GetString("PLAY")));
        }
    }

    private void reset()
    {
        // This is a reference assignment, so D and QuestDefault become the same dictionary, and
        // addDone changes the shared default Quest objects.
        D = QuestDefine.QuestDefault;
    }

    public void addDone(string code, int amount)
    {
        // The dictionary indexer throws KeyNotFoundException when the code is not one of the seven
        // keys.
        Quest quest = D[code];
        quest.addDone(amount);
    }
}

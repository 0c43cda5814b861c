/*
 * A Quest subtype whose reset method currently does nothing.
 */
using UnityEngine;

public class DailyQuest : Quest
{
    private const string lastDay = "";
    public DailyQuest()
    {

    }
    public void reset()
    {
        
    }
}

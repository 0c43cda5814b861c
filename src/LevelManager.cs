/*
 * Loads the chosen map and level from the SELECTMAP and SELECTLEVEL preferences at start; init
 * runs on the map before its levels list is indexed.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public LevelOfMap THISLEVEL;
    public Map THISMAP;
    void Start()
    {
        int selectMap = PlayerPrefs.GetInt("SELECTMAP");
        int selectLevel = PlayerPrefs.GetInt("SELECTLEVEL");
        THISMAP = new Map(selectMap);
        THISMAP.init();
        THISLEVEL = THISMAP.levels[selectLevel];
    }

    void Update()
    {

    }
}

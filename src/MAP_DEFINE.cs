/*
 * Defines the default content of the four maps: each DEF_MAP method builds ten levels, each with
 * three objectives, a thumbnail key and a rising star threshold, and wraps them in a Map with
 * Vietnamese and English names and the stars needed to open the map. The private factories create
 * fresh LevelAchi objects, turning a number into both the label text and the target count.
 * Map.init calls these only when no saved copy exists under its PlayerPrefs key, so edits here
 * reach only players without a save.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic; 


public  class MAP_DEFINE
{
    public LevelAchi la = new LevelAchi(); 

	/// <summary>
	/// First map: starUnlockMap is 0, and its levels need 0 up to 18 stars; for example, the fourth
	/// level (index 3) needs 5.
	/// </summary>
	public static Map DEF_MAP1()
	{
        List<LevelOfMap> l1 = new List<LevelOfMap>();
        // Every level in all four maps lists KILLALL first; the arguments are the objectives,
        // Vietnamese name, English name, description, thumbnail key and stars to unlock.
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(3), makeHeadShot(1)}, "Nhiệm vụ mới","New mission", string.Empty, "map1", 0));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeUseHp(1), makeUseSniperGun()}, "Tây á", "West Asia", string.Empty, "map1", 2));
        // Objectives repeat across levels with different numbers, such as the HP threshold of 70
        // here and of 60 and 65 later in this map.
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithMoreHP(70), makeCompleteWithLowerM(3)}, "Khu phố bỏ hoang ", "Deserted neighborhood", string.Empty, "map2", 3));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(2), makeUseSniperGun()}, "Sở chỉ huy","Headquarters", string.Empty, "map3", 5));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(3), makeHeadShot(2)}, "Kế hoạch của Charlie", "Charlie's plan", string.Empty, "map3", 8));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeUseMachineGun(), makeHeadShot(3)}, "Du kích", "Guerrilla", string.Empty, "map1", 10));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithMoreHP(70), makeUseSniperGun()}, "Thọc sâu", "Plunging Deep", string.Empty, "map2", 12));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeHeadShot(3), makeCompleteWithMoreHP(60)}, "Gặp lại tên đầu sỏ", "Meet the masterminds", string.Empty, "map3", 14));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(4), makeCompleteWithMoreHP(65)}, "Tiêu diệt", "Extermination", string.Empty, "map2", 16));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(5), makeHeadShot(3)}, "Bắt sống","Arrest", string.Empty, "map3", 18));
        // The last argument is the map's unlock star count, stored in starUnlockMap; the Map
        // constructor leaves the map unlocked and sets its three gift flags to false.
        return new Map("Tây Á", "West Asia", l1, 0);        
	}

	/// <summary>
	/// Second map needs 22 stars, and its level thresholds rise evenly by 2, from 0 to 18.
	/// </summary>
	public static Map DEF_MAP2()
	{
		List<LevelOfMap> l1 = new List<LevelOfMap>(); 
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithMoreHP(80), makeCompleteWithLowerM(4)}, "Lần theo dấu vết","Tracing", string.Empty, "map1", 0));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeUseHp(1), makeUseSniperGun()}, "Tiến vào rừng già","Entering the jungle", string.Empty, "map2", 2));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(3), makeUseHp(1)}, "Thu thập", "Collect", string.Empty, "map3", 4));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithMoreHP(75), makeUseMachineGun()}, "Phát hiện mới","The new findings", string.Empty, "map1", 6));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeHeadShot(4), makeUseSniperGun()}, "Lính gác","Sentinel", string.Empty, "map2", 8));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(4), makeCompleteWithMoreHP(70)}, "Bại lộ","Exposed", string.Empty, "map3", 10));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithMoreHP(60), makeUseMachineGun()}, "Tên chỉ huy","The commander", string.Empty, "map1", 12));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(4), makeHeadShot(3)}, "Trốn thoát","Escape", string.Empty, "map1", 14));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeHeadShot(4), makeCompleteWithMoreHP(55)}, "Quét sạch","Clean all", string.Empty, "map1", 16));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(5), makeUseMachineGun()}, "Trở về","Come back", string.Empty, "map1", 18));
        return new Map("Rừng sâu", "Old forest", l1, 22);
	}

	/// <summary>
	/// Third map needs 23 stars; as in the second, level thresholds run 0, 2, 4 up to 18.
	/// </summary>
	public static Map DEF_MAP3()
	{
		List<LevelOfMap> l1 = new List<LevelOfMap>(); 
		l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithLowerM(1), makeCompleteWithMoreHP(50)}, "Phát súng đầu tiên","First shot", string.Empty, "map1", 0));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeKillStreak(2), makeHeadShot(2) }, "Tiến sâu","Enters deep", string.Empty, "map2", 2));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(3), makeHeadShot(2)}, "Điều tra", "Investigate", string.Empty, "map3", 4));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeUseMachineGun(), makeHeadShot(3)}, "Đêm đen", "Dark night", string.Empty, "map1", 6));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeUseSniperGun(), makeUseHp(1)}, "Dấu vết mới","New tracks", string.Empty, "map2", 8));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(4), makeHeadShot(3)}, "Báo động", "Alarm", string.Empty, "map3", 10));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeCompleteWithLowerM(3), makeCompleteWithMoreHP(70)}, "Cắt liên lạc","Cut contacts", string.Empty, "map1", 12));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeKillStreak(5), makeCompleteWithMoreHP(60)}, "Căn cứ phía sau","Pursuant to the rear", string.Empty, "map1", 14));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeHeadShot(4), makeUseHp(2)}, "Phục kích","Ambush", string.Empty, "map1", 16));
        l1.Add(new LevelOfMap(new LevelAchi[]{makeKillAll(), makeHeadShot(5), makeKillStreak(6)}, "Thử thách mới", "New challenge", string.Empty, "map1", 18));
        return new Map("Căn cứ xưa", "Old Pursuant", l1, 23);
	}

    /// <summary>
    /// Fourth map needs 25 stars and uses the same 0 to 18 level thresholds; its second and fourth
    /// levels share the same sniper and health-potion objectives.
    /// </summary>
    public static Map DEF_MAP4()
    {
        List<LevelOfMap> l1 = new List<LevelOfMap>();
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeHeadShot(1), makeKillStreak(3) }, "Chạy đua","Race", string.Empty, "map1", 0));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeUseSniperGun(), makeUseHp(1) }, "Xưởng sản xuất","The factory", string.Empty, "map1", 2));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeCompleteWithLowerM(3), makeCompleteWithMoreHP(70) }, "Mệnh lệnh cuối cùng", "The last command", string.Empty, "map2", 4));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeUseSniperGun(), makeUseHp(1) }, "Ngăn chặn","Prevent", string.Empty, "map3", 6));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeHeadShot(2), makeKillStreak(3) }, "Sống còn","Survival", string.Empty, "map3", 8));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeUseMachineGun(), makeHeadShot(3) }, "Truy quét", "Sweeps", string.Empty, "map1", 10));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeCompleteWithMoreHP(70), makeUseSniperGun() }, "Không ai được sống", "No one was living", string.Empty, "map2", 12));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeHeadShot(3), makeCompleteWithMoreHP(60) }, "Những tên tội phạm cuối cùng","The final criminals", string.Empty, "map3", 14));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeKillStreak(4), makeCompleteWithMoreHP(65) }, "Trận chiến lớn","Greate battle", string.Empty, "map2", 16));
        l1.Add(new LevelOfMap(new LevelAchi[] { makeKillAll(), makeKillStreak(5), makeHeadShot(3) }, "Phát súng cuôi cùng","Last Shoot", string.Empty, "map3", 18));
        return new Map("Xưởng sản xuất", "The factory", l1, 25);
    }

    /// <summary>
    /// Each factory call returns a new instance, so no two levels share objective progress, and
    /// done starts at 0 through the four-argument constructor.
    /// </summary>
    private static LevelAchi makeKillAll()
    {
        return new LevelAchi("Tiêu diệt toàn bộ địch","Destroy all enemies", "KILLALL", 1);
    }

    /// <summary>
    /// The number sets both the label and the target: 3 gives "Kill 3 enemies in a row" with
    /// mustDone 3.
    /// </summary>
    private static LevelAchi makeKillStreak(int number)
    {
        return new LevelAchi("Hạ "+number+" tên địch liên tiếp", "Kill "+ number + " enemies in a row", "KILLSTREAK", number);
    }

    /// <summary>
    /// Same pattern with code HEADSHOT; makeHeadShot(2) needs done of at least 2.
    /// </summary>
    private static LevelAchi makeHeadShot(int number)
    {
        return new LevelAchi("Nát gáo " + number + " tên địch", "Headshot " + number + " times", "HEADSHOT", number);
    }

    private static LevelAchi makeShotGasTank(int number)
    {
        return new LevelAchi(string.Empty,"Shoot "+number + " gas tank exploisve", "GASTANK", number);
    }

    /// <summary>
    /// Weapon-restriction objectives are pass or fail, so their target is 1 and done of 1 completes
    /// them.
    /// </summary>
    private static LevelAchi makeUseMachineGun()
    {
        return new LevelAchi("Chỉ sử dụng súng trường", "Only use machine gun", "MACHINEGUN", 1);
    }

    private static LevelAchi makeUseSniperGun()
    {
        // SNIPERGUN has the same form as MACHINEGUN, so the two restrictions differ only by code
        // and label.
        return new LevelAchi("Chỉ sử dụng súng ngắm", "Only use sniper gun", "SNIPERGUN", 1);
    }
    
    /// <summary>
    /// Here the number is a limit rather than a count: makeCompleteWithLowerM(3) stores 3 as
    /// mustDone, and isDone is true only once done reaches 3, for instance after makeDone.
    /// </summary>
    private static LevelAchi makeCompleteWithLowerM(int number)
    {
        return new LevelAchi("Hoàn thành với ít hơn " + number+" phút","Complete with lower "+number + " minutes",  "MINUTE", number);
    }

    /// <summary>
    /// Also a threshold, in percent of HP: 70 becomes mustDone 70 under code HP.
    /// </summary>
    private static LevelAchi makeCompleteWithMoreHP(int number)
    {
        return new LevelAchi("Còn nhiều hơn "+number+" % máu","Complete with more than "+number +" % HP",  "HP", number); 
    }

    /// <summary>
    /// A count again: makeUseHp(2) needs done of 2 or more.
    /// </summary>
    private static LevelAchi makeUseHp(int number)
    {
        return new LevelAchi("Sử dụng bình máu "+number+" lần","Use HP "+number + " times",  "USEHP", number);
    }

    
}

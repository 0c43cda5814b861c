/*
 * Builds the built-in daily quests. Each QuestNDefault factory creates a new Quest with its code,
 * a name and a description for both values of the flag passed to setName and setDes, and an array
 * of chapters, each made from an integer and given gold and sometimes EXP gifts. The static
 * constructor runs every factory once and stores the results in QuestDefault, keyed by the same
 * code strings. Because C# runs a static constructor before the class is first used, QuestDefault
 * is filled before any caller can read it.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class QuestDefine
{
    /// <summary>
    /// The shared table of default quests. It is public and writable, so every holder of this
    /// dictionary sees changes made to its Quest objects.
    /// </summary>
    public static Dictionary<string, Quest> QuestDefault;
    /// <summary>
    /// Has a single chapter with one 500 gold gift, and its texts carry no #VALUE marker, unlike
    /// the other quests.
    /// </summary>
    public static Quest Quest1Default()
    {
        // Each call creates new Quest, chapter and gift objects, so two calls never share state.
        Quest quest = new Quest();
        quest.code = "LOGIN_TODAY";
        quest.setDes(false, "First login in today");
        quest.setDes(true, "Lan dai dang nhap trong ngay");
        quest.setName(false, "Login get gift");
        quest.setName(true, "Dang nhap nhan qua");
        quest.chapters = new QuestChapter[1];
        quest.chapters[0] = new QuestChapter(1);
        quest.chapters[0].gifts = new GiftForQuest[1];
        quest.chapters[0].gifts[0] = new GoldGift(500);
        return quest;
    }

    /// <summary>
    /// Four chapters built from 3, 5, 8 and 11, each paying 100 gold per unit of that integer: 300,
    /// 500, 800 and 1100.
    /// </summary>
    public static Quest Quest2Default()
    {
        Quest quest = new Quest();
        quest.code = "WIN_TODAY";
        quest.setDes(false, "Win #VALUE games");
        quest.setDes(true, "Chien thang #VALUE lan");
        quest.setName(false, "The champion");
        quest.setName(true, "Nguoi chien thang");
        // The array length must match the number of chapters filled below; any slot that is not
        // filled stays null.
        quest.chapters = new QuestChapter[4];
        quest.chapters[0] = new QuestChapter(3);
        quest.chapters[0].gifts = new GiftForQuest[1];
        quest.chapters[0].gifts[0] = new GoldGift(300);
        quest.chapters[1] = new QuestChapter(5);
        quest.chapters[1].gifts = new GiftForQuest[1];
        quest.chapters[1].gifts[0] = new GoldGift(500);
        quest.chapters[2] = new QuestChapter(8);
        quest.chapters[2].gifts = new GiftForQuest[1];
        quest.chapters[2].gifts[0] = new GoldGift(800);
        quest.chapters[3] = new QuestChapter(11);
        quest.chapters[3].gifts = new GiftForQuest[1];
        quest.chapters[3].gifts[0] = new GoldGift(1100);
        return quest;
    }

    /// <summary>
    /// Four chapters built from 1, 3, 5 and 8, each with two gifts: gold at 100 per unit (100, 300,
    /// 500, 800) in slot 0, and a flat 100 EXP in slot 1.
    /// </summary>
    public static Quest Quest3Default()
    {
        Quest quest = new Quest();
        quest.code = "UPGRADE_ACC";
        quest.setDes(false, "Upgrade accessories #VALUE times");
        quest.setDes(true, "Nang cap phu kien #VALUE lan");
        quest.setName(false, "Super accessories");
        quest.setName(true, "Phu kien sieu cap");
        quest.chapters = new QuestChapter[4];
        quest.chapters[0] = new QuestChapter(1);
        quest.chapters[0].gifts = new GiftForQuest[2];
        quest.chapters[0].gifts[0] = new GoldGift(100);
        quest.chapters[0].gifts[1] = new EXPGift(100);
        quest.chapters[1] = new QuestChapter(3);
        quest.chapters[1].gifts = new GiftForQuest[2];
        quest.chapters[1].gifts[0] = new GoldGift(300);
        quest.chapters[1].gifts[1] = new EXPGift(100);
        quest.chapters[2] = new QuestChapter(5);
        quest.chapters[2].gifts = new GiftForQuest[2];
        quest.chapters[2].gifts[0] = new GoldGift(500);
        quest.chapters[2].gifts[1] = new EXPGift(100);
        quest.chapters[3] = new QuestChapter(8);
        quest.chapters[3].gifts = new GiftForQuest[2];
        quest.chapters[3].gifts[0] = new GoldGift(800);
        quest.chapters[3].gifts[1] = new EXPGift(100);
        return quest;
    }

    /// <summary>
    /// Uses the same chapter and gift table as Quest3Default; only the code and the texts differ.
    /// Each factory builds its own objects, so changing one table does not affect the other.
    /// </summary>
    public static Quest Quest4Default()
    {
        Quest quest = new Quest();
        quest.code = "UPGRADE_GUN";
        quest.setDes(false, "Upgrade gun #VALUE times");
        quest.setDes(true, "Nang cap sung #VALUE lan");
        quest.setName(false, "Modern weapons");
        quest.setName(true, "Vu khi toi tan");
        quest.chapters = new QuestChapter[4];
        quest.chapters[0] = new QuestChapter(1);
        quest.chapters[0].gifts = new GiftForQuest[2];
        quest.chapters[0].gifts[0] = new GoldGift(100);
        quest.chapters[0].gifts[1] = new EXPGift(100);
        quest.chapters[1] = new QuestChapter(3);
        quest.chapters[1].gifts = new GiftForQuest[2];
        quest.chapters[1].gifts[0] = new GoldGift(300);
        quest.chapters[1].gifts[1] = new EXPGift(100);
        quest.chapters[2] = new QuestChapter(5);
        quest.chapters[2].gifts = new GiftForQuest[2];
        quest.chapters[2].gifts[0] = new GoldGift(500);
        quest.chapters[2].gifts[1] = new EXPGift(100);
        quest.chapters[3] = new QuestChapter(8);
        quest.chapters[3].gifts = new GiftForQuest[2];
        quest.chapters[3].gifts[0] = new GoldGift(800);
        quest.chapters[3].gifts[1] = new EXPGift(100);
        return quest;
    }

    /// <summary>
    /// Five chapters built from 10, 30, 50, 80 and 100 with gold 100, 250, 450, 800 and 1000. The
    /// gold is not a fixed multiple of the chapter integer, so each pair has to be edited by hand.
    /// </summary>
    public static Quest Quest5Default()
    {
        Quest quest = new Quest();
        quest.code = "KILL";
        quest.setDes(false, "Kill #VALUE enemies");
        quest.setDes(true, "Tieu diet #VALUE dich");
        quest.setName(false, "Clear");
        quest.setName(true, "Truy quet");
        quest.chapters = new QuestChapter[5];
        quest.chapters[0] = new QuestChapter(10);
        quest.chapters[0].gifts = new GiftForQuest[1];
        quest.chapters[0].gifts[0] = new GoldGift(100);
        quest.chapters[1] = new QuestChapter(30);
        quest.chapters[1].gifts = new GiftForQuest[1];
        quest.chapters[1].gifts[0] = new GoldGift(250);
        quest.chapters[2] = new QuestChapter(50);
        quest.chapters[2].gifts = new GiftForQuest[1];
        quest.chapters[2].gifts[0] = new GoldGift(450);
        quest.chapters[3] = new QuestChapter(80);
        quest.chapters[3].gifts = new GiftForQuest[1];
        quest.chapters[3].gifts[0] = new GoldGift(800);
        quest.chapters[4] = new QuestChapter(100);
        quest.chapters[4].gifts = new GiftForQuest[1];
        quest.chapters[4].gifts[0] = new GoldGift(1000);
        return quest;
    }

    /// <summary>
    /// Five chapters built from 5, 7, 10, 12 and 15, each paying 100 gold per unit: 500 up to 1500.
    /// </summary>
    public static Quest Quest6Default()
    {
        Quest quest = new Quest();
        quest.code = "KILL_COMMANDER";
        quest.setDes(false, "Kill #VALUE commander");
        quest.setDes(true, "Tieu diet #VALUE chi huy");
        quest.setName(false, "The commander");
        quest.setName(true, "Ke chi huy");
        quest.chapters = new QuestChapter[5];
        quest.chapters[0] = new QuestChapter(5);
        quest.chapters[0].gifts = new GiftForQuest[1];
        quest.chapters[0].gifts[0] = new GoldGift(500);
        quest.chapters[1] = new QuestChapter(7);
        quest.chapters[1].gifts = new GiftForQuest[1];
        quest.chapters[1].gifts[0] = new GoldGift(700);
        quest.chapters[2] = new QuestChapter(10);
        quest.chapters[2].gifts = new GiftForQuest[1];
        quest.chapters[2].gifts[0] = new GoldGift(1000);
        quest.chapters[3] = new QuestChapter(12);
        quest.chapters[3].gifts = new GiftForQuest[1];
        quest.chapters[3].gifts[0] = new GoldGift(1200);
        quest.chapters[4] = new QuestChapter(15);
        quest.chapters[4].gifts = new GiftForQuest[1];
        quest.chapters[4].gifts[0] = new GoldGift(1500);
        return quest;
    }

    /// <summary>
    /// Four chapters built from 6, 10, 16 and 25 with gold 500, 1000, 1600 and 2500; every chapter
    /// pays 100 per unit except the first, which pays 500 rather than 600.
    /// </summary>
    public static Quest Quest7Default()
    {
        Quest quest = new Quest();
        quest.code = "PLAY";
        quest.setDes(false, "Play #VALUE times");
        quest.setDes(true, "Choi #VALUE tran");
        quest.setName(false, "Nonstop training");
        quest.setName(true, "Khong ngung nghi");
        quest.chapters = new QuestChapter[4];
        quest.chapters[0] = new QuestChapter(6);
        quest.chapters[0].gifts = new GiftForQuest[1];
        quest.chapters[0].gifts[0] = new GoldGift(500);
        quest.chapters[1] = new QuestChapter(10);
        quest.chapters[1].gifts = new GiftForQuest[1];
        quest.chapters[1].gifts[0] = new GoldGift(1000);
        quest.chapters[2] = new QuestChapter(16);
        quest.chapters[2].gifts = new GiftForQuest[1];
        quest.chapters[2].gifts[0] = new GoldGift(1600);
        quest.chapters[3] = new QuestChapter(25);
        quest.chapters[3].gifts = new GiftForQuest[1];
        quest.chapters[3].gifts[0] = new GoldGift(2500);
        return quest;
    }
    /// <summary>
    /// The keys repeat the code each factory sets, and QuestWrapper looks quests up by these same
    /// strings, so the three must stay in step. Dictionary.Add throws on a duplicate key, and an
    /// exception here makes the whole class unusable.
    /// </summary>
    static QuestDefine()
    {
        Dictionary<string, Quest> collection = new Dictionary<string, Quest>();
        collection.Add("LOGIN_TODAY", Quest1Default());
        collection.Add("WIN_TODAY", Quest2Default());
        collection.Add("UPGRADE_ACC", Quest3Default());
        collection.Add("UPGRADE_GUN", Quest4Default());
        collection.Add("KILL", Quest5Default());
        collection.Add("KILL_COMMANDER", Quest6Default());
        collection.Add("PLAY", Quest7Default());

        // The field is assigned only after all seven quests are added, so QuestDefault is never
        // seen half filled.
        QuestDefault = collection;
    }
}

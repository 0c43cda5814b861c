/*
 * Daily gift, free-gold video, monthly mailbox attendance and step gifts, daily quests and quest
 * rewards. Each test starts the menu afresh. Some tests seed PlayerPrefs in a before-hook, because
 * the gift screens read them when they open. Wealth captures gold, experience and white helmet
 * parts as one tuple, so "nothing was paid" becomes a single tuple comparison. Days builds the
 * 31-entry attendance string the mailbox stores.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GiftTests
	{
		/// <summary>Gold, experience and white helmet parts: everything a gift can pay.</summary>
		static (int gold, int exp, int parts) Wealth()
		{
			Player p = new Player();
			p.init();
			return (PlayerPrefs.GetInt("GOLD"), p.exp, new AccessoriesWrapper().D[DEFINE.HELMET].whitePart.numberHave);
		}

		static string Days(params int[] yes)
		{
			// Day d is written at position d of 31 comma-separated entries. For example, Days(3)
			// gives "No,No,Yes" followed by 28 "No".
			return string.Join(",", Enumerable.Range(1, 31).Select(d => yes.Contains(d) ? "Yes" : "No"));
		}

		[Fact]
		public void DailyGiftAddsTheDrawnGoldAndStoresTheDay()
		{
			Play.Start();
			string shown = Play.Do("UIController.receiveGiftDaily", "show");
			// The drawn amount is the text between "txtGiftValue: +" and the end of that line.
			int drawn = int.Parse(shown.Split("txtGiftValue: +")[1].Split('\n')[0].Trim());
			Play.Do("UIController.finishAnimation", "UIController.acceptGift");
			Assert.Equal(5500 + drawn, PlayerPrefs.GetInt("GOLD"));
			DateTime now = DateTime.Now;
			// The gift day is stored as day/month/year with no zero padding.
			Assert.Equal(now.Day + "/" + now.Month + "/" + now.Year, PlayerPrefs.GetString("dk3_timeofgift"));
			Assert.Contains((5500 + drawn).ToString(), Play.Do("show"));
		}

		[Fact]
		public void DailyGiftIsOfferedOnlyOnANewDay()
		{
			// The small gift is offered only when the stored day differs from today. Yesterday's
			// date brings it back.
			Play.Start(before: () => PlayerPrefs.SetString("dk3_timeofgift", DateTime.Now.Day + "/" + DateTime.Now.Month + "/" + DateTime.Now.Year));
			Assert.Null(Play.Find("home/smallGiftDaily"));
			DateTime yesterday = DateTime.Now.AddDays(-1);
			Play.Start(before: () => PlayerPrefs.SetString("dk3_timeofgift", yesterday.Day + "/" + yesterday.Month + "/" + yesterday.Year));
			Assert.True(Play.Find("home/smallGiftDaily").activeSelf);
		}

		[Fact]
		public void FreeGoldVideoAdds100AndShowsIt()
		{
			Play.Start();
			// The true argument opens the free-gold dialog. Watching the video adds 100 gold and
			// closes it.
			Play.Do("UIController.freeGoldDialogController true", "freeGoldDialog.watchVideo");
			Assert.Equal(5600, PlayerPrefs.GetInt("GOLD"));
			Assert.Null(Play.Find("freeGoldDialog"));
			Assert.Contains("freeGoldGift/goldBonus: 100", Play.Do("show"));
		}

		[Fact]
		public void MailboxCountsTodayOnceAndPaysItsGiftOnce()
		{
			Play.Start();
			(int gold, int exp, int parts) start = Wealth();
			// Opening the mailbox marks today, pays its gift and sets the count to 1. Opening it
			// again the same day pays nothing and leaves the count at 1.
			Play.Do("UIController.showMailBox");
			(int gold, int exp, int parts) paid = Wealth();
			Assert.NotEqual(start, paid);
			Assert.Equal(1, MonthGiftController.ins.totalAttandance);
			Assert.Equal(Days(DateTime.Now.Day), PlayerPrefs.GetString(DEFINE.ATTENDANCE_EVERYDAY));
			Play.Do("effect.received", "UIController.showMailBox");
			Assert.Equal(paid, Wealth());
			Assert.Equal(1, MonthGiftController.ins.totalAttandance);
			Assert.Null(Play.Find("giftPopup"));

			// The video repeats the day's gift, so each of the three gains equals the first
			// payment.
			Play.Do("mailboxDialog.watchVideo");
			(int gold, int exp, int parts) more = Wealth();
			Assert.Equal((paid.gold - start.gold, paid.exp - start.exp, paid.parts - start.parts), (more.gold - paid.gold, more.exp - paid.exp, more.parts - paid.parts));
		}

		[Fact]
		public void StepGiftIsPaidOnceWhenItsCountIsReachedAndANewMonthStartsAgain()
		{
			DateTime now = DateTime.Now;
			// Two days of this month other than today are marked beforehand. With today added, the
			// count is 3.
			int[] before = Enumerable.Range(1, 31).Where(d => d != now.Day).Take(2).ToArray();
			Play.Start("0", () =>
			{
				// Storing this month and year as the first day keeps the mailbox from starting a
				// new month.
				PlayerPrefs.SetString(DEFINE.FIRSTDAYINMONTH, now.Month + "/" + now.Year);
				PlayerPrefs.SetString(DEFINE.ATTENDANCE_EVERYDAY, Days(before));
				PlayerPrefs.SetString(DEFINE.ATTENDANCE_STEP, "No,No,No,No,No");
			});
			Play.Do("UIController.showMailBox", "effect.received");
			Assert.Equal(3, MonthGiftController.ins.totalAttandance);
			int gold = PlayerPrefs.GetInt("GOLD");
			// Step 2 needs more attended days than 3, so it has no receive button. Step 1 pays 500
			// gold and marks the first of the five step flags.
			Play.Do("step2.onSelected");
			Assert.Null(Play.Find("btnRecevice"));
			Play.Do("step1.onSelected", "mailboxDialog.recevice");
			Assert.Equal(gold + 500, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal("Yes,No,No,No,No", PlayerPrefs.GetString(DEFINE.ATTENDANCE_STEP));
			Assert.Contains("effect/txtVal: 500 gold", Play.Do("show"));
			Play.Do("effect.recevied2", "UIController.showMailBox", "step1.onSelected");
			Assert.Null(Play.Find("btnRecevice"));

			Play.Start("0", () =>
			{
				// "13/1999" never matches the current month, so a new month starts. Only today is
				// counted and every step flag is cleared.
				PlayerPrefs.SetString(DEFINE.FIRSTDAYINMONTH, "13/1999");
				PlayerPrefs.SetString(DEFINE.ATTENDANCE_EVERYDAY, Days(Enumerable.Range(1, 31).ToArray()));
				PlayerPrefs.SetString(DEFINE.ATTENDANCE_STEP, "Yes,Yes,Yes,Yes,Yes");
			});
			Play.Do("UIController.showMailBox");
			Assert.Equal(1, MonthGiftController.ins.totalAttandance);
			Assert.Equal("No,No,No,No,No", PlayerPrefs.GetString(DEFINE.ATTENDANCE_STEP));
		}

		[Fact]
		public void QuestsSavedTodayAreKeptAndANewDayStartsTheDefaults()
		{
			Play.Start();
			// Each default quest is stored as done 2. A LASTDAY of today keeps the stored quests.
			// Yesterday makes QuestWrapper hand back the default instances themselves.
			foreach (string code in QuestDefine.QuestDefault.Keys)
				PlayerPrefs.SetString(code, "{\"code\":\"" + code + "\",\"done\":2}");
			PlayerPrefs.SetString(TimeHelper.LASTDAY, DateTime.Now.ToString("yyyyMMdd"));
			Assert.Equal(2, new QuestWrapper().D["KILL"].done);
			PlayerPrefs.SetString(TimeHelper.LASTDAY, DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
			Assert.Same(QuestDefine.QuestDefault["KILL"], new QuestWrapper().D["KILL"]);
		}

		[Fact]
		public void MoreGamesPrintsTheStoreLink()
		{
			Play.Start();
			Assert.Contains("[open url] https://play.google.com/store/apps/developer?id=", Play.Do("UIController.moreGame"));
		}

		[Fact]
		public void QuestChapterPaysItsGiftsOnceAndOpensTheNextChapter()
		{
			Play.Start();
			QuestWrapper quests = new QuestWrapper();
			Quest quest = quests.D["UPGRADE_GUN"];
			Assert.False(quest.isDone());
			// One completion is enough for chapter 0 of UPGRADE_GUN.
			quests.addDone("UPGRADE_GUN", 1);
			Assert.True(quest.isDone());
			(int gold, int exp, int parts) start = Wealth();
			quest.rewardGift();
			// The second rewardGift pays nothing: the total gain stays at 100 gold and 100
			// experience.
			quest.rewardGift();
			Assert.Equal((start.gold + 100, start.exp + 100), (PlayerPrefs.GetInt("GOLD"), Wealth().exp));
			// Moving to the next chapter starts it as not done.
			quest.nextChapter();
			Assert.Equal(1, quest.currentChapter);
			Assert.False(quest.isDone());
			// A white card gift of 3 adds exactly 3 helmet parts.
			new AccessoriesCardGift(AccessoriPartType.WHITE, DEFINE.HELMET, 3).reward();
			Assert.Equal(start.parts + 3, Wealth().parts);
		}
	}
}

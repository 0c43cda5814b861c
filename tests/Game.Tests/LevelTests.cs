/*
 * Gameplay tests that start a level scene directly and drive it with aiming, key presses and frame
 * steps. StartLevel marks all four maps' enemy reviews as seen and sets the AWP to level 43 before
 * the scene loads, so one shot of 251 kills a soldier. Level 1 has two waves. The first is
 * soldier, nurse and machine gunner. The second is guard, sniper and a commander whose life buffs
 * the others. Results are read from enemy components found by name, FPSPlayer, the Task goal
 * flags, HUD labels, PlayerPrefs and the saved Player.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class LevelTests
	{
		/// <summary>Starts a level scene directly, with the new-enemies review already seen and the AWP at level 43 (251 a hit).</summary>
		static void StartLevel(string scene = "MAP1", Action before = null)
		{
			Play.Start(scene, () =>
			{
				for (int m = 1; m <= 4; m++)
					PlayerPrefs.SetString("REVIEWEDMAP" + m, "yes");
				Play.Gun("AWP", 43);
				before?.Invoke();
			});
		}

		/// <summary>Starts level LEVEL of map MAP (both from 1) in its scene.</summary>
		static void StartLevelAt(int map, int level)
		{
			StartLevel("MAP" + map, () =>
			{
				// SELECTMAP and SELECTLEVEL count from 0, so StartLevelAt(4, 2) stores map 3,
				// level 1 and loads scene MAP4.
				PlayerPrefs.SetInt("SELECTMAP", map - 1);
				PlayerPrefs.SetInt("SELECTLEVEL", level - 1);
			});
		}

		static string Shoot(string target)
		{
			// The shot is aimed at the named object, fired with Space, and resolved in one frame.
			// The returned text carries the hit and kill messages.
			return Play.Do("MouseLook.AimAt " + target, "key Space", "frames 1");
		}

		/// <summary>Kills level 1's two waves: the soldier twice (it comes back once), the nurse, the machine gunner by the head, then the guard, the sniper and the commander (two shots).</summary>
		static string WinLevel()
		{
			return Play.Do("frames 20") + Shoot("Soldier") + Shoot("Nurse") + Shoot("Soldier") + Shoot("head") + Play.Do("frames 20")
				+ Shoot("Guard") + Shoot("Sniper") + Shoot("Commander") + Shoot("Commander");
		}

		static T Enemy<T>(string name) where T : Component
		{
			return Play.Find(name).GetComponent<T>();
		}

		static string Text(string path)
		{
			return Play.Find(path).GetComponent<Text>().text;
		}

		static Player SavedPlayer()
		{
			Player p = new Player();
			p.init();
			return p;
		}

		[Fact]
		public void StartGivesThePlayerHpAndArmorAndTheEnemiesTheStatsOfTheLevel()
		{
			StartLevel(before: () =>
			{
				PlayerPrefs.SetInt("SELECTLEVEL", 2);
				// A 10 percent HP buff and a worn ARMOR40 with 2 owned.
				PlayerPrefs.SetString("LUCKYEFFECT", "{\"LE\":[{\"code\":\"ADDHP\",\"nameVN\":\"\",\"nameEN\":\"\",\"percent\":10}]}");
				PlayerPrefs.SetString("EQUIPTEDITEM", "{\"SLOT\":[\"ARMOR40\",\"\",\"\"]}");
				PlayerPrefs.SetString("ARMOR40", "{\"CODE\":\"ARMOR40\",\"NUMBERHAVE\":2}");
			});
			FPSPlayer player = Play.Get<FPSPlayer>();
			// (240 base + 51 from the accessories) + 10 percent; 200 from the armor item + 50 base + 13 from the accessories.
			Assert.Equal(320.1f, player.maximumHitPoints, 2);
			Assert.Equal(player.maximumHitPoints, player.hitPoints);
			Assert.Equal(263f, player.Armor);
			// Wearing the armor into a level uses one up.
			Assert.Contains("\"NUMBERHAVE\":1", PlayerPrefs.GetString("ARMOR40"));
			Assert.Equal("320/320", Text("UI/HitPointLabel"));
			Assert.Equal("263/263", Text("UI/ArmorLabel"));
			Play.Do("frames 20");
			// SELECTLEVEL 2 gives the enemies 140 HP and 8 damage. The nurse heals 70 and the
			// machine gunner has 210 HP.
			Assert.Equal(140f, Enemy<CharacterDamage>("Soldier").hitPoints);
			Assert.Equal(8f, Enemy<NPCAttack>("Soldier").damage);
			Assert.Equal(140f, Enemy<CharacterDamage>("Nurse").hitPoints);
			Assert.Equal(70f, Enemy<AI_BuffHP>("Nurse").hpToBuff);
			Assert.Equal(210f, Enemy<CharacterDamage>("MachineMan").hitPoints);
			Assert.Equal(8f, Enemy<MachineManAI>("MachineMan").damageAmt);
		}

		[Fact]
		public void TheNurseHealsUpToFullAndTheLeaderBuffsTheLivingUntilItDies()
		{
			StartLevel();
			// At 50 damage the 130 HP soldier survives at 80. The nurse brings it back to 130 and
			// no higher.
			Play.Get<WeaponBehavior>().damage = 50f;
			Play.Do("frames 20");
			Shoot("Soldier");
			CharacterDamage soldier = Enemy<CharacterDamage>("Soldier");
			Assert.Equal(80f, soldier.hitPoints);
			Play.Do("frames 150");
			Assert.Equal(130f, soldier.hitPoints);

			Play.Get<WeaponBehavior>().damage = 250f;
			Shoot("Soldier");
			Shoot("Nurse");
			Shoot("Soldier");
			Shoot("MachineMan");
			Play.Do("frames 20");
			CharacterDamage guard = Enemy<CharacterDamage>("Guard");
			// While the commander lives, the guard has 67.5 added to its 130, and its start value
			// is raised too. The commander's 405 is raised by the same 67.5.
			Assert.Equal(130f + 67.5f, guard.hitPoints);
			Assert.Equal(guard.hitPoints, guard.hitPointStart);
			Assert.Equal(5f, Enemy<NPCAttack>("Guard").damage);
			Assert.Equal(11f, Enemy<SniperAI>("Sniper").damageAmt);
			Assert.Equal(405f + 67.5f, Enemy<CharacterDamage>("Commander").hitPoints);
			Assert.True(GamePlay.Game.leaderisAlive);
			// Two shots of 250 give 500 damage, enough for the commander's 472.5. Its death
			// removes the buffs: guard 130 HP and 4 damage, sniper 10.
			Shoot("Commander");
			Shoot("Commander");
			Assert.Equal(130f, guard.hitPoints);
			Assert.Equal(4f, Enemy<NPCAttack>("Guard").damage);
			Assert.Equal(10f, Enemy<SniperAI>("Sniper").damageAmt);
			Assert.False(GamePlay.Game.leaderisAlive);
		}

		[Fact]
		public void ThePlayerWalksToAWaveAndShootsItWhileItShootsBack()
		{
			StartLevel();
			Play.Do("frames 20");
			// By frame 20 the player has walked to z 2 and the first wave is in place.
			Assert.Equal(new Vector3(0, 0, 2), Play.Find("Player").transform.position);
			Assert.NotNull(Play.Find("Nurse"));
			Assert.NotNull(Play.Find("MachineMan"));
			string shot = Shoot("Soldier");
			// The soldier drops to 0 HP but comes back once, with its revive flag cleared.
			Assert.Contains("Soldier hit: 251 damage, 0 HP left", shot);
			Assert.Contains("Soldier comes in", shot);
			Assert.False(Enemy<CharacterDamage>("Soldier").hoisinh);
			Assert.Null(Play.Find("Guard"));
			Shoot("head");
			// The headshot is the second kill in a row, so the streak is 2 and the multi-kill
			// banner shows.
			Assert.Equal(1, Task.getInstance().NUMBER_HEADSHOT);
			Assert.Equal(2, Task.getInstance().NUMBER_STREAK);
			Assert.True(Play.Find("UI/UIGameController/multi").activeSelf);
			Assert.Null(Play.Find("Soldier"));
			Play.Do("frames 120");
			FPSPlayer player = Play.Get<FPSPlayer>();
			Assert.True(player.hitPoints < player.maximumHitPoints || player.Armor < 63f);
			// The HP label rounds current HP over a maximum of 291. The armor bar fills as Armor
			// over 63.
			Assert.Equal(Mathf.Round(player.hitPoints) + "/291", Text("UI/HitPointLabel"));
			Assert.Equal(player.Armor / 63f, Play.Find("UI/ArmorSlider").GetComponent<Image>().fillAmount);

			// The sniper of the second wave aims with its laser, fires after 6.5 s and takes cover.
			Shoot("Nurse");
			Shoot("MachineMan");
			Play.Do("frames 20");
			SniperAI sniper = Enemy<SniperAI>("Sniper");
			Assert.Equal(SniperAI.STATUS.AIM, sniper.status);
			Assert.True(sniper.LC.gameObject.activeSelf);
			// Every shot a critical one: it hits harder but leaves the sniper's damage as it was.
			sniper.crittalPercent = 101;
			Play.Do("frames 240");
			// After 240 frames the sniper has fired and is taking cover. Its laser is off, and its
			// damage is still 11.
			Assert.Equal(SniperAI.STATUS.SITDOWN, sniper.status);
			Assert.False(sniper.LC.gameObject.activeSelf);
			Assert.Equal(11f, sniper.damageAmt);
		}

		[Fact]
		public void AWallBetweenTheEnemiesAndThePlayerHidesHimFromTheirSight()
		{
			StartLevel();
			Play.Do("frames 20");
			Shoot("Soldier");
			Shoot("Nurse");
			Shoot("Soldier");
			FPSPlayer player = Play.Get<FPSPlayer>();
			// The machine gunner, left alone, shoots the player, and not through a wall.
			Play.Do("frames 150");
			Assert.True(player.hitPoints < 291f || player.Armor < 63f);
			GameObject wall = new GameObject("Wall");
			// A 20 by 3 by 0.5 box at z 6 stands between the player at z 2 and the enemies further
			// on.
			wall.transform.position = new Vector3(0, 1.5f, 6);
			wall.AddComponent<BoxCollider>().size = new Vector3(20, 3, 0.5f);
			Play.Do("frames 10");
			float hp = player.hitPoints, armor = player.Armor;
			Play.Do("frames 240");
			// Ten frames after the wall appears, HP and armor stop changing.
			Assert.Equal(hp, player.hitPoints);
			Assert.Equal(armor, player.Armor);
			wall.SetActive(false);
			Shoot("head");
			Play.Do("frames 20");
			Shoot("Guard");
			Shoot("Commander");
			Shoot("Commander");
			SniperAI sniper = Enemy<SniperAI>("Sniper");
			Assert.Equal(SniperAI.STATUS.AIM, sniper.status);
			// The player hides while the sniper aims: it stops and does not fire; it aims again once he shows.
			wall.SetActive(true);
			Play.Do("frames 240");
			// Hidden while the sniper aims, the player is not shot. The sniper drops back to idle
			// with its laser off, then aims again one frame after the wall goes.
			Assert.Equal(SniperAI.STATUS.IDLE, sniper.status);
			Assert.False(sniper.LC.gameObject.activeSelf);
			Assert.Equal(hp, player.hitPoints);
			Assert.Equal(armor, player.Armor);
			wall.SetActive(false);
			Play.Do("frames 1");
			Assert.Equal(SniperAI.STATUS.AIM, sniper.status);
		}

		[Fact]
		public void AWaveThatOnlyBringsAnEnemyWithItEndsWhenThatEnemyIsDown()
		{
			StartLevel();
			Play.Do("frames 20");
			// All four enemy slots of the second wave are set to -1, so only the sniper arrives.
			// Its death alone ends the level.
			GamePlay.Game.WaveLevel[1] = new GamePlay.Wave { Enemy1 = -1, Enemy2 = -1, Enemy3 = -1, Enemy4 = -1 };
			Shoot("Soldier");
			Shoot("Nurse");
			Shoot("Soldier");
			Shoot("head");
			Play.Do("frames 20");
			Assert.Null(Play.Find("Guard"));
			Assert.Contains("Sniper is down", Shoot("Sniper"));
			Play.Do("frames 2");
			Assert.True(Play.Find("UI/winPopup").activeSelf);
		}

		[Fact]
		public void TheEnemiesOfMap4Level2HitFor83AndTheShopShowsTheAK47sLevel1Damage()
		{
			StartLevelAt(4, 2);
			Play.Do("frames 20");
			// On map 4 level 2 both the soldier and the machine gunner deal 83.
			Assert.Equal(83f, Enemy<NPCAttack>("Soldier").damage);
			Assert.Equal(83f, Enemy<MachineManAI>("MachineMan").damageAmt);
			Play.Start();
			Assert.Contains("shop/damageVal: " + GUNDEFINE.DAME_AK47[1], Play.Do("UIController.openGun", "shop.onMachineClick", "show"));
		}

		[Fact]
		public void MedkitHealsAThirdOfTheMaximumOncePerKitAndZoomSwapsTheReticle()
		{
			StartLevel(before: () =>
			{
				PlayerPrefs.SetString("EQUIPTEDITEM", "{\"SLOT\":[\"HP\",\"\",\"\"]}");
				PlayerPrefs.SetString("HP", "{\"CODE\":\"HP\",\"NUMBERHAVE\":2}");
			});
			FPSPlayer player = Play.Get<FPSPlayer>();
			while (player.hitPoints == player.maximumHitPoints)
				Play.Do("Player.ApplyDamage 20");
			Play.Do("Player.Health txtHP");
			Assert.Equal(player.maximumHitPoints, player.hitPoints);
			Assert.Equal("291/291", Text("UI/HitPointLabel"));
			Assert.Equal("1", Text("UI/txtHP"));
			Assert.True(Task.getInstance().PLUS_HP);
			// Hits of 60 are applied until HP is 200 or less, so the kit's heal is not cut off by
			// the maximum.
			while (player.hitPoints > 200f)
				Play.Do("Player.ApplyDamage 60");
			float hurt = player.hitPoints;
			// 30 percent of 291, cut to 87; the second kit was the last.
			Play.Do("Player.Health txtHP", "Player.Health txtHP");
			Assert.Equal(hurt + 87f, player.hitPoints);
			Assert.Equal("0", Text("UI/txtHP"));

			Image reticle = player.AC.target.GetComponent<Image>();
			Play.Do("key Z");
			// Zooming hides the reticle image and enables the crosshair texture. A frame is needed
			// between the two presses for unzoom to take effect.
			Assert.True(player.zoomed);
			Assert.False(reticle.enabled);
			Assert.True(player.CrosshairGuiObjInstance.GetComponent<GUITexture>().enabled);
			Play.Do("frames 1", "key Z", "frames 10");
			Assert.False(player.zoomed);
			Assert.True(reticle.enabled);
		}

		[Fact]
		public void AHitDoesTheEquippedSnipersDamageAtItsLevelRaisedByTheLuckyDamageBuff()
		{
			StartLevel(before: () =>
			{
				Play.Gun("AWP", 10);
				PlayerPrefs.SetString("LUCKYEFFECT", "{\"LE\":[{\"code\":\"ADDDAMAGE\",\"nameVN\":\"\",\"nameEN\":\"\",\"percent\":10}]}");
			});
			Play.Do("frames 20");
			// 110 is the level-10 AWP's damage of 100 raised by the 10 percent buff.
			Assert.Contains("Soldier hit: 110 damage", Shoot("Soldier"));
		}

		[Fact]
		public void TheSwitchKeyTakesOutTheEquippedMachineGunWhoseShotsEndTheSniperOnlyGoal()
		{
			StartLevel(before: () => new EquipGun { miniGun = "ANACODA", machineGun = "SCAR", sniperGun = "AWP" }.saveToPref());
			// Q takes out the equipped SCAR, which hits for 21. One machine-gun shot clears the
			// sniper-only goal and sets the machine-only one.
			Play.Do("frames 20", "key Q");
			Assert.Contains("Soldier hit: 21 damage", Shoot("Soldier"));
			Assert.False(Task.getInstance().ONLY_SNIPER_GUN);
			Assert.True(Task.getInstance().ONLY_MACHINE_GUN);
		}

		[Fact]
		public void AWinWithOnlyTheSniperMeetsTheSniperOnlyGoal()
		{
			// Level 2's third goal is sniper only, and WinLevel fires only the AWP.
			StartLevel(before: () => PlayerPrefs.SetInt("SELECTLEVEL", 1));
			WinLevel();
			WinPopup win = Play.Get<WinPopup>();
			Assert.Equal("Only use sniper gun", win.ach3.text);
			Assert.True(win.star3.enabled);
			Assert.False(Task.getInstance().ONLY_MACHINE_GUN);
			// Shown again, the popup counts its stars afresh and gives the drops again.
			DropItem drop = Play.Get<DataHelper>().THISLEVEL.getItemDrop()[0];
			int have = new AccessoriesWrapper().D[drop.code].whitePart.numberHave;
			win.gameObject.SetActive(false);
			win.gameObject.SetActive(true);
			// Turning the popup off and on runs its award again, adding one more drop of the part.
			Assert.Equal(have + drop.amountDrop, new AccessoriesWrapper().D[drop.code].whitePart.numberHave);
		}

		[Fact]
		public void KillsAndHeadshotsOfAWinAreSavedAndGiveThePlayersRank()
		{
			// The saved player has 23990 experience and 295 kills. WinLevel's seven kills bring
			// this to 302, with one headshot.
			StartLevel(before: () => new Player("Tommy", 62, 23990, 240, 50, 0.3, 61, 50, 295, 0, 0, 0, 0).saveData());
			WinLevel();
			string shown = Play.Do("GUIInGame.BackHome", "frames 25", "UIController.openInfoPlayer", "info.onDefaultClick", "show");
			// 23990 + 70 experience passes the last level's 24000.
			Assert.Contains("tabDefault_level: 64", shown);
			Assert.Contains("tabDefault_expNext: MAX", shown);
			Assert.Contains("tabAttri_kill: 302", shown);
			Assert.Contains("tabAttri_headhshot: 1", shown);
			Assert.Contains("tabDefault_rank: Commissioned", shown);
		}

		[Fact]
		public void WinningGivesStarsExpGoldAndDropsUnlocksTheNextLevelAndDoublesTheGoldOnce()
		{
			StartLevel(before: () =>
			{
				// FIRSTPLAYING 1 and 1000 gold. The 90 experience are added through the saved
				// Player before the scene loads.
				PlayerPrefs.SetInt("FIRSTPLAYING", 1);
				PlayerPrefs.SetInt("GOLD", 1000);
				SavedPlayer().addExp(90);
			});
			Assert.Contains("Commander is down", WinLevel());
			WinPopup win = Play.Get<WinPopup>();
			Assert.True(win.star1.enabled && win.star2.enabled && win.star3.enabled && win.bigStar3.enabled);
			Assert.Equal("1.1  New mission", win.levelName.text);
			Assert.Equal("100", win.gold.text);
			Assert.Equal("70", win.txtExp.text);
			// The win pays 100 gold (1000 to 1100) and 70 experience.
			Assert.Equal(1100, PlayerPrefs.GetInt("GOLD"));
			// 90 + 70 experience is level 2 (shown 3).
			Assert.Equal(2, SavedPlayer().level);
			Assert.True(win.levelUpGrid.activeSelf);
			Assert.Equal("Congratulations, you have increased the level 3", win.textLevelUp.text);
			// The level-up panel shows HP rising to 315.
			Assert.Equal("315", Text("UI/levelUpGrid/txtHPTo"));
			DropItem[] drops = Play.Get<DataHelper>().THISLEVEL.getItemDrop();
			Assert.Equal(drops[0].amountDrop, new AccessoriesWrapper().D[drops[0].code].whitePart.numberHave);
			// A fresh Map(0) reads the save: level 2 is unlocked and level 1 has 3 stars.
			Map map = new Map(0);
			map.init();
			Assert.False(map.levels[1].locked);
			Assert.Equal(3, map.levels[0].getStar());
			Assert.True(win.x2Btn.activeSelf);

			// The first provider drawn is Google's: its reward arrives when the app comes back from the ad.
			UnityEngine.Random.InitState(1);
			Assert.Contains("rewarded video", Play.Do("winPopup.watchVideo"));
			Assert.Equal(1200, PlayerPrefs.GetInt("GOLD"));
			Assert.Equal("200", win.gold.text);
			Assert.False(win.x2Btn.activeSelf);
			Play.Do("winPopup.watchVideo", "GUIInGame.BackHome", "frames 25");
			// The second video pays nothing more. Gold stays 1200, and going home opens the map
			// selection.
			Assert.Equal(1200, PlayerPrefs.GetInt("GOLD"));
			Assert.True(Play.Find("selectMap").activeSelf);
		}

		[Fact]
		public void LosingShowsTheLostPopupOnceAndCountsOneDeath()
		{
			StartLevelAt(4, 10);
			// On map 4 level 10 the player dies within 450 frames without firing. The lost popup
			// shows, and one death is saved.
			Play.Do("frames 450");
			Assert.True(Play.Find("UI/losePopup").activeSelf);
			Assert.Equal("4.10  Last Shoot", Text("UI/losePopup/levelName"));
			Assert.Equal("0/291", Text("UI/HitPointLabel"));
			Play.Do("frames 200");
			Assert.Equal(1, SavedPlayer().death);
			// Restarting removes the popup and gives back full HP.
			Play.Do("GUIInGame.Restart", "frames 3");
			Assert.Null(Play.Find("UI/losePopup"));
			Assert.Equal("291/291", Text("UI/HitPointLabel"));
		}

		[Fact]
		public void PauseShowsTheLevelAndItsObjectivesAndStopsTheTimeUntilResumed()
		{
			StartLevel();
			Play.Do("frames 20");
			Shoot("head");
			Play.Do("GUIInGame.Pause");
			// Pause joins number and name with no spaces, unlike the win popup. The third goal,
			// picked with index 2, is already met by the headshot.
			Assert.Equal("1.1New mission", Text("UI/pausePopup/taskContent"));
			Assert.Equal("Destroy all enemies", Text("UI/pausePopup/subTaskContent"));
			Play.Do("GUIInGame.onChoseTask 2");
			Assert.Equal("Headshot 1 times", Text("UI/pausePopup/subTaskContent"));
			Assert.False(Play.Find("UI/pausePopup/star1Done").GetComponent<Image>().enabled);
			Assert.True(Play.Find("UI/pausePopup/star3Done").GetComponent<Image>().enabled);
			// Pausing sets time scale to 0, and Resume sets it back to 1.
			Assert.Equal(0f, Time.timeScale);
			Play.Do("GUIInGame.Resume");
			Assert.Null(Play.Find("UI/pausePopup"));
			Assert.Equal(1f, Time.timeScale);
		}

		[Fact]
		public void AGoalOfTwoMedkitsIsMetOnTheSecondUse()
		{
			StartLevelAt(3, 9);
			// One medkit leaves the two-medkit goal unmet. The second use meets it.
			Play.Do("Player.Health txtHP", "GUIInGame.Pause", "GUIInGame.onChoseTask 2");
			Assert.Equal("Use HP 2 times", Text("UI/pausePopup/subTaskContent"));
			Assert.False(Play.Find("UI/pausePopup/star3Done").GetComponent<Image>().enabled);
			Play.Do("GUIInGame.Resume", "Player.Health txtHP", "GUIInGame.Pause");
			Assert.True(Play.Find("UI/pausePopup/star3Done").GetComponent<Image>().enabled);
		}

		[Theory]
		[InlineData("BackHome", "selectMap")]
		[InlineData("UpgradeHERO", "playerInfo")]
		[InlineData("UpgradeGUN", "gunUpgrade")]
		[InlineData("RestartToRaTran", "raTran")]
		public void EachWayOutOfThePausedLevelLandsOnItsMenuScreen(string button, string screen)
		{
			StartLevel();
			// Each exit shows the loading screen, then an interstitial, within 25 frames. It lands
			// on its Menu screen with all four LoadingHelper flags cleared.
			Play.Do("GUIInGame.Pause", "GUIInGame." + button);
			Assert.True(Play.Find("loading").activeSelf);
			Assert.Contains("Admob: interstitial", Play.Do("frames 25"));
			Assert.Equal("Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			Assert.True(Play.Find(screen).activeSelf);
			Assert.Null(Play.Find("home"));
			Assert.False(LoadingHelper.loadHome || LoadingHelper.restartToRaTran || LoadingHelper.upgradeHERO || LoadingHelper.upgradeGUN);
		}

		[Fact]
		public void TheNewEnemiesReviewFreezesTheFirstPlayOfAMapOnce()
		{
			// Without the reviewed flags, the first play of MAP1 shows the review, holds back the
			// HUD and freezes time until onReady. A restart does not show it again.
			Play.Start("MAP1");
			Play.Do("frames 40");
			Assert.True(Play.Find("ReviewModels/canvasReview").activeSelf);
			Assert.Null(Play.Find("UI"));
			Assert.Equal(0f, Time.timeScale);
			Play.Do("ReviewModels.onReady");
			Assert.NotNull(Play.Find("UI"));
			Assert.Equal(1f, Time.timeScale);
			Play.Do("GUIInGame.Restart", "frames 3", "frames 40");
			Assert.Null(Play.Find("ReviewModels/canvasReview"));
		}
	}
}

/*
 * Checks the main menu scene through host commands. A first start seeds defaults, plays background
 * music and begins a story dialogue that ends in the tutorial. A second start keeps saved values.
 * Each screen handler on UIController shows its own screen. Play.Find wraps GameObject.Find, which
 * returns only active objects, so a null result means hidden or gone.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		[Fact]
		public void FirstStartWritesDefaultsShowsGoldAndTellsTheStory()
		{
			Play.Start();
			Assert.Equal(5500, PlayerPrefs.GetInt("GOLD"));
			string shown = Play.Do("show");
			Assert.Contains("5500", shown);
			Assert.Contains(DEFINE.TALK_DESEN[0], shown);
			Assert.Contains("PLAY", shown);
			Assert.True(Play.Get<BGSoundHelper>().GetComponent<AudioSource>().isPlaying);
			Assert.Contains(DEFINE.TALK_DESEN[1], Play.Do("talking.nextOnlcik", "show"));
		}

		[Fact]
		public void StoryLinesShowOnTheirSpeakersSideAndTheEndOpensTheTutorial()
		{
			Play.Start();
			Play.Do("talking.nextOnlcik", "talking.nextOnlcik", "talking.nextOnlcik", "talking.nextOnlcik");
			Assert.Contains("talking/talkLeft: " + DEFINE.TALK_DESEN[5], Play.Do("talking.nextOnlcik", "show"));
			Play.Do("talking.nextOnlcik", "talking.nextOnlcik");
			Assert.Equal("girl", Play.Find("talking/personLeft").GetComponent<UnityEngine.UI.Image>().sprite.name);
			// The tutorial stays inactive until the click after the last line, which also removes
			// the talking panel.
			Assert.Null(Play.Find("tutorial"));
			Play.Do("talking.nextOnlcik");
			Assert.True(Play.Find("tutorial").activeSelf);
			Assert.Null(Play.Find("talking"));
		}

		[Fact]
		public void SecondStartKeepsWhatWasSaved()
		{
			Play.Start();
			PlayerPrefs.SetInt("GOLD", 10);
			Engine.LoadScene(0);
			Engine.Frames(2);
			Assert.Equal(10, PlayerPrefs.GetInt("GOLD"));
			// Pressing K after a reload leaves the saved gold at 10 as well.
			Play.Do("key K");
			Assert.Equal(10, PlayerPrefs.GetInt("GOLD"));
		}

		[Fact]
		public void EachScreenHandlerShowsItsScreenAndHidesTheOthers()
		{
			Play.Start();
			GameObject home = Play.Find("home");
			Play.Do("UIController.openGun");
			Assert.True(Play.Find("shop").activeSelf);
			Assert.False(home.activeSelf);
			Play.Do("shop.SetActive false");
			Assert.Null(Play.Find("shop"));
			Play.Do("UIController.openmap1");
			Assert.True(home.activeSelf);
			Play.Do("UIController.openSelectMap");
			Assert.True(Play.Find("selectMap").activeSelf);
			Play.Do("UIController.openRaTran");
			Assert.True(Play.Find("raTran").activeSelf);
			Assert.Null(Play.Find("selectMap"));
			Play.Do("UIController.openInfoPlayer");
			Assert.True(Play.Find("playerInfo").activeSelf);
			Play.Do("UIController.upgradeGUN");
			Assert.True(Play.Find("gunUpgrade").activeSelf);
			Play.Do("UIController.openShopAccessories");
			Assert.True(Play.Find("shopAccess").activeSelf);
			Play.Do("UIController.showSettingDialog");
			Assert.True(Play.Find("settingDialog").activeSelf);
			Play.Do("settingDialog.SetActive false");
			Assert.Null(Play.Find("settingDialog"));
			// Tab index 1 becomes active and index 0 inactive.
			Play.Do("UIController.NavigateTab 1");
			GameObject[] tabs = Host.Builder.Get<GameObject[]>(UIController.ins, "arrTabTop");
			Assert.False(tabs[0].activeSelf);
			Assert.True(tabs[1].activeSelf);
		}
	}
}

/*
 * Cloud save and restore, house ads and video ads, all run against a local server process.
 * ServerStandIn starts Server.dll on a free port and is shared by every test of the class through
 * IClassFixture. xUnit builds a new CloudTests per test, so the constructor gives each test its
 * own random DEVICE_ID, and one test cannot restore another's save. Start points the game at a
 * server through Host.Scenes.server before the menu loads. Tests that call Play.Start without it
 * run with no server at all.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Cloud save and restore and the house ads, against the server stand-in started for these tests,
	/// and the video ads.
	/// </summary>
	public class CloudTests : IClassFixture<CloudTests.ServerStandIn>
	{
		/// <summary>Runs stubs/Server on a free port for the tests of this class, then stops it.</summary>
		public class ServerStandIn : IDisposable
		{
			readonly Process process;
			public readonly string url;

			public ServerStandIn()
			{
				int port = Play.FreePort();
				url = "http://127.0.0.1:" + port + "/";
				// The server runs under the current dotnet host (DOTNET_HOST_PATH, else "dotnet"
				// on PATH). Its only argument is the port.
				process = new Process
				{
					StartInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Server.dll") + "\" " + port)
					{
						RedirectStandardOutput = true,
						UseShellExecute = false
					}
				};
				// The constructor blocks until the server prints a line starting with "Listening",
				// so no request is sent before it accepts connections. After 30 seconds the
				// fixture fails instead.
				ManualResetEventSlim listening = new ManualResetEventSlim();
				process.OutputDataReceived += (s, e) =>
				{
					if (e.Data != null && e.Data.StartsWith("Listening"))
						listening.Set();
				};
				process.Start();
				// Output events are raised only once BeginOutputReadLine is called after Start, so
				// without it the wait would never be set.
				process.BeginOutputReadLine();
				Assert.True(listening.Wait(TimeSpan.FromSeconds(30)), "the server stand-in did not start");
			}

			public void Dispose()
			{
				// Waiting for exit after Kill makes sure the process is gone before the test run
				// ends.
				process.Kill();
				process.WaitForExit();
			}
		}

		readonly ServerStandIn server;

		public CloudTests(ServerStandIn server)
		{
			this.server = server;
			Environment.SetEnvironmentVariable("DEVICE_ID", Guid.NewGuid().ToString());
		}

		static void Start(string address)
		{
			// Setting the server address in the before-hook lets both the cloud sync and the house
			// ads read it when the menu starts.
			Play.Start("0", () => Host.Scenes.server = address);
		}

		static GunUpgrade Gun(string name)
		{
			// init loads the named gun's saved level and power, so each call reflects PlayerPrefs
			// at that moment.
			GunUpgrade gun = new GunUpgrade { name = name };
			gun.init();
			return gun;
		}

		[Fact]
		public void RestoreBringsBackTheSavedGoldGunsAndLevels()
		{
			Start(server.url);
			// The AWP is upgraded before the push, so the saved state differs from a fresh start.
			Play.Do("UIController.upgradeGUN", "gunUpgrade.upgrade", "UIController.showSettingDialog", "dataSync.pushData");
			Assert.Contains("Save data successed !", Play.Do("show"));
			(int gold, string bag, int level, int power) saved = (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetString("BAGGUN"), Gun("AWP").level, Gun("AWP").power);
			// Buying the SCAR changes gold and the bag between the save and the restore.
			Play.Do("UIController.openGun", "SCAR.onSelected", "shop.onConfirmYes");
			Assert.NotEqual(saved.bag, PlayerPrefs.GetString("BAGGUN"));
			Play.Do("UIController.showSettingDialog", "dataSync.getData");
			Assert.Equal(saved, (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetString("BAGGUN"), Gun("AWP").level, Gun("AWP").power));

			// The second restore has to undo a newer upgrade. Confirming reloads the Menu scene
			// within two frames, and the restored values survive the reload.
			Play.Do("UIController.upgradeGUN", "gunUpgrade.upgrade");
			Assert.Equal(saved.level + 1, Gun("AWP").level);
			Play.Do("UIController.showSettingDialog", "dataSync.getData");
			Assert.Contains("Restore data successed !", Play.Do("show"));
			Assert.Contains("[scene] Menu", Play.Do("dataSync.onOkCick", "frames 2"));
			Assert.Equal(saved, (PlayerPrefs.GetInt("GOLD"), PlayerPrefs.GetString("BAGGUN"), Gun("AWP").level, Gun("AWP").power));
			Assert.Contains("goldLabel: " + saved.gold, Play.Do("show"));
		}

		[Fact]
		public void ARestoreTenSecondsAfterASaveAndADeviceNameWithSymbolsGetTheirOwnSave()
		{
			// A device name containing " & " must reach the server intact. Renaming Tom to Bob
			// then gives a device with nothing saved.
			string device = Guid.NewGuid() + " & Tom";
			Environment.SetEnvironmentVariable("DEVICE_ID", device);
			Start(server.url);
			Play.Do("UIController.showSettingDialog", "dataSync.pushData", "frames 298", "dataSync.getData", "frames 2");
			Assert.Contains("Restore data successed !", Play.Do("show"));
			Environment.SetEnvironmentVariable("DEVICE_ID", device.Replace("Tom", "Bob"));
			Assert.Contains("Restore data failed.", Play.Do("dataSync.getData", "show"));
		}

		[Fact]
		public void NothingSavedOrNoServerShowsTheFailure()
		{
			Start(server.url);
			Play.Do("UIController.showSettingDialog", "dataSync.getData");
			Assert.Contains("Restore data failed.", Play.Do("show"));
			// A failed restore leaves gold at the starting 5500.
			Assert.Equal(5500, PlayerPrefs.GetInt("GOLD"));

			// With no server the ads never initialise, the icon is not created, and both push and
			// restore fail.
			Play.Start();
			Assert.False(FenrolorAds.initSuccess);
			Assert.Null(Play.Find("AWAds/icon"));
			Play.Do("UIController.showSettingDialog", "dataSync.pushData");
			Assert.Contains("Save data failed.", Play.Do("show"));
			Play.Do("dataSync.getData");
			Assert.Contains("Restore data failed.", Play.Do("show"));
			Assert.NotNull(Play.Find("okBtn"));
			// After 301 more frames the message changes to the network hint.
			Assert.Contains("Failed. Please check your network", Play.Do("frames 301", "show"));
		}

		[Fact]
		public void HouseAdsLoadTheirImagesAndShowTheBanner()
		{
			Start(server.url);
			FenrolorAds ads = Play.Get<FenrolorAds>();
			Assert.True(FenrolorAds.initSuccess);
			Assert.Equal(30, FenrolorAds.bannerPercent);
			Assert.True(ads.isIconSuccess && ads.isBannerSuccess);
			Assert.NotNull(Play.Find("icon").GetComponent<UI2DSprite>().sprite2D);
			// The banner's parent object exists only after showBanner.
			Assert.Null(Play.Find("Parent"));
			Play.Do("AWAds.showBanner");
			Assert.NotNull(Play.Find("Parent"));
			Assert.NotNull(Play.Find("banner_Portrait").GetComponent<Image>().sprite);
		}

		[Fact]
		public void AdmobLoadsTheNextVideoOnceOneIsWatched()
		{
			Play.Start("MAP1");
			string shown = Play.Do("AdmobManager.showRewardVideo", "AdmobManager.showRewardVideo");
			// One Do call runs two videos. Each must end with the next one loaded, so "watched to
			// the end" appears twice, counted as the split pieces minus one.
			Assert.Equal(2, shown.Split("watched to the end").Length - 1);
		}
	}
}

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the game the way the host does, on fresh PlayerPrefs, and runs host commands,
	/// returning what they printed.
	/// </summary>
	public static class Play
	{
		/// <summary>An address where no server listens, so that no test depends on what runs on the machine.</summary>
		static readonly string noServer = "http://127.0.0.1:" + FreePort() + "/";

		public static string Start(string scene = "0", Action before = null)
		{
			Engine.Reset();
			Host.Scenes.server = noServer;
			FenrolorAds.initSuccess = false;
			Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json"));
			PlayerPrefs.Load();
			LoadingHelper.loadHome = LoadingHelper.restartGame = LoadingHelper.restartToRaTran = false;
			LoadingHelper.upgradeHERO = LoadingHelper.upgradeGUN = false;
			LoadingHelper.aiToInstantiate = null;
			if (before != null)
				before();
			return Capture(() =>
			{
				Host.Scenes.Register();
				Engine.LoadScene(scene);
				Engine.Frames(2);
			});
		}

		/// <summary>Runs host command lines, one after another.</summary>
		public static string Do(params string[] lines)
		{
			return Capture(() =>
			{
				foreach (string line in lines)
					Host.Program.Run(line);
			});
		}

		public static string Capture(Action action)
		{
			TextWriter old = Console.Out;
			StringWriter w = new StringWriter();
			Console.SetOut(w);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(old);
			}
			return w.ToString();
		}

		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// <summary>Saves a gun at the given level with that level's damage, as its upgrades would.</summary>
		public static void Gun(string name, int level)
		{
			GunUpgrade gun = new GunUpgrade { name = name };
			gun.init();
			gun.level = level;
			gun.initGunWithLevel();
		}

		public static GameObject Find(string name)
		{
			return GameObject.Find(name);
		}

		public static T Get<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectOfType<T>();
		}
	}
}

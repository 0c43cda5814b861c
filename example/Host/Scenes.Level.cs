/*
 * Builds the level scenes and level prefabs in code. RegisterLevelPrefabs hands Engine a factory
 * for each of 40 prefab paths. BuildLevel first loads the prefab that PlayerPrefs names when none
 * was chosen yet. It then builds the player, HUD and popups with one Builder, wires the important
 * fields by hand and lets Fill place the rest. Only after that does it drop unwanted placeholders
 * and hide what starts closed. LevelPrefab uses a Builder of its own, placing spawn and walk
 * points under the GamePlay root and creating each enemy inactive through Enemy or Walker.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The level scenes MAP1 to MAP4 and the level prefabs Map{m}/{m}{l}. A scene holds the player
	/// with the kit's parts, the HUD, the win, lose and pause popups, the loading panel and the
	/// level's helpers; the prefab holds GamePlay with two legs, their waves, eight enemies in four
	/// slots and two enemies that come in with a wave. Every level has the same shape; the enemies'
	/// level grows with the map and level.
	/// </summary>
	public static partial class Scenes
	{
		static partial void RegisterLevelPrefabs()
		{
			// Four maps of ten levels make 40 paths with level 0 to 39. For example, m 3 and l 5
			// give path Map3/35 and level (3-1)*10+5-1 = 24; l 10 gives paths such as Map1/110.
			for (int m = 1; m <= 4; m++)
				for (int l = 1; l <= 10; l++)
				{
					int level = (m - 1) * 10 + l - 1;
					// level is declared inside the loop, so each lambda keeps its own value;
					// capturing m or l directly would leave every factory with the loops' final
					// values.
					Engine.RegisterPrefab("Map" + m + "/" + m + l, () => LevelPrefab(level));
				}
		}

		static partial void BuildLevel(int map)
		{
			// Started directly, the scene gets the level that LoadingHelper would have loaded.
			if (LoadingHelper.aiToInstantiate == null)
			{
				// The stored indices are zero-based: SELECTMAP 1 and SELECTLEVEL 4 load Map2/25.
				// The as cast leaves null if the path holds no GameObject.
				int m = PlayerPrefs.GetInt("SELECTMAP") + 1;
				LoadingHelper.aiToInstantiate = Resources.Load("Map" + m + "/" + m + (PlayerPrefs.GetInt("SELECTLEVEL") + 1)) as GameObject;
			}
			// Fill only sees objects this Builder made and their children, so the scene's own
			// objects are exactly those added below.
			Builder b = new Builder();
			b.Add("DataHelper", typeof(DataHelper));
			b.Add("LevelManager", typeof(LevelManager));
			b.Add("AdmobManager", typeof(AdmobManager));
			UnityAdsHelper ads = b.Add<UnityAdsHelper>("UnityAdsHelper");
			GUIInGame gui = b.Add("GUIInGame", typeof(GUIInGame), typeof(PauseManager)).GetComponent<GUIInGame>();
			GameObject ui = b.Add("UI");

			GameObject player = b.Add("Player", typeof(FPSPlayer), typeof(FPSRigidBodyWalker), typeof(InputControl), typeof(Ironsights), typeof(WorldRecenter));
			player.tag = "Player";
			FPSPlayer fps = player.GetComponent<FPSPlayer>();
			fps.TARGET = Point(b, player, "TargetPlayer", new Vector3(0, 1.2f, 0)).transform;
			fps.TARGET.tag = "TargetPlayer";
			Point(b, player, "EndLaser", new Vector3(0, 1.5f, 0.5f));
			GameObject look = Point(b, player, "MouseLook", new Vector3(0, 1.6f, 0));
			look.AddComponent<SmoothMouseLook>();
			// Tagged MainCamera so Camera.main, which the tap command's ScreenPoint uses, finds
			// it.
			GameObject cam = b.Add("Main Camera", look, typeof(Camera), typeof(CameraKick));
			cam.tag = "MainCamera";
			fps.weaponObj = b.Add("Weapons", cam, typeof(PlayerWeapons), typeof(WeaponEffects));
			// PlayerWeapons arms the loadout's sniper and machine gun.
			PlayerWeapons weapons = fps.weaponObj.GetComponent<PlayerWeapons>();
			// Sniper first, machine gun second; both are children of Weapons and tagged gun.
			weapons.weaponOrder = new[] { b.Add("sniperGun", fps.weaponObj, typeof(WeaponBehavior)), b.Add("machineGun", fps.weaponObj, typeof(WeaponBehavior)) };
			foreach (GameObject gun in weapons.weaponOrder)
				gun.tag = "gun";
			cam.GetComponent<CameraKick>().playerObj = player;
			cam.GetComponent<CameraKick>().weaponObj = fps.weaponObj;
			// What FPSPlayer instantiates: kept under an inactive root, as prefabs are.
			GameObject prefabs = b.Add("Prefabs");
			fps.levelLoadFadeObj = b.Add("LevelLoadFade", prefabs, typeof(LevelLoadFade));
			fps.painFadeObj = b.Add("PainFade", prefabs, typeof(PainFade));
			fps.CrosshairGuiObj = b.Add("Crosshair", prefabs, typeof(GUITexture));
			Builder.Set(fps, "healEff", b.Add("HealEffect", prefabs));
			Parts(b, fps, ui, "HitPointLabel", "HitPointSlider", "ArmorLabel", "ArmorSlider");
			fps.AC = b.Add<AimController>("AimController", ui);
			fps.AC.target = b.Add("target", fps.AC.gameObject, typeof(Image));
			b.Add("txtHP", ui, typeof(Text));

			UIGameController hud = b.Add<UIGameController>("UIGameController", ui);
			Parts(b, hud, hud.gameObject, "log", "multi", "hsObj");
			Parts(b, hud, hud.multi, "bigMultiImg", "smallMultiImg");
			Parts(b, hud, hud.hsObj, "hsImg");
			hud.multi.AddComponent<Animator>();
			hud.hsObj.AddComponent<Animator>();
			// The chained assignment gives both sprite arrays eight elements when Fill runs.
			b.lengths["multiBigSprites"] = b.lengths["multiSmallSprites"] = 8;

			WinPopup win = b.Add<WinPopup>("winPopup", ui);
			// Grows with the map: map 3 sets 300.
			win.GOLDINCREA = 100 * map;
			Parts(b, win, win.gameObject, "levelName", "ach1", "ach2", "ach3", "star1", "star2", "star3", "bigStar1", "bigStar2", "bigStar3",
				"gold", "txtExp", "level", "imageLogo", "sliderExp", "x2Btn", "extraPopup");
			Parts(b, win, win.extraPopup, "goldBonus");
			win.bgs = Enumerable.Range(0, 3).Select(i => b.Add<Image>("drop" + i, win.gameObject)).ToArray();
			win.icons = win.bgs.Select(bg => b.Add<Image>("icon", bg.gameObject)).ToArray();
			win.amount = win.bgs.Select(bg => b.Add<Text>("amount", bg.gameObject)).ToArray();
			// Read by Fill for fields of these names on any component built here.
			b.lengths["typeBgs"] = 4;
			b.lengths["iconAccs"] = 5;
			// The level-up popup shows while the win popup is scaled away, so it sits beside it.
			Parts(b, win, ui, "levelUpGrid");
			win.levelUpGrid.AddComponent<TweenScale>();
			Parts(b, win, win.levelUpGrid, "textLevelUp", "txtHPFrom", "txtHPTo", "txtArmorFrom", "txtArmorTo", "imgUpVIE", "imgUpENG");

			LosePopup lose = b.Add<LosePopup>("losePopup", ui);
			Parts(b, lose, lose.gameObject, "levelName", "logo");

			PauseManager pause = gui.GetComponent<PauseManager>();
			GameObject pausePopup = b.Add("pausePopup", ui, typeof(TweenScale));
			// The same popup object goes into both fields.
			Builder.Set(pause, "pauseDialog", pausePopup);
			Builder.Set(pause, "animationOBJ", pausePopup);
			Parts(b, pause, pausePopup, "titleDialog", "taskContent", "subTaskContent", "star1", "star2", "star3", "star1Done", "star2Done", "star3Done");

			LoadingHelper loading = b.Add<LoadingHelper>("loading");
			Parts(b, loading, loading.gameObject, "loadingStatus", "sliderLoading");

			ReviewNewModelsController review = b.Add<ReviewNewModelsController>("ReviewModels");
			// Component.name renames the whole object, so it is named for the map, such as MAP2,
			// rather than ReviewModels.
			review.name = "MAP" + map;
			review.cam = b.Add("cam", review.gameObject);
			review.canvasReview = b.Add("canvasReview", review.gameObject);
			b.Add<Text>("txtReview", review.canvasReview).text = "NEW ENEMIES";

			gui.winPopup = win.gameObject;
			gui.losePopup = lose.gameObject;
			gui.loading = loading.gameObject;
			gui.pausePopup = pausePopup;
			// Fill keeps every value set above and fills only what is still empty, so all hand
			// wiring and lengths entries must come before it. A field set to null after this call
			// stays null.
			b.Fill();
			// No house ads, free gold or month gift in a level.
			foreach (string field in new[] { "freeGoldCtl", "MC" })
				Drop(ads, field);
			Drop(loading, "awAdsManager");
			// Hidden only after Fill; the prefabs root going inactive also makes LevelLoadFade,
			// PainFade, Crosshair and HealEffect inactive in the hierarchy.
			foreach (GameObject hidden in new[] { prefabs, hud.multi, hud.hsObj, win.gameObject, win.extraPopup, win.levelUpGrid, win.imgUpVIE, win.imgUpENG, lose.gameObject, pausePopup, loading.gameObject, review.cam, review.canvasReview })
				hidden.SetActive(false);
			// Stars light up and drops show as they are earned.
			foreach (Image star in new[] { win.star1, win.star2, win.star3 }.Concat(new[] { "star1Done", "star2Done", "star3Done" }.Select(f => Builder.Get<Image>(pause, f))))
				star.enabled = false;
			// The three drop slots start hidden along with their icons and amounts.
			foreach (Image drop in win.bgs)
				drop.gameObject.SetActive(false);
		}

		/// <summary>One level: the player walks two legs of one target each, and a wave comes after each.</summary>
		static GameObject LevelPrefab(int level)
		{
			Builder b = new Builder();
			GamePlay game = b.Add<GamePlay>("GamePlay");
			game.tag = "GamePlay";
			GameObject root = game.gameObject;
			game.PlayerStart = Point(b, root, "PlayerStart", Vector3.zero).transform;
			// The two targets lie 2 and 4 units ahead of PlayerStart on z.
			game.TargetPosition = new[] { Point(b, root, "Target1", new Vector3(0, 0, 2)).transform, Point(b, root, "Target2", new Vector3(0, 0, 4)).transform };
			game.Move = new[] { 1, 1 };
			// The first wave names slots 0 and 1, the second slots 2 and 3, and -1 fills the other
			// two places.
			game.WaveLevel = new[]
			{
				new GamePlay.Wave { Enemy1 = 0, Enemy2 = 1, Enemy3 = -1, Enemy4 = -1 },
				new GamePlay.Wave { Enemy1 = -1, Enemy2 = -1, Enemy3 = 2, Enemy4 = 3 }
			};
			// Each slot's enemy comes in at x, walks one step toward the player and shoots from there.
			// The first slot's enemy comes back once.
			game.ENEMY = new[] { -3f, -1f, 1f, 3f }.Select((x, i) => new GamePlay.EnemyAI
			{
				PosEnemy = Point(b, root, "EnemyStart" + (i + 1), new Vector3(x, 0, 14)).transform,
				ListPosMoveEnemy = new[] { Point(b, root, "EnemyStand" + (i + 1), new Vector3(x, 0, 13)).transform },
				hoisinh = i == 0
			}).ToArray();
			// Each slot's AutoWayPoint sits on its stand point, one unit in front of its spawn at
			// z 14.
			foreach (GamePlay.EnemyAI enemy in game.ENEMY)
				enemy.WayPoint = enemy.ListPosMoveEnemy[0].gameObject.AddComponent<AutoWayPoint>();
			// Two of each kind, one for EnemyN and one for EnemyXN; Soldier builds both Soldier
			// and Guard with the NORMAL type.
			GameObject[] soldiers = { Soldier(b, root, "Soldier", level), Soldier(b, root, "Soldier", level) };
			GameObject[] nurses = { Nurse(b, root, level), Nurse(b, root, level) };
			GameObject[] guards = { Soldier(b, root, "Guard", level), Soldier(b, root, "Guard", level) };
			GameObject[] commanders = { Commander(b, root, level), Commander(b, root, level) };
			game.Enemy1 = soldiers[0];
			game.EnemyX1 = soldiers[1];
			game.Enemy2 = nurses[0];
			game.EnemyX2 = nurses[1];
			game.Enemy3 = guards[0];
			game.EnemyX3 = guards[1];
			game.Enemy4 = commanders[0];
			game.EnemyX4 = commanders[1];
			// The machine man enters with wave 1 at (5,0,16), the sniper with wave 2 at (-5,0,18).
			game.newEnemyToAdds = new[]
			{
				new GamePlay.NewEnemy { obj = MachineMan(b, root, level), waveToEnter = 1, enterPos = Point(b, root, "MachineManStart", new Vector3(5, 0, 16)).transform },
				new GamePlay.NewEnemy { obj = Sniper(b, root, level), waveToEnter = 2, enterPos = Point(b, root, "SniperStart", new Vector3(-5, 0, 18)).transform }
			};
			return root;
		}

		/// <summary>An enemy of a slot: the kit's AI, added at its spawn, walks it in and shoots through NPCAttack.</summary>
		static GameObject Enemy(Builder b, GameObject root, string name, params Type[] parts)
		{
			// Add puts CharacterDamage, NPCAttack and the capsule on first, then the kind's own
			// parts in the order given.
			GameObject enemy = b.Add(name, root, new[] { typeof(CharacterDamage), typeof(NPCAttack), typeof(CapsuleCollider) }.Concat(parts).ToArray());
			enemy.tag = "Flesh";
			CapsuleCollider body = enemy.GetComponent<CapsuleCollider>();
			// A capsule 1.5 high centred at 0.75 stands on y 0 and reaches 1.5.
			body.height = 1.5f;
			body.center = new Vector3(0, 0.75f, 0);
			GameObject head = Point(b, enemy, "head", Vector3.zero);
			head.tag = "HeadShot";
			// The head collider at 1.7 with radius 0.2 spans 1.5 to 1.9, right above the body; its
			// HeadShot tag sets it apart from the Flesh body.
			head.AddComponent<SphereCollider>().center = new Vector3(0, 1.7f, 0);
			head.GetComponent<SphereCollider>().radius = 0.2f;
			// Each enemy built here starts inactive.
			enemy.SetActive(false);
			return enemy;
		}

		static GameObject Soldier(Builder b, GameObject root, string name, int level)
		{
			GameObject soldier = Enemy(b, root, name, typeof(OldEnemyPropertyController));
			soldier.GetComponent<OldEnemyPropertyController>().myProperty = new OldEnemyPropertyController.OldEnemyProperty(level, ENEMY_TYPE.NORMAL);
			return soldier;
		}

		static GameObject Nurse(Builder b, GameObject root, int level)
		{
			GameObject nurse = Enemy(b, root, "Nurse", typeof(NursePropertyController), typeof(AI_BuffHP));
			nurse.GetComponent<NursePropertyController>().myProperty = new NursePropertyController.NurseProperty { level = level };
			return nurse;
		}

		static GameObject Commander(Builder b, GameObject root, int level)
		{
			GameObject commander = Enemy(b, root, "Commander", typeof(CommanderPropertyController), typeof(AI_Leader));
			commander.GetComponent<CommanderPropertyController>().myProperty = new CommanderPropertyController.CommanderProperty { level = level };
			Builder.Set(commander.GetComponent<AI_Leader>(), "buffEffect", b.Add("buffEffect", commander));
			return commander;
		}

		/// <summary>An enemy that comes with a wave and walks and shoots by its own AI.</summary>
		static GameObject Walker(Builder b, GameObject root, string name, params Type[] parts)
		{
			// Unlike Enemy, a walker gets a CharacterController, NavMeshAgent, Animation and
			// AudioSource, and its head child has no collider.
			GameObject enemy = b.Add(name, root, new[] { typeof(CharacterDamage), typeof(CharacterController), typeof(UnityEngine.AI.NavMeshAgent), typeof(Animation), typeof(AudioSource) }.Concat(parts).ToArray());
			enemy.tag = "Flesh";
			b.Add("head", enemy);
			enemy.SetActive(false);
			return enemy;
		}

		static GameObject MachineMan(Builder b, GameObject root, int level)
		{
			GameObject enemy = Walker(b, root, "MachineMan", typeof(MachineManAI), typeof(MachineManPropertyController));
			MachineManAI ai = enemy.GetComponent<MachineManAI>();
			// The enter and walk points hang off the level root, not the enemy, so they stay put
			// as it moves. It enters at (4,0,14), and its walk points are (4,0,12) and (2,0,12).
			ai.EnterLine = new[] { Point(b, root, "MachineManEnter", new Vector3(4, 0, 14)).transform };
			ai.MoveLine = new[] { Point(b, root, "MachineManWalk1", new Vector3(4, 0, 12)).transform, Point(b, root, "MachineManWalk2", new Vector3(2, 0, 12)).transform };
			ai.muzzFlash = b.Add("muzzFlash", enemy);
			enemy.GetComponent<MachineManPropertyController>().myProperty = new MachineManPropertyController.MachineManProperty { level = level };
			return enemy;
		}

		static GameObject Sniper(Builder b, GameObject root, int level)
		{
			GameObject enemy = Walker(b, root, "Sniper", typeof(SniperAI), typeof(SniperEnemyPropertyController));
			SniperAI ai = enemy.GetComponent<SniperAI>();
			// The laser child gets a LineRenderer, a start point at (0,1.5,0.3), and a Light at
			// lightEnd with a second Light named glow beneath it; the whole laser and fireEffect
			// start hidden.
			ai.actackPlayerOnActive = true;
			ai.fireEffect = b.Add("fireEffect", enemy);
			ai.fireEffect.SetActive(false);
			ai.LC = b.Add<LaserController>("laser", enemy);
			ai.LC.line = ai.LC.gameObject.AddComponent<LineRenderer>();
			ai.LC.sAI = ai;
			ai.LC.startLaser = Point(b, ai.LC.gameObject, "startLaser", new Vector3(0, 1.5f, 0.3f)).transform;
			ai.LC.lightEnd = b.Add("lightEnd", ai.LC.gameObject, typeof(Light));
			b.Add("glow", ai.LC.lightEnd, typeof(Light));
			ai.LC.gameObject.SetActive(false);
			enemy.GetComponent<SniperEnemyPropertyController>().myProperty = new SniperEnemyPropertyController.SniperProperty { level = level };
			return enemy;
		}

		static GameObject Point(Builder b, GameObject parent, string name, Vector3 at)
		{
			// localPosition places the point relative to its parent, so a point under the player
			// moves with the player.
			GameObject go = b.Add(name, parent);
			go.transform.localPosition = at;
			return go;
		}

		/// <summary>Empties a field that Fill gave a placeholder, and removes the placeholder.</summary>
		static void Drop(Component owner, string field)
		{
			// The field must hold a live Component: a null makes .gameObject throw, and a
			// non-Component fails the cast in Get. Destroying first and nulling second leaves no
			// reference to a destroyed object.
			UnityEngine.Object.DestroyImmediate(Builder.Get<Component>(owner, field).gameObject);
			Builder.Set(owner, field, null);
		}
	}
}

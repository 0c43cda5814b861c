/*
 * Builds the menu's map screen in two passes. The first pass finds "selectMap", adds MapController
 * and creates a named child for each of its fields through Part, then builds ten level slots, a
 * DropController with three drop slots, the ticket UI and the loading panel's parts. The second
 * pass runs after the builder has filled the fields and hides the popups. The passes share
 * mapScreen, so the false pass must run first.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The map screen: MapController on selectMap with its texts, buttons, star gift panel and
	/// ticket popups, ten LevelUI slots, DropController with three drop slots, the win-ticket
	/// slider, and the loading panel's status text and bar.
	/// </summary>
	public static partial class Scenes
	{
		static readonly string[] mapTexts = { "mapName", "mapNo", "levelName", "des", "levelAch1", "levelAch2", "levelAch3", "curStar", "totalStar", "unlockText" };
		static readonly string[] mapObjects = { "playBtn", "quickWinBtn", "wonPreLevel", "ticketOff", "acccessoriTut" };
		/// <summary>
		/// Paths relative to selectMap for Transform.Find; "UITicket/slider" reaches the slider
		/// nested under UITicket.
		/// </summary>
		static readonly string[] mapPopups = { "objTicketOff", "ticketPopup", "UITicket", "UITicket/slider", "acccessoriTut" };
		static GameObject mapScreen;

		static partial void MapScreens(Builder b, bool filled)
		{
			if (filled)
			{
				// Each path must exist under the screen, since a missing child makes Find return
				// null and the chained gameObject access throws.
				foreach (string hidden in mapPopups)
					mapScreen.transform.Find(hidden).gameObject.SetActive(false);
				return;
			}
			// Kept for the filled pass, which runs after this one and no longer looks the screen
			// up.
			GameObject screen = mapScreen = GameObject.Find("selectMap");
			MapController mc = screen.AddComponent<MapController>();
			foreach (string name in mapTexts)
				Part(b, mc, name, screen, typeof(Text));
			foreach (string name in mapObjects)
				Part(b, mc, name, screen, typeof(Image));
			foreach (string name in new[] { "star1", "star2", "star3" })
				Part(b, mc, name, screen, typeof(Image));
			GameObject gift = Part(b, mc, "giftButton", screen, typeof(Image));
			Part(b, mc, "goldBonus", gift, typeof(Text));
			Part(b, mc, "notEnoughtStar", gift, typeof(Text));
			Part(b, mc, "hightLight", gift, typeof(Image));
			Part(b, mc, "getRewardBtn", gift, typeof(Image));
			// The inner Part creates objTicketOff under the screen and returns it, so
			// txtAmountTicket becomes its child.
			Part(b, mc, "txtAmountTicket", Part(b, mc, "objTicketOff", screen, typeof(Image)), typeof(Text));
			GameObject popup = Part(b, mc, "ticketPopup", screen, typeof(Image));
			Part(b, mc, "txtContent", popup, typeof(Text));
			Part(b, mc, "btnNotEnoughtTicket", popup, typeof(Image));
			Part(b, mc, "btnNotEnoughtStar", popup, typeof(Image));
			GameObject content = b.Add("mapContent", screen);
			Builder.Set(mc, "mapContent", content.GetComponent<RectTransform>());
			// Slot ids run 0 to 9, and the objects are named level1 to level10.
			Builder.Set(mc, "levelUIs", Enumerable.Range(0, 10).Select(i => Level(b, content, i)).ToArray());

			DropController dc = b.Add<DropController>("DC", screen);
			dc.typeBgs = Sprites("WHITE", "GREEN", "BLUE", "PINK");
			dc.iconAccs = Sprites("HELMET", "COAT", "GLOVER", "ARMOR", "SHOE");
			// Each drop slot gets exactly one icon child below, so bgs[i] and icons[i] belong to
			// the same slot.
			dc.bgs = Enumerable.Range(0, 3).Select(i => b.Add<Image>("drop" + i, dc.gameObject)).ToArray();
			dc.icons = dc.bgs.Select(bg => b.Add<Image>("icon", bg.gameObject)).ToArray();
			mc.DC = dc;

			TicketControlUI tcu = b.Add<TicketControlUI>("UITicket", screen);
			Builder.Set(tcu, "slider", b.Add<Slider>("slider", tcu.gameObject));
			Builder.Set(mc, "TCU", tcu);
			Builder.Set(mc, "UITicket", tcu.gameObject);

			LoadingHelper loading = UnityEngine.Object.FindObjectOfType<LoadingHelper>();
			Part(b, loading, "loadingStatus", loading.gameObject, typeof(Text));
			Part(b, loading, "sliderLoading", loading.gameObject, typeof(Image));
		}

		/// <summary>Adds a child named after a field of owner and sets the field to it.</summary>
		static GameObject Part(Builder b, Component owner, string name, GameObject parent, Type type)
		{
			GameObject go = b.Add(name, parent, type);
			// The name must match a field of owner, public or not, or GetField returns null and
			// FieldType throws.
			Type field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FieldType;
			// For example, goldBonus is a Text field: the child was created with Text, so
			// GetComponent returns that Text. A GameObject field gets the child itself.
			Builder.Set(owner, name, field == typeof(GameObject) ? go : (object)go.GetComponent(field));
			return go;
		}

		/// <summary>A level slot with its name, three stars, the selected frame and the lock.</summary>
		static LevelUI Level(Builder b, GameObject content, int id)
		{
			LevelUI level = b.Add("level" + (id + 1), content, typeof(Image), typeof(LevelUI)).GetComponent<LevelUI>();
			Builder.Set(level, "id", id);
			Part(b, level, "levelName", level.gameObject, typeof(Text));
			Part(b, level, "selected", level.gameObject, typeof(Image));
			Part(b, level, "locked", level.gameObject, typeof(Image));
			// These stars are plain GameObjects named star0 to star2, each carrying an Image.
			Builder.Set(level, "stars", Enumerable.Range(0, 3).Select(i => b.Add("star" + i, level.gameObject, typeof(Image))).ToArray());
			return level;
		}

		static Sprite[] Sprites(params string[] names)
		{
			// The sprites carry only a name and no texture.
			return names.Select(n => new Sprite { name = n }).ToArray();
		}
	}
}

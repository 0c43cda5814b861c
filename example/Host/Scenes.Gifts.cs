/*
 * Wires the menu's gift dialogs onto UIController and the controllers it shows, in two calls. With
 * filled false it builds the daily gift under home, the free gold dialog, and the mailbox with 31
 * day cells, five steps, the receive button and the gift popup, writing private fields through
 * Builder.Set. With filled true it reads those same fields back through Builder.Get and hides the
 * parts that start closed. Every lookup goes by GameObject.Find, so UIController, home,
 * freeGoldDialog and mailboxDialog must be active when the unfilled call runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The gift parts of the menu: the daily gift on home, the free gold dialog with its gift panel,
	/// the mailbox dialog with MonthGiftController (31 days, five steps, the receive button and the
	/// gift popup) and UnityAdsHelper for the videos.
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>English names of MonthlyGiftDefine's codes; its own names are the Vietnamese ones.</summary>
		static readonly string[][] giftNames =
		{
			new[] { "GOLD", "gold" }, new[] { "EXP", "EXP" }, new[] { "DINAMON", "diamonds" },
			new[] { "PHUKIEN_MU_TRANG", "white helmet parts" }
		};

		/// <summary>The attendance count each step asks for, in stt order.</summary>
		static readonly int[] stepDays = { 3, 7, 14, 21, 28 };

		static partial void GiftScreens(Builder b, bool filled)
		{
			// Looked up in both calls; the filled call reads back the fields the unfilled call set
			// on it.
			UIController ui = GameObject.Find("UIController").GetComponent<UIController>();
			if (filled)
			{
				foreach (string name in new[] { "bigGiftDaily", "btnAccept", "btnOK" })
					Builder.Get<GameObject>(ui, name).SetActive(false);
				// free.gift was added at the root rather than under the dialog, so GameObject.Find
				// reaches it by name here; once hidden, Find no longer would.
				GameObject.Find("freeGoldGift").SetActive(false);
				MonthGiftController month = Builder.Get<GameObject>(ui, "mailboxDialog").GetComponent<MonthGiftController>();
				Builder.Get<GameObject>(month, "btnRecevice").SetActive(false);
				// The effect sits under giftPopup, so hiding its parent closes the whole popup.
				Builder.Get<EffectGiftDayUI>(month, "effect").transform.parent.gameObject.SetActive(false);
				foreach (GiftDayUI day in Builder.Get<GiftDayUI[]>(month, "days"))
				{
					day.imgActive.SetActive(false);
					day.selected.SetActive(false);
				}
				foreach (GiftDayEachStepUI step in Builder.Get<GiftDayEachStepUI[]>(month, "steps"))
				{
					step.isActive.SetActive(false);
					step.bgNotPass.SetActive(false);
					step.chooice.SetActive(false);
				}
				return;
			}
			b.Add<UnityAdsHelper>("UnityAdsHelper");

			GameObject home = GameObject.Find("home");
			GameObject big = b.Add("bigGiftDaily", home, typeof(Image));
			Builder.Set(ui, "smallGiftDaily", b.Add("smallGiftDaily", home, typeof(Image)));
			Builder.Set(ui, "bigGiftDaily", big);
			Builder.Set(ui, "txtGiftValue", b.Add<Text>("txtGiftValue", big));
			Builder.Set(ui, "btnAccept", b.Add("btnAccept", big, typeof(Image)));

			GameObject dialog = GameObject.Find("freeGoldDialog");
			FreeGoldController free = dialog.AddComponent<FreeGoldController>();
			Builder.Set(ui, "freeGoldDialog", dialog);
			Builder.Set(ui, "animator", dialog.AddComponent<Animator>());
			Builder.Set(ui, "btnGroup", b.Add("btnGroup", dialog, typeof(Image)));
			Builder.Set(ui, "btnOK", b.Add("btnOK", dialog, typeof(Image)));
			Text question = b.Add<Text>("txtContent", dialog);
			question.text = "Do you want to watch a video \nto get free gold           ?";
			Builder.Set(ui, "txtContent", question);
			free.notEnought = b.Add<Text>("notEnought", dialog);
			// Added with no parent, the gift is a root object of its own beside the dialog.
			free.gift = b.Add("freeGoldGift", typeof(Image));
			free.goldBonus = b.Add<Text>("goldBonus", free.gift);

			GameObject mailbox = GameObject.Find("mailboxDialog");
			mailbox.AddComponent<Image>();
			MonthGiftController mgc = mailbox.AddComponent<MonthGiftController>();
			Builder.Set(ui, "mailboxDialog", mailbox);
			Builder.Set(ui, "txtMailBox", b.Add<Text>("txtMailBox", mailbox));
			GameObject days = b.Add("days", mailbox);
			// Ids run 1 to 31, giving day1 to day31 under the days holder.
			Builder.Set(mgc, "days", Enumerable.Range(1, 31).Select(id => Day(b, days, id)).ToArray());
			GameObject steps = b.Add("steps", mailbox);
			// stt runs 1 to stepDays.Length, five here, and Step maps it back to a count: stt 3
			// reads stepDays[2], which is 14.
			Builder.Set(mgc, "steps", Enumerable.Range(1, stepDays.Length).Select(stt => Step(b, steps, stt)).ToArray());
			Builder.Set(mgc, "btnRecevice", b.Add("btnRecevice", mailbox, typeof(Image)));
			GameObject popup = b.Add("giftPopup", mailbox, typeof(Image));
			// Add puts components on in the order given, so both tweens are present before
			// EffectGiftDayUI is added.
			EffectGiftDayUI effect = b.Add("effect", popup, typeof(TweenPosition), typeof(TweenScale), typeof(EffectGiftDayUI)).GetComponent<EffectGiftDayUI>();
			Builder.Set(mgc, "effect", effect);
			effect.img = b.Add<Image>("img", effect.gameObject);
			effect.txtTitle = b.Add<Text>("txtTitle", effect.gameObject);
			effect.txtVal = b.Add<Text>("txtVal", effect.gameObject);
			Builder.Set(effect, "receivedSprites", b.Add<Image>("receivedSprites", effect.gameObject));
			Builder.Set(effect, "receivedBG", b.Add<Image>("receivedBG", effect.gameObject));
			// One entry per giftNames row. The code serves as nameType and type, and the
			// Vietnamese name comes from MonthlyGiftDefine.MONTHLY_GIFT by that code. Only
			// PHUKIEN_MU_TRANG gets a background name, WHITE, the one name arrBG holds.
			effect.infoText = giftNames.Select(n => new EffectGiftDayUI.info
			{
				nameType = n[0], nameVIE = MonthlyGiftDefine.MONTHLY_GIFT[n[0]], nameEN = n[1], type = n[0],
				bg = n[0] == "PHUKIEN_MU_TRANG" ? "WHITE" : ""
			}).ToArray();
			effect.infoTextStep = giftNames.Select(n => new EffectGiftDayUI.infoStep
			{
				nameType = n[0], nameVIE = MonthlyGiftDefine.MONTHLY_GIFT[n[0]], nameEN = n[1], sprites = new Sprite { name = n[0] }
			}).ToArray();
			// Blank sprites that carry the gift code as their name, one per code.
			effect.arrSprites = giftNames.Select(n => new EffectGiftDayUI.infoImage { name = n[0], sprites = new Sprite { name = n[0] } }).ToArray();
			effect.arrBG = new[] { new EffectGiftDayUI.infoBG { name = "WHITE", sprites = new Sprite { name = "WHITE" } } };
		}

		/// <summary>A day cell of the month with its background, amount, gift image and marks.</summary>
		static GiftDayUI Day(Builder b, GameObject parent, int id)
		{
			// Every cell's children share the names imgActive, selected, bg, amount and images;
			// they stay apart by parent.
			GiftDayUI day = b.Add("day" + id, parent, typeof(Image), typeof(GiftDayUI)).GetComponent<GiftDayUI>();
			day.id = id;
			day.imgActive = b.Add("imgActive", day.gameObject, typeof(Image));
			day.selected = b.Add("selected", day.gameObject, typeof(Image));
			// bg, amount and images go through Builder.Set, which reaches private fields up the
			// type chain and throws MissingFieldException if none matches.
			Builder.Set(day, "bg", b.Add<Image>("bg", day.gameObject));
			Builder.Set(day, "amount", b.Add<Text>("amount", day.gameObject));
			Builder.Set(day, "images", b.Add<Image>("images", day.gameObject));
			return day;
		}

		/// <summary>A step of the attendance bar: its count of days, its gift's number and marks.</summary>
		static GiftDayEachStepUI Step(Builder b, GameObject parent, int stt)
		{
			GiftDayEachStepUI step = b.Add("step" + stt, parent, typeof(Image), typeof(GiftDayEachStepUI)).GetComponent<GiftDayEachStepUI>();
			step.stt = stt;
			// id is the attendance count for this step; stt minus one indexes stepDays, so an stt
			// outside 1 to 5 would throw.
			step.id = stepDays[stt - 1];
			step.isActive = b.Add("isActive", step.gameObject, typeof(Image));
			step.bgNotPass = b.Add("bgNotPass", step.gameObject, typeof(Image));
			step.chooice = b.Add("chooice", step.gameObject, typeof(Image));
			return step;
		}
	}
}

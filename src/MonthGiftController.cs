using System;
using UnityEngine;

/// <summary>
/// Monthly check-in on the mailbox dialog. Each day checkData counts one attendance, marks the day
/// "Yes" and pays that day's gift once. A step gift can be claimed once, when the month's
/// attendance reaches the step's id. The lists are saved in PlayerPrefs and start again in a new
/// month.
/// </summary>
public class MonthGiftController : MonoBehaviour
{
	public static MonthGiftController ins;

	/// <summary>
	/// Days attended this month.
	/// </summary>
	public int totalAttandance;

	/// <summary>
	/// Steps whose id is within totalAttandance.
	/// </summary>
	public int totalAttandanceStep;

	/// <summary>
	/// Number of days in the current month.
	/// </summary>
	public int dayInMonth_SV;

	/// <summary>
	/// "Yes" or "No" for each day of the month, index 0 for day 1, always 31 entries.
	/// </summary>
	public string[] infoAttendance;

	/// <summary>
	/// "Yes" or "No" for each step, index 0 for stt 1: "Yes" once its gift is claimed.
	/// </summary>
	public string[] infoAttendanceStep;

	[SerializeField]
	GiftDayUI[] days;
	[SerializeField]
	GiftDayEachStepUI[] steps;
	[SerializeField]
	EffectGiftDayUI effect;
	[SerializeField]
	GameObject btnRecevice;

	GiftDayEachStepUI selectedStep;

	/// <summary>
	/// Day gifts repeat weekly: day 1 and day 8 get entry 0. The codes are MonthlyGiftDefine's; the
	/// game has no diamonds, so no day gives DINAMON. The amounts are plain values.
	/// </summary>
	string[] dayGiftCode = { "GOLD", "EXP", "GOLD", "EXP", "GOLD", "EXP", "PHUKIEN_MU_TRANG" };
	int[] dayGiftAmount = { 100, 50, 150, 100, 200, 150, 2 };

	/// <summary>
	/// Step gifts by stt, entry 0 for stt 1, so the steps' stt run from 1 to 5.
	/// </summary>
	string[] stepGiftCode = { "GOLD", "EXP", "PHUKIEN_MU_TRANG", "GOLD", "PHUKIEN_MU_TRANG" };
	int[] stepGiftAmount = { 500, 300, 3, 1000, 5 };

	void Awake()
	{
		ins = this;
	}

	/// <summary>
	/// Loads this month's lists, counts today if it is not counted yet (paying its gift and showing
	/// it), then refreshes every day and step.
	/// </summary>
	public void checkData()
	{
		DateTime now = DateTime.Now;
		dayInMonth_SV = DateTime.DaysInMonth(now.Year, now.Month);
		string month = now.Month + "/" + now.Year;
		if (!PlayerPrefs.GetString(DEFINE.FIRSTDAYINMONTH).Equals(month))
		{
			PlayerPrefs.SetString(DEFINE.FIRSTDAYINMONTH, month);
			PlayerPrefs.SetString(DEFINE.ATTENDANCE_EVERYDAY, noList(31));
			PlayerPrefs.SetString(DEFINE.ATTENDANCE_STEP, noList(stepGiftCode.Length));
		}
		infoAttendance = PlayerPrefs.GetString(DEFINE.ATTENDANCE_EVERYDAY).Split(',');
		infoAttendanceStep = PlayerPrefs.GetString(DEFINE.ATTENDANCE_STEP).Split(',');

		bool newDay = !infoAttendance[now.Day - 1].Equals("Yes");
		if (newDay)
		{
			infoAttendance[now.Day - 1] = "Yes";
			PlayerPrefs.SetString(DEFINE.ATTENDANCE_EVERYDAY, string.Join(",", infoAttendance));
		}

		totalAttandance = 0;
		for (int i = 0; i < infoAttendance.Length; i++)
		{
			if (infoAttendance[i].Equals("Yes"))
			{
				totalAttandance++;
			}
		}
		totalAttandanceStep = 0;
		for (int i = 0; i < steps.Length; i++)
		{
			if (steps[i].id <= totalAttandance)
			{
				totalAttandanceStep++;
			}
		}

		for (int i = 0; i < days.Length; i++)
		{
			showDayInfo(days[i]);
			days[i].checkLife();
			if (newDay && days[i].id == now.Day)
			{
				days[i].checkedin();
			}
		}
		for (int i = 0; i < steps.Length; i++)
		{
			steps[i].checkLife();
		}

		if (newDay)
		{
			payDay(now.Day);
		}
	}

	/// <summary>
	/// Reward of the "monthGift" video: today's gift is paid once more.
	/// </summary>
	public void getMore()
	{
		payDay(DateTime.Now.Day);
	}

	/// <summary>
	/// Button handler: asks UnityAdsHelper for the video whose reward is getMore.
	/// </summary>
	public void watchVideo()
	{
		UnityAdsHelper.ins.typeRequest = "monthGift";
		UnityAdsHelper.ins.ShowRewardedAd();
	}

	/// <summary>
	/// Closes the gift popup.
	/// </summary>
	public void disableEffect()
	{
		effect.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Selects a step that can be claimed and shows the receive button.
	/// </summary>
	public void enableBtnRecevice(GiftDayEachStepUI step)
	{
		disableBtnRecevice();
		selectedStep = step;
		step.chooice.SetActive(true);
		btnRecevice.SetActive(true);
	}

	public void disableBtnRecevice()
	{
		if (selectedStep != null)
		{
			selectedStep.chooice.SetActive(false);
			selectedStep = null;
		}
		btnRecevice.SetActive(false);
	}

	/// <summary>
	/// Receive button: pays the selected step's gift, marks it claimed and shows it.
	/// </summary>
	public void recevice()
	{
		int index = selectedStep.stt - 1;
		string code = stepGiftCode[index];
		int amount = stepGiftAmount[index];
		gift(code, amount).reward();
		infoAttendanceStep[index] = "Yes";
		PlayerPrefs.SetString(DEFINE.ATTENDANCE_STEP, string.Join(",", infoAttendanceStep));
		selectedStep.checkLife();

		if (code.Equals("PHUKIEN_MU_TRANG"))
		{
			effect.showTextStepType(amount, code, selectedStep.id, AccessoriPartType.WHITE.ToString());
		}
		else
		{
			effect.showTextStepNormal(amount, code, selectedStep.id);
		}
		btnRecevice.SetActive(false);
		effect.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Pays the gift of this day of the month and shows it in the popup.
	/// </summary>
	void payDay(int day)
	{
		int i = (day - 1) % dayGiftCode.Length;
		gift(dayGiftCode[i], dayGiftAmount[i]).reward();
		effect.showText(dayGiftAmount[i], dayGiftCode[i]);
		effect.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// The gift of a MonthlyGiftDefine code: PHUKIEN_MU_TRANG is white helmet parts.
	/// </summary>
	static GiftForQuest gift(string code, int amount)
	{
		if (code.Equals("GOLD"))
		{
			return new GoldGift(amount);
		}
		if (code.Equals("EXP"))
		{
			return new EXPGift(amount);
		}
		return new AccessoriesCardGift(AccessoriPartType.WHITE, DEFINE.HELMET, amount);
	}

	/// <summary>
	/// Fills a day cell with its gift, taking the sprites from the popup's tables.
	/// </summary>
	void showDayInfo(GiftDayUI day)
	{
		int i = (day.id - 1) % dayGiftCode.Length;
		Sprite bg = null;
		Sprite img = null;
		foreach (EffectGiftDayUI.info text in effect.infoText)
		{
			if (text.nameType.Equals(dayGiftCode[i]))
			{
				foreach (EffectGiftDayUI.infoImage image in effect.arrSprites)
				{
					if (image.name.Equals(text.type))
					{
						img = image.sprites;
					}
				}
				foreach (EffectGiftDayUI.infoBG back in effect.arrBG)
				{
					if (back.name.Equals(text.bg))
					{
						bg = back.sprites;
					}
				}
			}
		}
		day.GetInfo(bg, dayGiftAmount[i], img);
	}

	static string noList(int count)
	{
		string[] list = new string[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = "No";
		}
		return string.Join(",", list);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top bar: the player's gold (PlayerPrefs "GOLD") and level with its experience bar.
/// Every gold change in the menu goes through setGold so the label stays in step.
/// </summary>
public class TopController : MonoBehaviour
{
	public static TopController ins;

	public Text goldLabel;
	public Text levelLabel;
	public Image sliderExp;

	void Awake()
	{
		ins = this;
	}

	void Start()
	{
		setGoldLabel();
	}

	/// <summary>
	/// Adds value to the saved gold (a negative value spends it) and shows the new amount.
	/// </summary>
	public void setGold(int value)
	{
		PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + value);
		setGoldLabel();
	}

	public void setGoldLabel()
	{
		goldLabel.text = PlayerPrefs.GetInt("GOLD").ToString();
	}

	/// <summary>
	/// Shows the saved player's level (counted from 1) and fills the bar with its experience.
	/// </summary>
	public void getSlider()
	{
		Player p = new Player();
		p.init();
		levelLabel.text = (p.level + 1).ToString();
		sliderExp.fillAmount = p.getValueInSlide();
	}
}

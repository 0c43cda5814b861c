using UnityEngine;

/// <summary>
/// The level scene's screens: it builds the level that LoadingHelper loaded, shows the win and lose
/// popups, and its buttons leave the level through the loading panel. The LoadingHelper flags
/// they set are read by LoadingHelper.Start and, back in the menu, by UIController.Start.
/// </summary>
public class GUIInGame : MonoBehaviour
{
	public static GUIInGame GUIGame;

	public GameObject winPopup;
	public GameObject losePopup;
	public GameObject loading;

	void Awake()
	{
		GUIGame = this;
	}

	/// <summary>
	/// Called by FPSPlayer.OnEnable, possibly before this Awake, so it also sets GUIGame. The copy
	/// holds GamePlay, tagged "GamePlay".
	/// </summary>
	public void CreatGame()
	{
		GUIGame = this;
		Instantiate(LoadingHelper.aiToInstantiate);
	}

	public void ShowWIN()
	{
		winPopup.SetActive(true);
	}

	/// <summary>
	/// LosePopup counts the death when it is enabled, so calls while it is already shown count
	/// nothing more.
	/// </summary>
	public void ShowLOST()
	{
		losePopup.SetActive(true);
	}

	/// <summary>
	/// Back to the menu's map choice.
	/// </summary>
	public void BackHome()
	{
		LoadingHelper.loadHome = true;
		loading.SetActive(true);
	}

	/// <summary>
	/// Loads this level again at once.
	/// </summary>
	public void Restart()
	{
		LoadingHelper.restartGame = true;
		loading.SetActive(true);
	}

	/// <summary>
	/// Back to the menu's RaTran screen, to change guns before playing again.
	/// </summary>
	public void RestartToRaTran()
	{
		LoadingHelper.restartToRaTran = true;
		loading.SetActive(true);
	}

	/// <summary>
	/// Back to the menu on the player info screen with its upgrade tab.
	/// </summary>
	public void UpgradeHERO()
	{
		LoadingHelper.loadHome = true;
		LoadingHelper.upgradeHERO = true;
		loading.SetActive(true);
	}

	/// <summary>
	/// Back to the menu on the gun upgrade screen.
	/// </summary>
	public void UpgradeGUN()
	{
		LoadingHelper.loadHome = true;
		LoadingHelper.upgradeGUN = true;
		loading.SetActive(true);
	}
}

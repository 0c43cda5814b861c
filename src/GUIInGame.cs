using UnityEngine;

/// <summary>
/// The level scene's screens: it builds the level that LoadingHelper loaded, shows the win, lose
/// and pause popups, and its buttons leave the level through the loading panel. The LoadingHelper
/// flags they set are read by LoadingHelper.Start and, back in the menu, by UIController.Start.
/// </summary>
public class GUIInGame : MonoBehaviour
{
	public static GUIInGame GUIGame;

	public GameObject winPopup;
	public GameObject losePopup;
	public GameObject loading;
	public GameObject pausePopup;
	public PauseManager pauseManager;

	void Awake()
	{
		GUIGame = this;
	}

	/// <summary>
	/// Called by FPSPlayer.OnEnable, possibly before this Awake, so it also sets GUIGame. The copy
	/// holds GamePlay, tagged "GamePlay". The level's objectives count from here.
	/// </summary>
	public void CreatGame()
	{
		GUIGame = this;
		Task.getInstance().resetTasks();
		Instantiate(LoadingHelper.aiToInstantiate);
	}

	/// <summary>
	/// Every enemy is down: the objectives read at the match end get their values (HP left in
	/// percent, time in seconds) before WinPopup checks them.
	/// </summary>
	public void ShowWIN()
	{
		FPSPlayer player = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();
		Task.getInstance().IS_KILL_ALL = true;
		Task.getInstance().LEFT_HP = player.hitPoints * 100 / player.maximumHitPoints;
		Task.getInstance().MATCH_TIME = (int)Time.timeSinceLevelLoad;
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
	/// Shows the pause dialog and starts its animation; PauseManager then marks the objectives met
	/// so far and stops the time.
	/// </summary>
	public void Pause()
	{
		pausePopup.SetActive(true);
		pauseManager.animationController(false);
		pauseManager.onAnimationPauseFinished();
	}

	public void Resume()
	{
		pauseManager.animationController(true);
		pausePopup.SetActive(false);
		Time.timeScale = 1;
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

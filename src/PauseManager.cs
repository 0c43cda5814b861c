/*
 * Pause dialog that shows a level's tasks as three stars, enlarges the star of the task being
 * viewed and shows that task's name. When the pause tween finishes, the inherited achievement
 * check runs in pause mode and marks each met task among the first three with its done star. The
 * game clock is frozen after that check.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseManager : AchievementRes
{
	[SerializeField]
	private GameObject pauseDialog;

	[SerializeField]
	private Text titleDialog,
	taskContent,
	subTaskContent;

	[SerializeField]
	private Image 
	star1,
	star2,
	star3,
	star1Done,
	star2Done,
	star3Done;

	[SerializeField]
	private GameObject animationOBJ;
	private TweenScale pauseAnimation;

	private LevelOfMap thisLevel;

	/// <summary>
	/// Only achievement indexes 0 to 2 have stars; any other index changes nothing.
	/// </summary>
	protected override void handleAchiResult(int achivementIndex) {
		switch (achivementIndex) {
		case 0:
			star1Done.enabled = true;
			break;
		case 1:
			star2Done.enabled = true;
			break;
		case 2:
			star3Done.enabled = true;
			break;
		}
	}

	void Start()
	{
		thisLevel = DataHelper.ins.THISLEVEL;
		pauseAnimation = animationOBJ.GetComponent<TweenScale> ();
		onChoseTask (0);
		taskContent.text = (PlayerPrefs.GetInt ("SELECTMAP") + 1) + "." + (PlayerPrefs.GetInt ("SELECTLEVEL") + 1)  + thisLevel.getName ();

	}

	/// <summary>
	/// Index 0, 1 or 2 scales that star to 1.15 and the other two to 0.9; levelAchi must have an
	/// entry at the index.
	/// </summary>
	public void onChoseTask(int index) {
		switch (index) {
		case 0:
			star1.rectTransform.localScale = new Vector3 (1.15f, 1.15f, 1.15f);
			star2.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			star3.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			break;
		case 1:
			star1.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			star2.rectTransform.localScale = new Vector3 (1.15f, 1.15f, 1.15f);
			star3.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			break;
		case 2:
			star1.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			star2.rectTransform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
			star3.rectTransform.localScale = new Vector3 (1.15f, 1.15f, 1.15f);
			break;
		}
		subTaskContent.text = thisLevel.levelAchi [index].getName ();
	}

	/// <summary>
	/// Fetches the TweenScale lazily, so animationController still works if it runs before Start
	/// has cached it.
	/// </summary>
	private TweenScale getAnimation () {
		if (pauseAnimation == null) {
			pauseAnimation = animationOBJ.GetComponent<TweenScale> ();
		}
		return pauseAnimation;
	}

	public void animationController(bool reset)
	{
		if (reset) {
			getAnimation ().ResetToBeginning ();
			getAnimation().enabled = false;
		} else {
			getAnimation().enabled = true;
		}
	}

	/// <summary>
	/// Setting Time.timeScale to 0 halts time-scaled updates until something restores it.
	/// </summary>
	public void onAnimationPauseFinished () {
		handleAchivements (thisLevel, true);
		Time.timeScale = 0;
	}
}

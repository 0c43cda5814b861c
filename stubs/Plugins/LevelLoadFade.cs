// Stand-in for the first-person kit's LevelLoadFade: a screen fade that either fades the level in or fades out and loads the level again.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoadFade : MonoBehaviour
{
	/// <summary>
	/// fadeIn true is the fade at a level's start: the fade only runs out. fadeIn false fades out
	/// and then loads the active scene again (restart, death).
	/// </summary>
	public void FadeAndLoadLevel(Color fadeColor, float fadeLength, bool fadeIn)
	{
		StartCoroutine(Fade(fadeLength, fadeIn));
	}

	private IEnumerator Fade(float fadeLength, bool fadeIn)
	{
		yield return new WaitForSeconds(fadeLength);
		if (fadeIn)
		{
			Destroy(gameObject);
		}
		else
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
		}
	}
}

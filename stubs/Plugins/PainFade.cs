// Stand-in for the first-person kit's PainFade: the red screen overlay shown when the player is hit; it goes away after the fade time.
using System.Collections;
using UnityEngine;

public class PainFade : MonoBehaviour
{
	public void FadeIn(Color fadeColor, Texture2D fadeTexture, float fadeLength)
	{
		StartCoroutine(Fade(fadeLength));
	}

	private IEnumerator Fade(float fadeLength)
	{
		yield return new WaitForSeconds(fadeLength);
		Destroy(gameObject);
	}
}

using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Text))]
public class TextWriteEffect : MonoBehaviour {

	public float deplay = 0.01f;

    [SerializeField]
    private SoundHelper bgs;

    /// <summary>
    /// Stops the words still being added from an earlier call and clears the text first, then
    /// starts adding words, playing one sound per word.
    /// </summary>
    public void setText(string content) {
		StopAllCoroutines ();
		GetComponent<Text>().text = string.Empty;
		StartCoroutine (writeWords (content));
	}

	/// <summary>
	/// An empty string still yields one empty entry, so it writes a single space and plays one
	/// sound.
	/// </summary>
	IEnumerator writeWords(string content){
		string[] textSplit = content.Split (' ');
		foreach (string s in textSplit) {
			Text text = GetComponent<Text> ();
			text.text += s + " ";
            bgs.playType();
			// deplay is the pause between words in seconds.
			yield return new WaitForSeconds (deplay);
		}
	}
}

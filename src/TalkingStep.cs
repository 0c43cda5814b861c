using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of a story conversation. The commander or Rox stands on the left, Charlie on the
/// right with his face already in the scene. The line itself comes from DEFINE's story tables:
/// the conversation is the one TalkingController chose from TALKSTEP, id is the line's key.
/// </summary>
[System.Serializable]
public class TalkingStep
{
	public int id;
	/// <summary>
	/// True when the commander or Rox speaks, false when Charlie does.
	/// </summary>
	public bool leftPerson;
	/// <summary>
	/// The left speaker is Rox rather than the commander.
	/// </summary>
	public bool isGirl;

	string content;

	/// <summary>
	/// Reads the line in the saved language: "VIE" gives Vietnamese, anything else English.
	/// </summary>
	public void init()
	{
		bool vie = PlayerPrefs.GetString("LANGUAGE").Equals("VIE");
		Dictionary<int, string> talk;
		switch (PlayerPrefs.GetInt("TALKSTEP"))
		{
			case 1:
				talk = vie ? DEFINE.TALK_DESVN1 : DEFINE.TALK_DESEN1;
				break;
			case 2:
				talk = vie ? DEFINE.TALK_DESVN2 : DEFINE.TALK_DESEN2;
				break;
			case 3:
				talk = vie ? DEFINE.TALK_DESVN3 : DEFINE.TALK_DESEN3;
				break;
			default:
				talk = vie ? DEFINE.TALK_DESVN : DEFINE.TALK_DESEN;
				break;
		}
		content = talk[id];
	}

	/// <summary>
	/// Shows the line on the speaker's side and clears the other side. The left face becomes Rox or
	/// the commander; the listener's face is greyed.
	/// </summary>
	public void doStep(Text talkLeft, Image personLeft, Text talkRight, Image personRight, Sprite girl, Sprite commander)
	{
		if (leftPerson)
		{
			talkLeft.text = content;
			talkRight.text = string.Empty;
			personLeft.sprite = isGirl ? girl : commander;
			personLeft.color = Color.white;
			personRight.color = Color.gray;
		}
		else
		{
			talkRight.text = content;
			talkLeft.text = string.Empty;
			personLeft.color = Color.gray;
			personRight.color = Color.white;
		}
	}
}

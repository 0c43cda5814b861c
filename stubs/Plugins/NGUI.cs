// Stand-in for NGUI: the widgets, tweens and NGUITools members this project calls.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		Center
	}

	public Pivot pivot;
	public int width;
	public int height;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	/// <summary>A property, as in NGUI, so the host can drag the slider with set_value.</summary>
	public float value { get; set; }
}

/// <summary>
/// Plays at once: forward sets the end value, reverse and ResetToBeginning set the start value.
/// delay and duration are kept for callers that read them.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float delay;
	public float duration = 1f;

	public void Play()
	{
		Apply(true);
	}

	public void PlayForward()
	{
		Apply(true);
	}

	public void PlayReverse()
	{
		Apply(false);
	}

	public void ResetToBeginning()
	{
		Apply(false);
	}

	protected abstract void Apply(bool atEnd);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply(bool atEnd)
	{
		transform.localScale = atEnd ? to : from;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(bool atEnd)
	{
		transform.localPosition = atEnd ? to : from;
	}
}

/// <summary>The widgets here have no alpha, so playing it changes nothing.</summary>
public class TweenAlpha : UITweener
{
	protected override void Apply(bool atEnd)
	{
	}
}

public static class NGUITools
{
	public static void PlaySound(AudioClip clip)
	{
		Debug.Log("NGUITools.PlaySound: " + clip);
	}
}

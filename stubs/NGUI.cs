// Stand-in for NGUI, the outside UI library: only the members that the menus call. There is no
// renderer: a tween sets its end value once its time has passed.
using System;
using System.Collections;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public float alpha = 1.0f;
}

public class UISprite : MonoBehaviour
{
}

public class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }

	public Method method;
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1.0f, 1.0f, 1.0f);
	public Vector3 to = new Vector3(1.0f, 1.0f, 1.0f);

	public void Reset()
	{
		transform.localScale = from;
	}

	public void Play(bool forward)
	{
		// Jumps straight to the end scale and prints it, where NGUI's TweenScale animates toward
		// it over the tween's duration.
		Vector3 end = forward ? to : from;
		Console.WriteLine("TweenScale: " + gameObject.name + " scales from " + transform.localScale + " to " + end);
		transform.localScale = end;
	}
}

public class TweenPosition : UITweener
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.StartCoroutine(tween.MoveTo(pos, duration));
		return tween;
	}

	IEnumerator MoveTo(Vector3 pos, float duration)
	{
		yield return new WaitForSeconds(duration);
		transform.localPosition = pos;
	}
}

public static class TweenAlpha
{
	public static void Begin(GameObject go, float duration, float alpha)
	{
		UILabel label = go.GetComponent<UILabel>();
		label.StartCoroutine(FadeTo(label, duration, alpha));
	}

	static IEnumerator FadeTo(UILabel label, float duration, float alpha)
	{
		yield return new WaitForSeconds(duration);
		label.alpha = alpha;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

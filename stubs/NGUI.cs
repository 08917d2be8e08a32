// Stand-in for NGUI, the outside UI library: only the members that the menus call. There is no
// renderer, so a tween sets its end value at once.
using System;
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
		go.transform.localPosition = pos;
		return tween;
	}
}

public static class TweenAlpha
{
	public static void Begin(GameObject go, float duration, float alpha)
	{
		go.GetComponent<UILabel>().alpha = alpha;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

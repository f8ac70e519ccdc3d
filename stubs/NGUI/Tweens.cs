// Stand-in for NGUI 2.x: the tweens (UITweener, TweenPosition, TweenScale, TweenAlpha) and their direction enums.
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum EnableCondition { DoNothing = 0, EnableThenPlay, IgnoreDisabledState }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

public class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public int tweenGroup;
	[HideInInspector] public GameObject eventReceiver;
	public string callWhenFinished;

	float mFactor;
	float mDir = 1f;
	bool mStarted;
	float mStartTime;

	public float tweenFactor { get { return mFactor; } }
	public AnimationOrTween.Direction direction { get { return mDir < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; } }

	void Update()
	{
		if (!mStarted) { mStarted = true; mStartTime = Time.time + delay; }
		if (Time.time < mStartTime) return;

		// The factor moves linearly with Time.deltaTime and reaches OnUpdate unchanged. NGUI's
		// reshapes it through its method or animationCurve and can run on real time with
		// ignoreTimeScale.
		mFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * mDir;
		if (style == Style.Loop)
		{
			mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong && (mFactor > 1f || mFactor < 0f))
		{
			mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
			mDir = -mDir;
		}

		if (style == Style.Once && (mDir > 0f ? mFactor >= 0.9999f : mFactor <= 0.0001f))
		{
			mFactor = mDir > 0f ? 1f : 0f;
			OnUpdate(mFactor);
			// This log line is the stub's own; NGUI's tween writes nothing when it finishes.
			Debug.Log("tween finished: " + Host.PathOf(gameObject) + " at " + Time.time.ToString("0.00") + " s");
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			if (mFactor == (mDir > 0f ? 1f : 0f)) enabled = false;
		}
		else OnUpdate(mFactor);
	}

	protected virtual void OnUpdate(float factor) { }

	public void Play(bool forward)
	{
		mDir = forward ? 1f : -1f;
		enabled = true;
	}

	public void Toggle()
	{
		mDir = mFactor > 0f ? -mDir : 1f;
		enabled = true;
	}

	public void Reset()
	{
		mStarted = false;
		mFactor = 0f;
		OnUpdate(mFactor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = from * (1f - factor) + to * factor; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float a = from * (1f - factor) + to * factor;
		UIWidget widget = NGUITools.Own<UIWidget>(gameObject);
		if (widget != null) { widget.alpha = a; return; }
		UIPanel panel = NGUITools.Own<UIPanel>(gameObject);
		if (panel != null) panel.alpha = a;
	}
}

// Stand-in for NGUI 2.x: buttons and input controls (button message/tween, image button, checkbox, input, slider).
using AnimationOrTween;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	[HideInInspector] public GameObject target;
	public string functionName;

	/// <summary>
	/// This stub sends only on a click. NGUI's UIButtonMessage can also fire on hover, press,
	/// release or double-click, as its trigger field picks, and can send to the target's children.
	/// </summary>
	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonTween : MonoBehaviour
{
	[HideInInspector] public GameObject tweenTarget;
	public int tweenGroup;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public bool includeChildren;
	[HideInInspector] public GameObject eventReceiver;
	public string callWhenFinished;

	UITweener[] mTweens;

	GameObject Target { get { return tweenTarget != null ? tweenTarget : gameObject; } }

	void OnClick()
	{
		if (enabled) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = Target;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			go.SetActive(true);
		}
		mTweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true) : go.GetComponents<UITweener>();
		if (playDirection == Direction.Reverse) forward = !forward;
		bool any = false;
		foreach (UITweener tw in mTweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			any = true;
			if (playDirection == Direction.Toggle) tw.Toggle(); else tw.Play(forward);
			if (resetOnPlay) tw.Reset();
			if (eventReceiver != null) { tw.eventReceiver = eventReceiver; tw.callWhenFinished = callWhenFinished; }
		}
		if (!any && disableWhenFinished != DisableCondition.DoNotDisable) { mTweens = null; go.SetActive(false); }
	}

	void Update()
	{
		if (mTweens == null || disableWhenFinished == DisableCondition.DoNotDisable) return;
		foreach (UITweener tw in mTweens)
		{
			if (tw == null || tw.tweenGroup != tweenGroup) continue;
			if (tw.enabled) return;
			if ((int)tw.direction != (int)disableWhenFinished) { mTweens = null; return; }
		}
		mTweens = null;
		Target.SetActive(false);
	}
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	void Awake()
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
	}

	void OnEnable() { Show(normalSprite); }
	void OnHover(bool isOver) { if (enabled) Show(isOver ? hoverSprite : normalSprite); }
	void OnPress(bool pressed) { if (enabled) Show(pressed ? pressedSprite : normalSprite); }

	void Show(string sprite)
	{
		if (target != null && !string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
	}
}

public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	public bool startsChecked;
	[HideInInspector] public Transform radioButtonRoot;
	[HideInInspector] public GameObject eventReceiver;
	public string functionName = "OnActivate";

	bool mChecked;
	bool mStarted;

	public bool isChecked
	{
		get { return mChecked; }
		set { if (value || radioButtonRoot == null || !mStarted) Set(value); }
	}

	void Start()
	{
		mStarted = true;
		mChecked = !startsChecked;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled) isChecked = !mChecked;
	}

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = startsChecked = state;
			if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mChecked == state) return;
		if (state && radioButtonRoot != null)
		{
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
		}
		mChecked = state;
		// The check mark's alpha changes at once here. NGUI's checkbox fades it over 0.15 s with
		// TweenAlpha unless instantTween is set.
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		if (!string.IsNullOrEmpty(functionName))
			(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class UICheckboxControlledObject : MonoBehaviour
{
	public GameObject target;
	public bool inverse;

	void OnActivate(bool isActive)
	{
		if (target != null) target.SetActive(inverse ? !isActive : isActive);
	}
}

/// <summary>
/// This stub only holds text and copies it to the label. NGUI's UIInput takes keyboard input while
/// selected, shows a caret and sends a submit message, and none of that happens here.
/// </summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;

	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; if (label != null) label.text = mText; }
	}
}

/// <summary>
/// This stub ignores press and drag, so only the sliderValue setter moves it. NGUI's UISlider
/// follows touches on its collider.
/// </summary>
public class UISlider : MonoBehaviour
{
	public Transform foreground;
	public Vector2 fullSize;
	[HideInInspector] public GameObject eventReceiver;
	public string functionName = "OnSliderChange";

	[SerializeField] float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (foreground != null)
			{
				if (fullSize == Vector2.zero) fullSize = foreground.localScale;
				foreground.localScale = new Vector3(fullSize.x * v, fullSize.y, 1f);
			}
			if (!string.IsNullOrEmpty(functionName))
				(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
		}
	}
}

// Stand-in for NGUI (UI toolkit): the tweens. UITweener (duration, ResetToBeginning; an
// enabled tween plays once from `from` to `to` over `duration`, then disables itself) and
// TweenAlpha (the UIWidget/UIPanel alpha), TweenPosition (localPosition), TweenScale (localScale),
// TweenRotation (local rotation) and TweenColor (the widget colour). As in NGUI, tweens run on
// unscaled time, so they still play while the game is paused with Time.timeScale = 0.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	bool mStarted;
	float mFactor;

	void Start() { DoUpdate(); }
	void Update() { DoUpdate(); }
	void OnDisable() { mStarted = false; }

	void DoUpdate()
	{
		float delta = Time.unscaledDeltaTime;
		if (!mStarted)
		{
			delta = 0;
			mStarted = true;
		}
		mFactor += duration > 0 ? delta / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
		}
		else OnUpdate(mFactor);
	}

	/// <summary>Puts the tween back at its start (the `from` value at once); it plays again while enabled.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = 0f;
		OnUpdate(0f);
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIRect rect = GetComponent<UIRect>();
		if (rect == null) rect = GetComponentInChildren<UIRect>();
		if (rect != null) rect.alpha = Mathf.Lerp(from, to, factor);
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

public class TweenRotation : UITweener
{
	/// <summary>Euler angles.</summary>
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localRotation = Quaternion.Euler(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

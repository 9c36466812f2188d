// Stand-in for NGUI (UI toolkit): the controls and helpers. UIButton (isEnabled, defaultColor),
// UISlider (value), UIInput, UIScrollView and UICenterOnChild (centring a child of the scrolled
// content), UICamera (the last touched world position) and NGUITools.SetChildLayer. Touches are
// delivered by the host (OnClick/OnPress/OnDrag messages), as UICamera would send them.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool mIsEnabled = true;

	/// <summary>NGUI turns the button's collider off when disabled, so taps no longer reach it; the host's tap asks this instead.</summary>
	public bool isEnabled { get { return enabled && mIsEnabled; } set { mIsEnabled = value; } }
	/// <summary>The colour the button shows when it is neither pressed nor hovered.</summary>
	public Color defaultColor = Color.white;
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	/// <summary>The slider's position, 0 to 1 (NGUI clamps it).</summary>
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
	public float momentumAmount = 35f;
	public Vector3 mMomentum = Vector3.zero;
	/// <summary>Set by the UICenterOnChild that works on this scroll view.</summary>
	public UICenterOnChild centerOnChild;

	// How far the content has been scrolled, in the panel's space: NGUI moves the panel's transform
	// and shifts its clip region back by as much, so the visible window stays where it is.
	internal Vector3 clipOffset;

	/// <summary>The centre of the visible window, in world space.</summary>
	internal Vector3 center { get { return transform.TransformPoint(clipOffset); } }

	internal void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		clipOffset -= relative;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	UIScrollView mScrollView;

	void Start() { Recenter(); }
	void OnEnable() { if (mScrollView != null) Recenter(); }

	/// <summary>Centres the child closest to the centre of the scroll view's window, as NGUI does when it starts.</summary>
	void Recenter()
	{
		if (mScrollView == null)
		{
			mScrollView = GetComponentInParent<UIScrollView>();
			if (mScrollView == null) return;
		}
		mScrollView.centerOnChild = this;
		Vector3 center = mScrollView.center;
		Transform closest = null;
		float min = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < min) { min = d; closest = t; }
		}
		if (closest != null) CenterOn(closest);
	}

	/// <summary>Scrolls the content so that the target sits in the middle of the window (horizontally: NGUI's default scroll movement).</summary>
	public void CenterOn(Transform target)
	{
		if (mScrollView == null) mScrollView = GetComponentInParent<UIScrollView>();
		if (mScrollView == null || target == null) return;
		Vector3 offset = mScrollView.transform.InverseTransformPoint(target.position) - mScrollView.clipOffset;
		offset.y = 0;
		offset.z = 0;
		mScrollView.MoveRelative(-offset);
	}
}

public class UICamera : MonoBehaviour
{
	/// <summary>Where in the world the last touch hit; the host sets it when it delivers a touch.</summary>
	public static Vector3 lastWorldPosition = Vector3.zero;
}

public static class NGUITools
{
	/// <summary>Puts every child of t (not t itself), all the way down, on the given layer.</summary>
	public static void SetChildLayer(Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}
}

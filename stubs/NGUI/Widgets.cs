// Stand-in for NGUI (UI toolkit): the drawn elements. UIRect (NGUI's common base of widgets and
// panels, whose alpha TweenAlpha animates), UIWidget (color, alpha), UILabel (text), UISprite
// (fillAmount), UITexture (mainTexture) and UIPanel (alpha). Nothing is drawn: each keeps the
// values the scripts set, as NGUI's components hold them between redraws.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// <summary>NGUI lays anchored rectangles out against the screen; no layout is modelled here, so there is nothing to update.</summary>
	public void ResetAndUpdateAnchors() { }
}

public class UIWidget : UIRect
{
	Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	float mFillAmount = 1f;

	/// <summary>How much of a filled sprite shows, 0 to 1 (NGUI clamps it).</summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	Texture mTexture;

	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	/// <summary>The alpha of everything drawn by the panel, 0 to 1 (NGUI clamps it).</summary>
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

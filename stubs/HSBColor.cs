// Stand-in for HSBColor (the Unify community colour utility): a colour as hue, saturation,
// brightness and alpha, each 0..1, with the real HSV conversion to and from Color.
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
	public float h, s, b, a;

	public HSBColor(float h, float s, float b, float a) { this.h = h; this.s = s; this.b = b; this.a = a; }

	public static HSBColor FromColor(Color color)
	{
		HSBColor ret = new HSBColor(0f, 0f, 0f, color.a);
		float r = color.r, g = color.g, bl = color.b;
		float max = Mathf.Max(r, Mathf.Max(g, bl));
		float min = Mathf.Min(r, Mathf.Min(g, bl));
		if (max <= 0f) return ret;
		float dif = max - min;
		ret.b = max;
		ret.s = dif / max;
		if (dif > 0f)
		{
			float hue;
			if (max == r) hue = (g - bl) / dif;
			else if (max == g) hue = 2f + (bl - r) / dif;
			else hue = 4f + (r - g) / dif;
			hue /= 6f;
			if (hue < 0f) hue += 1f;
			ret.h = hue;
		}
		return ret;
	}

	public static Color ToColor(HSBColor hsb)
	{
		float v = Mathf.Clamp01(hsb.b);
		float sat = Mathf.Clamp01(hsb.s);
		if (sat <= 0f) return new Color(v, v, v, hsb.a);
		float sector = Mathf.Repeat(hsb.h, 1f) * 6f;
		if (sector >= 6f) sector = 0f;
		int i = (int)Math.Floor(sector);
		float f = sector - i;
		float p = v * (1f - sat);
		float q = v * (1f - sat * f);
		float t = v * (1f - sat * (1f - f));
		switch (i)
		{
			case 0: return new Color(v, t, p, hsb.a);
			case 1: return new Color(q, v, p, hsb.a);
			case 2: return new Color(p, v, t, hsb.a);
			case 3: return new Color(p, q, v, hsb.a);
			case 4: return new Color(t, p, v, hsb.a);
			default: return new Color(v, p, q, hsb.a);
		}
	}

	public Color ToColor() { return ToColor(this); }
}

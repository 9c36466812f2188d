// Stand-in for PlayerPrefsX (the ArrayPrefs2 utility): a Color kept through PlayerPrefs as the
// string "r,g,b,a"; a key never set reads as Color(0, 0, 0, 0), as the original does.
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetColor(string key, Color color)
	{
		PlayerPrefs.SetString(key, string.Join(",", F(color.r), F(color.g), F(color.b), F(color.a)));
		return true;
	}

	public static Color GetColor(string key)
	{
		string[] parts = PlayerPrefs.GetString(key, "").Split(',');
		float[] v = new float[4];
		if (parts.Length != 4) return new Color(0, 0, 0, 0);
		for (int i = 0; i < 4; i++)
			if (!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i])) return new Color(0, 0, 0, 0);
		return new Color(v[0], v[1], v[2], v[3]);
	}

	static string F(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }
}

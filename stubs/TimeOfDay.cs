// Stand-in for the Time of Day sky asset: TOD_Sky holds the hour of the day (Cycle.Hour) and says
// from it whether it is day (6:00 to 18:00) or night; TOD_Time, on the sky's object, lets the hour
// run on in game time (a day lasts 30 minutes, as the asset's default).
using System;
using UnityEngine;

[Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
}

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();

	public bool IsDay { get { return Cycle.Hour >= 6f && Cycle.Hour < 18f; } }
	public bool IsNight { get { return !IsDay; } }
}

public class TOD_Time : MonoBehaviour
{
	const float dayLengthInMinutes = 30f;

	void Update()
	{
		TOD_Sky sky = GetComponent<TOD_Sky>();
		if (sky == null) return;
		sky.Cycle.Hour += Time.deltaTime * 24f / (dayLengthInMinutes * 60f);
		if (sky.Cycle.Hour >= 24f) sky.Cycle.Hour -= 24f;
	}
}

// Stand-in for Realistic Car Controller's RCC_Settings (a settings asset in RCC): one shared
// instance for the whole run; the cars read useAutomaticGear from it.
using UnityEngine;

public class RCC_Settings : Object
{
	static RCC_Settings settings;

	public static RCC_Settings instance
	{
		get
		{
			if (settings == null) settings = new RCC_Settings { name = "RCC_Settings" };
			return settings;
		}
	}

	public bool useAutomaticGear = true;
}

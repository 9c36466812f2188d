// The challenge assets: event starters by level, their courses, checkpoints and icons.
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		static void RegisterEvents()
		{
		}
	}
}

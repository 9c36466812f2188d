// Stand-in for the Android runtime-permission plugin (`AndroidPermissionsManager` and
// `AndroidPermissionCallback`, shipped with AppAdvisory's ads package). The device grants what is
// asked, unless `userDenies` is set, and remembers what it granted; a permission already granted
// is granted again without asking, as Android does.
using System;
using System.Collections.Generic;

namespace AppAdvisory.Ads
{
	public class AndroidPermissionCallback
	{
		readonly Action<string> onGranted;
		readonly Action<string> onDenied;

		public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback)
		{
			onGranted = onGrantedCallback;
			onDenied = onDeniedCallback;
		}

		public virtual void OnPermissionGranted(string permissionName) { if (onGranted != null) onGranted(permissionName); }
		public virtual void OnPermissionDenied(string permissionName) { if (onDenied != null) onDenied(permissionName); }
	}

	public static class AndroidPermissionsManager
	{
		/// <summary>The user answers "deny" to every request (the host or a test sets it).</summary>
		public static bool userDenies;
		/// <summary>The permissions the device has granted this run.</summary>
		public static readonly HashSet<string> granted = new HashSet<string>();

		public static bool IsPermissionGranted(string permissionName) { return granted.Contains(permissionName); }

		public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
		{
			foreach (string name in permissionNames)
			{
				if (!granted.Contains(name) && userDenies)
				{
					if (callback != null) callback.OnPermissionDenied(name);
					continue;
				}
				granted.Add(name);
				if (callback != null) callback.OnPermissionGranted(name);
			}
		}
	}
}

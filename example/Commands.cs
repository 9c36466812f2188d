// The player's input, one command a line, as Unity and NGUI would deliver it (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	public class Commands
	{
		/// <summary>Runs one command and the frames after it; false on `quit`.</summary>
		public bool Run(string line)
		{
			string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p[0].StartsWith("#")) return true;
			string arg = p.Length > 1 ? p[1] : null;
			switch (p[0])
			{
				case "quit": return false;
				case "wait": Engine.Run(Number(arg)); return true;
				case "show": Show(); return true;
				case "prefs": foreach (var kv in PlayerPrefs.All()) Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)); return true;
				case "tilt": Input.acceleration = new Vector3(Number(arg), Input.acceleration.y, Input.acceleration.z); break;
				case "deny": case "allow": AppAdvisory.Ads.AndroidPermissionsManager.userDenies = p[0] == "deny"; return true;
				case "call": Call(arg, p.Length > 2 ? string.Join(" ", p.Skip(2)) : null); break;
				case "tap": case "press": case "release": case "drag": case "slide": case "enter": case "exit":
					GameObject target = Host.Find(arg);
					if (target == null) { Console.WriteLine("no object named " + arg); return true; }
					Touch(p[0], target, p);
					break;
				default: Console.WriteLine("unknown command: " + p[0]); return true;
			}
			Engine.Frame();
			return true;
		}

		static float Number(string s) { return float.Parse(s ?? "0", CultureInfo.InvariantCulture); }

		static void Touch(string what, GameObject target, string[] p)
		{
			UIButton button = target.GetComponent<UIButton>();
			if (button != null && !button.isEnabled && (what == "tap" || what == "press")) { Console.WriteLine(target.name + " is disabled"); return; }
			switch (what)
			{
				case "tap": target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
				case "press": UICamera.lastWorldPosition = target.transform.position; target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); break;
				case "release": target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); break;
				case "drag":
					Vector2 delta = new Vector2(Number(p.Length > 2 ? p[2] : "0"), Number(p.Length > 3 ? p[3] : "0"));
					UICamera.lastWorldPosition += (Vector3)delta;
					target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
					break;
				case "slide":
					UISlider slider = target.GetComponent<UISlider>();
					if (slider == null) Console.WriteLine(target.name + " has no slider");
					else slider.value = Number(p.Length > 2 ? p[2] : "0");
					break;
				case "enter": case "exit": Contact(what == "enter" ? "OnTriggerEnter" : "OnTriggerExit", target); break;
			}
		}

		/// <summary>The player car touching a trigger: both sides hear of it, as in Unity.</summary>
		static void Contact(string message, GameObject trigger)
		{
			GameObject car = TheManager.carObject;
			if (car == null) { Console.WriteLine("no player car"); return; }
			Collider triggerCollider = trigger.GetComponent<Collider>() ?? trigger.AddComponent<BoxCollider>();
			Collider carCollider = car.GetComponent<Collider>() ?? car.GetComponentInChildren<Collider>(true);
			car.SendMessage(message, triggerCollider, SendMessageOptions.DontRequireReceiver);
			trigger.SendMessage(message, carCollider, SendMessageOptions.DontRequireReceiver);
		}

		static void Call(string what, string arg)
		{
			string[] parts = (what ?? "").Split('.');
			if (parts.Length != 2) { Console.WriteLine("call needs Type.Method"); return; }
			Type type = typeof(TheManager).Assembly.GetType(parts[0]);
			Component target = type == null ? null : Engine.SceneObjects().Select(g => g.GetComponent(type)).Where(c => c != null)
				.OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).FirstOrDefault();
			MethodInfo method = type == null ? null : type.GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			GameObject named = arg != null && method != null && method.GetParameters().Length == 0 ? Host.Find(arg) : null;
			if (named != null && named.GetComponent(type) != null) target = named.GetComponent(type);
			if (target == null || method == null) { Console.WriteLine("nothing to call: " + what); return; }
			ParameterInfo[] ps = method.GetParameters();
			object[] args = ps.Select(pi => arg == null ? (pi.HasDefaultValue ? pi.DefaultValue : null) : Convert.ChangeType(arg, pi.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			try
			{
				object result = method.Invoke(method.IsStatic ? null : target, args);
				if (result is System.Collections.IEnumerator) ((MonoBehaviour)target).StartCoroutine((System.Collections.IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		static void Show()
		{
			Console.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
			foreach (UILabel label in Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<UILabel>()))
				if (label.enabled && !string.IsNullOrEmpty(label.text)) Console.WriteLine("  " + label.name + ": " + label.text.Replace("\n", " / "));
		}
	}
}

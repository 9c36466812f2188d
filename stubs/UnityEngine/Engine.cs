// Stand-in for the Unity engine's player loop: object registry, Awake/OnEnable/Start order,
// the frame (fixed steps, Update, Invoke, coroutines, LateUpdate, deferred destroys, scene loads),
// Instantiate's deep copy, and the registries of scenes and Resources that the host fills.
// Not part of Unity's API: the example (the host) and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly Stack<List<GameObject>> loads = new Stack<List<GameObject>>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> resourceMakers = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static int buildingAssets;
		internal static string pendingScene;
		internal static string activeScene = "";
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Runs once per physics step, after FixedUpdate (the vehicle stand-in moves cars here).</summary>
		public static event Action PhysicsStep;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;
		static readonly List<Action> nextFrame = new List<Action>();
		/// <summary>Runs the action at the start of the next frame: a plugin's answer that comes after its call has returned.</summary>
		public static void NextFrame(Action action) { nextFrame.Add(action); }

		class Invocation { public MonoBehaviour mb; public string method; public float at; public float repeat; }

		// ---- registries the host fills ----
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string path, Func<Object> make) { resourceMakers[path] = make; resources.Remove(path); }
		/// <summary>Builds objects that are assets (prefabs): outside every scene, with no Awake until instantiated.</summary>
		public static T Asset<T>(Func<T> build)
		{
			buildingAssets++;
			try { return build(); } finally { buildingAssets--; }
		}

		internal static Object LoadResource(string path)
		{
			Object o;
			if (resources.TryGetValue(path, out o)) return o;
			Func<Object> make;
			if (!resourceMakers.TryGetValue(path, out make)) return null;
			o = Asset(make);
			resources[path] = o;
			return o;
		}
		internal static IEnumerable<Object> LoadAllResources(string path)
		{
			string prefix = path.TrimEnd('/') + "/";
			return resourceMakers.Keys.Where(k => k == path || path == "" || k.StartsWith(prefix)).OrderBy(k => k, StringComparer.Ordinal).ToList().Select(LoadResource);
		}

		// ---- scenes ----
		public static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			pendingScene = name;
		}
		/// <summary>Loads a scene at once (the host's first scene, tests).</summary>
		public static void LoadSceneNow(string name)
		{
			pendingScene = null;
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null && !g.dontDestroy).ToList()) DestroyNow(g);
			destroys.RemoveAll(d => d.Key.destroyed);
			activeScene = name;
			BeginLoad();
			try { scenes[name](); }
			finally { EndLoad(); }
		}

		/// <summary>Forgets every object, coroutine and pending call (a fresh start of the host).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) g.destroyed = true;
			objects.Clear(); coroutines.Clear(); invocations.Clear(); destroys.Clear(); loads.Clear();
			resources.Clear(); Errors.Clear();
			pendingScene = null; activeScene = ""; QuitRequested = false;
			Time.Reset();
			nextFrame.Clear();
		}

		// ---- objects ----
		internal static void Register(GameObject g)
		{
			if (g.isAsset) return;
			objects.Add(g);
			if (loads.Count > 0) loads.Peek().Add(g);
		}
		public static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static IEnumerable<Component> ActiveComponents()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(c => !c.destroyed)).ToList();
		}
		static bool Loading(GameObject g) { return loads.Any(l => l.Contains(g)); }

		internal static void BeginLoad() { loads.Push(new List<GameObject>()); }
		internal static void EndLoad()
		{
			List<GameObject> loaded = loads.Pop();
			foreach (GameObject g in loaded)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake", null, false); }
			if (mb.enabled && !mb.onEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.onEnabled = true; Message(mb, "OnEnable", null, false); }
		}
		static void Sleep(MonoBehaviour mb)
		{
			if (!mb.onEnabled) return;
			mb.onEnabled = false;
			Message(mb, "OnDisable", null, false);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.isAsset || Loading(c.gameObject)) return;
			Wake(mb);
		}

		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (g.isAsset || Loading(g)) return;
			foreach (GameObject o in g.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToList())
			{
				foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (nowActive) Wake(mb);
					else if (!o.activeInHierarchy) { Sleep(mb); StopCoroutines(mb, c => true); }
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || b.gameObject == null || b.gameObject.isAsset || Loading(b.gameObject) || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(mb); else Sleep(mb);
		}

		internal static void ScheduleDestroy(Object o, float at)
		{
			if (o is GameObject && ((GameObject)o).isAsset || o is Component && ((Component)o).gameObject.isAsset) return;
			destroys.Add(new KeyValuePair<Object, float>(o, at));
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				g.destroyed = g.transform.destroyed = true;
				objects.Remove(g);
				return;
			}
			Component comp = o as Component;
			if (comp is Transform && !comp.gameObject.destroyed) { DestroyNow(comp.gameObject); return; }
			if (comp is MonoBehaviour)
			{
				MonoBehaviour mb = (MonoBehaviour)comp;
				if (mb.gameObject.activeInHierarchy) Sleep(mb);
				if (mb.awoken) Message(mb, "OnDestroy", null, false);
				StopCoroutines(mb, c => true);
				invocations.RemoveAll(i => i.mb == mb);
			}
			o.destroyed = true;
			if (comp != null && !(comp is Transform)) comp.gameObject.components.Remove(comp);
		}

		// ---- Instantiate: a deep copy of the object and its children, references inside pointed at the copy ----
		static readonly MethodInfo shallowCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly FieldInfo idField = typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
			{
				Object plain = (Object)shallowCopy.Invoke(original, null);
				idField.SetValue(plain, idField.GetValue(new Object()));
				plain.name = original.name + "(Clone)";
				return plain;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			BeginLoad();
			GameObject copy;
			try
			{
				copy = CopyTree(source, map);
				foreach (KeyValuePair<object, object> pair in map.ToList())
					if (pair.Key is Component && !(pair.Key is Transform)) Remap(pair.Value, pair.Key.GetType(), map);
				copy.name = source.name + "(Clone)";
				if (parent != null) copy.transform.SetParent(parent, worldStays);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			}
			finally { EndLoad(); }
			return original is Component ? (Object)map[original] : copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.active = source.active;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.isStatic = source.isStatic;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)shallowCopy.Invoke(c, null);
				idField.SetValue(cc, idField.GetValue(new Object()));
				cc.go = copy;
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null) { mb.awoken = false; mb.started = false; mb.onEnabled = false; }
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject cg = CopyTree(child.gameObject, map);
				cg.transform.parentTransform = copy.transform;
				copy.transform.children.Add(cg.transform);
			}
			return copy;
		}

		static void Remap(object target, Type type, Dictionary<object, object> map)
		{
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(target);
					object nv = Copy(v, map);
					if (!ReferenceEquals(v, nv)) f.SetValue(target, nv);
				}
			}
		}
		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			if (v is Object) return v;
			Type t = v.GetType();
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				map[v] = a;
				if (!t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(Copy(a.GetValue(i), map), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				map[v] = l;
				foreach (object e in (IList)v) l.Add(Copy(e, map));
				return l;
			}
			if (t.IsSerializable && !(v is Delegate) && t.Namespace == null)
			{
				object c = shallowCopy.Invoke(v, null);
				map[v] = c;
				Remap(c, t, map);
				return c;
			}
			return v;
		}

		// ---- messages ----
		static MethodInfo[] FindMethods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Any(b => b.GetBaseDefinition() == m.GetBaseDefinition())));
			return methods[key] = list.ToArray();
		}

		/// <summary>Calls a message method by name as Unity does (private ones too); false when the object has none.</summary>
		public static bool Message(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo[] candidates = FindMethods(mb.GetType(), name);
			if (candidates.Length == 0) return false;
			MethodInfo m = candidates.FirstOrDefault(c => c.GetParameters().Length == (withArg ? 1 : 0)) ?? candidates[0];
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[0];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new[] { arg != null && pt.IsInstanceOfType(arg) ? arg : arg != null && pt.IsPrimitive ? Convert.ChangeType(arg, pt) : pt.IsValueType ? Activator.CreateInstance(pt) : arg };
			}
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine c = new Coroutine(mb, routine);
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			c.Step();
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == mb && which(c))) c.done = true;
		}
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { mb = mb, method = method, at = Time.time + time, repeat = repeat });
		}

		// ---- the frame ----
		static List<MonoBehaviour> Running()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.enabled && m.awoken && !m.destroyed).ToList();
		}
		/// <summary>Sends the message to every running behaviour that has started.</summary>
		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Message(mb, message, null, false);
		}

		static float fixedAccumulator;

		/// <summary>Advances the game by one frame.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			foreach (Action a in nextFrame.ToList())
			{
				nextFrame.Remove(a);
				try { a(); } catch (Exception e) { Debug.LogException(e); }
			}
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Message(mb, "Start", null, false); }
			fixedAccumulator += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.timeScale > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
				if (PhysicsStep != null) PhysicsStep();
			}
			Time.deltaTime = frameDelta;

			Each("Update");

			foreach (Invocation i in invocations.ToList())
			{
				if (i.at > Time.time || !invocations.Contains(i)) continue;
				if (i.mb.destroyed) { invocations.Remove(i); continue; }
				if (i.repeat > 0) i.at += i.repeat; else invocations.Remove(i);
				if (!Message(i.mb, i.method, null, false)) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.method + " couldn't be called.");
			}

			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.steppedFrame == Time.frameCount || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) continue;
				if (c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.done);

			Each("LateUpdate");

			foreach (KeyValuePair<Object, float> d in destroys.ToList())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }

			if (pendingScene != null) LoadSceneNow(pendingScene);
			PlayerPrefs.Flush();
			Time.frameCount++;
		}

		/// <summary>Runs frames for the given seconds of real (unscaled) time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}
	}
}

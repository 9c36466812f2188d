// The host's part of Unity: the scenes and assets registered by name, and the blank placeholders
// that stand where a scene file would have filled a serialized field.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	public static partial class Host
	{
		/// <summary>A fresh start of the game: prefs from the given file, scenes and assets registered, MainGarage loaded.</summary>
		public static void Start(string prefsPath)
		{
			Engine.Reset();
			PlayerPrefs.path = prefsPath;
			PlayerPrefs.Reload();
			Engine.RegisterScene("MainGarage", BuildGarage);
			Engine.RegisterScene("SceneLoader", BuildSceneLoader);
			Engine.RegisterScene("Freeroam", BuildFreeroam);
			Engine.RegisterScene("TuningShop", BuildTuningShop);
			Engine.RegisterScene("CarShop", () => { }); // holds none of the game's scripts: blank
			RegisterAssets();
			Engine.LoadSceneNow("MainGarage");
			Engine.Frame();
		}

		/// <summary>The scene object of that name: an active one first; `NAME#N` is the Nth object of that name.</summary>
		public static GameObject Find(string name)
		{
			int hash = name.LastIndexOf('#');
			if (hash > 0) return Engine.SceneObjects().Where(g => g.name == name.Substring(0, hash)).ElementAtOrDefault(int.Parse(name.Substring(hash + 1)) - 1);
			List<GameObject> all = Engine.SceneObjects().Where(g => g.name == name).ToList();
			return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
		}

		static void BuildSceneLoader()
		{
			new GameObject("SceneLoaderManager").AddComponent<SceneLoaderManager>();
		}

		/// <summary>A scene object carrying the given game component, its fields set by `set`.</summary>
		static T Root<T>(string name, Action<T> set = null) where T : Component
		{
			T c = new GameObject(name).AddComponent<T>();
			if (set != null) set(c);
			return c;
		}

		static T Child<T>(Component parent, string name) where T : Component
		{
			GameObject g = new GameObject(name);
			g.transform.SetParent(parent.transform, false);
			return g.AddComponent<T>();
		}

		static readonly Type[] uiParts = { typeof(UIWidget), typeof(UIPanel), typeof(TweenAlpha), typeof(TweenScale), typeof(TweenPosition), typeof(TweenRotation), typeof(TweenColor) };

		/// <summary>
		/// Fills every serialized field the scene left empty, as a scene file would: a placeholder
		/// object named after the field, carrying the component asked for and the UI parts that UI
		/// objects carry; a field asking for a game component the scene already has gets that one.
		/// Placeholders' own fields are filled the same way.
		/// </summary>
		public static void FillPlaceholders() { Fill(Engine.SceneObjects(), true); }

		/// <summary>The same for a prefab: only its own components are found, and no game component is added.</summary>
		static void FillPrefab(GameObject prefab) { Fill(prefab.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject), false); }

		static void Fill(IEnumerable<GameObject> objects, bool scene)
		{
			Assembly game = typeof(TheManager).Assembly;
			List<GameObject> known = objects.ToList();
			Queue<Component> todo = new Queue<Component>(known.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Assembly == game));
			while (todo.Count > 0)
			{
				Component owner = todo.Dequeue();
				for (Type t = owner.GetType(); t != null && t.Assembly == game; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						if (f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
						object value = f.GetValue(owner);
						if (value != null && !(value is UnityEngine.Object && (UnityEngine.Object)value == null)) continue;
						object made = Placeholder(f.FieldType, f.Name, owner, todo, known, scene);
						if (made != null) f.SetValue(owner, made);
					}
				}
			}
		}

		static object Placeholder(Type type, string name, Component owner, Queue<Component> todo, List<GameObject> known, bool scene)
		{
			Assembly game = typeof(TheManager).Assembly;
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D { name = name };
			if (type == typeof(RenderTexture)) return new RenderTexture(Screen.width, Screen.height, 24) { name = name };
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(PhysicMaterial)) return new PhysicMaterial { name = name };
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) return null;
			if (type.Assembly == game)
			{
				Component existing = known.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
				if (existing != null || !scene) return existing;
			}
			GameObject g = new GameObject(name);
			g.transform.SetParent(owner.transform, false);
			if (type == typeof(GameObject) || typeof(UIWidget).IsAssignableFrom(type) || typeof(UIButton).IsAssignableFrom(type) || typeof(UISlider).IsAssignableFrom(type))
				foreach (Type ui in uiParts)
					if (!ui.IsAssignableFrom(type) && g.GetComponent(ui) == null) { Component c = g.AddComponent(ui); if (c is Behaviour && c.GetType().Name.StartsWith("Tween")) ((Behaviour)c).enabled = false; }
			if (type == typeof(GameObject)) return g;
			if (type == typeof(Transform)) return g.transform;
			Component made = g.GetComponent(type) ?? g.AddComponent(type);
			known.Add(g);
			if (type.Assembly == game) todo.Enqueue(made);
			return made;
		}
	}
}

// A plain stand-in for the Unity engine: sound, animation and scene changes print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Here only a null reference is false; Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object obj) => obj is not null;

		// The copy's components point at each other where the original's did.
		public static GameObject Instantiate (GameObject original, Transform parent) {
			var copy = new GameObject(original.name);
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			foreach (var c in copy.components) {
				c.gameObject = copy;
				foreach (var field in c.GetType().GetFields()) {
					if (field.GetValue(c) is Component own && own.gameObject == original) {
						field.SetValue(c, copy.components[original.components.IndexOf(own)]);
					}
				}
			}
			copy.transform.parent = parent;
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		public bool activeSelf = true;
		public Transform transform => GetComponent<Transform>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Sends no enable or disable messages and stops no coroutines, unlike Unity, where
		/// deactivating an object stops its coroutines.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			// Awake runs even when the object is inactive, unlike Unity, which waits until the
			// object is activated.
			Engine.Call(component, "Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default for this call, which skips
		/// them.
		/// </summary>
		public T[] GetComponentsInChildren<T> () => gameObject.components.OfType<T>()
			.Concat(Engine.objects.Where(o => o.transform.parent == transform).SelectMany(o => o.transform.GetComponentsInChildren<T>()))
			.ToArray();
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localScale;
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (string methodName) => Engine.Run((IEnumerator)Engine.Call(this, methodName));
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 right => new Vector2 { x = 1 };
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 { x = a.x + b.x, y = a.y + b.y };
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 { x = a.x * d, y = a.y * d };
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
	}

	public struct Color {
		public float a;
		public static Color black => new Color { a = 1 };
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public void Play () => Console.WriteLine($"{gameObject.name}: {clip.name}{(loop ? " (loop)" : "")}");
		public void Stop () => Console.WriteLine($"{gameObject.name}: stop");
		public void PlayOneShot (AudioClip clip) => Console.WriteLine($"{gameObject.name}: {clip.name}");
	}

	public class Animator : Behaviour {
		public void SetTrigger (string name) => Console.WriteLine($"{gameObject.name}: {name}");
	}

	public static class Input {
		internal static string down;
		internal static Dictionary<string, float> axes = new();
		public static bool GetButtonDown (string buttonName) => buttonName == down;
		public static float GetAxis (string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs(f);
	}

	public static class Time {
		public const float fixedDeltaTime = 0.02f;
	}

	public class WaitForFixedUpdate {}

	public class WaitForSeconds (float seconds) {
		internal int frames = (int)Math.Round(seconds / Time.fixedDeltaTime);
	}

	public class WaitUntil (Func<bool> predicate) {
		internal Func<bool> done = predicate;
	}

	public class AsyncOperation {
		public bool allowSceneActivation = true;
		internal string scene;
	}

	// The editor and the player loop: one frame is one fixed step.
	public static class Engine {
		internal static List<GameObject> objects = new();
		static List<(IEnumerator body, object wait, int since)> routines = new();
		static HashSet<MonoBehaviour> started = new();
		static Dictionary<string, Action> scenes = new();
		internal static AsyncOperation loading;
		static int frame;

		public static void Register (string scene, Action build) => scenes[scene] = build;

		public static void Load (string scene) {
			objects = new();
			routines.Clear();
			loading = null;
			Console.WriteLine("scene: " + scene);
			scenes[scene]();
		}

		// The button is down in this frame only; the axis keeps the value.
		public static void Frame (string button = null, string axis = null, float value = 0) {
			Input.down = button;
			if (axis != null) {
				Input.axes[axis] = value;
			}
			foreach (var script in Scripts().Where(started.Add)) {
				Call(script, "Start");
			}
			Each("FixedUpdate");
			Resume(true);
			Each("Update");
			Resume(false);
			frame++;
			if (loading != null && loading.allowSceneActivation) {
				Load(loading.scene);
			}
		}

		static List<MonoBehaviour> Scripts () => objects.Where(o => o.activeSelf)
			.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static void Each (string method) {
			foreach (var script in Scripts().Where(started.Contains)) {
				Call(script, method);
			}
		}

		internal static object Call (Component target, string method) => target.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

		internal static void Run (IEnumerator body) {
			if (body.MoveNext()) {
				routines.Add((body, body.Current, frame));
			}
		}

		static void Resume (bool afterFixedUpdate) {
			foreach (var routine in routines.ToList()) {
				if (routine.since < frame && routine.wait is WaitForFixedUpdate == afterFixedUpdate && routine.wait switch {
					WaitForSeconds wait => frame - routine.since >= wait.frames,
					WaitUntil wait => wait.done(),
					_ => true
				}) {
					routines.Remove(routine);
					Run(routine.body);
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync (string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color;
		public Sprite sprite;
	}
}

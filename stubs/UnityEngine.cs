// Stand-in for the Unity engine: only the members the game's scripts call, plus the host's part
// (Engine.Step plays one frame, Input.Press presses a key). Nothing is rendered; scenes are built in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<(IEnumerator routine, float wait)> routines = new List<(IEnumerator, float)> ();
		internal static readonly List<(GameObject target, float delay)> doomed = new List<(GameObject, float)> ();

		public static void Step (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var go in scene.ToArray ())
				foreach (var behaviour in go.components.OfType<MonoBehaviour> ().ToArray ())
					if (behaviour.enabled && go.activeInHierarchy) {
						if (!behaviour.started) {
							behaviour.started = true;
							Call (behaviour, "Start", null);
						}
						Call (behaviour, "Update", null);
					}
			var waiting = routines.ToArray ();
			routines.Clear ();
			foreach (var (routine, wait) in waiting)
				if (wait > Time.deltaTime)
					routines.Add ((routine, wait - Time.deltaTime));
				else
					Resume (routine);
			for (int i = doomed.Count - 1; i >= 0; i--) {
				var (target, delay) = doomed[i];
				doomed[i] = (target, delay - Time.deltaTime);
				if (delay <= Time.deltaTime) {
					scene.Remove (target);
					doomed.RemoveAt (i);
				}
			}
			Input.pressed.Clear ();
		}

		public static void Clear ()
		{
			scene.Clear ();
			routines.Clear ();
			doomed.Clear ();
			PlayerPrefs.values.Clear ();
			Input.pressed.Clear ();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Application.platform = default;
			Application.loadedLevelName = null;
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				routines.Add ((routine, (routine.Current as WaitForSeconds)?.seconds ?? 0));
		}

		internal static void Call (object target, string method, object value)
		{
			var found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke (target, found.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Object
	{
		public static void Destroy (GameObject obj, float t)
		{
			Engine.doomed.Add ((obj, t));
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			// Only the flag changes here; Unity would also call OnEnable or OnDisable.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name) => Engine.scene.Find (go => go.activeInHierarchy && go.name == name);

		public override string ToString () => name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Unity stops a coroutine when its object is deactivated or destroyed; this stub keeps
		/// resuming it regardless, and returns nothing.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (routine);
		}
	}

	/// <summary>
	/// Holds a world position and a turn about the vertical axis; children do not follow their parent.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		float yaw;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		/// <summary>
		/// Only the turn about the vertical axis is kept; the x and z angles are ignored, unlike
		/// Unity, which rotates about all three axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			yaw += yAngle;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			double radians = yaw * Math.PI / 180;
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			return new Vector3 (direction.x * cos + direction.z * sin, direction.y, direction.z * cos - direction.x * sin);
		}

		public void Translate (Vector3 translation)
		{
			position += TransformDirection (translation);
		}

		public IEnumerator GetEnumerator () => children.ToArray ().GetEnumerator ();
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// Draws nothing, whereas Unity draws a line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) => values.TryGetValue (key, out var value) && value is int number ? number : 0;
		public static string GetString (string key) => values.TryGetValue (key, out var value) && value is string text ? text : "";

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}

		/// <summary>
		/// Values live only in memory for the run; Unity writes them to persistent storage.
		/// </summary>
		public static void Save ()
		{
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		/// <summary>
		/// Only the name is recorded and logged; no scene is loaded and the current objects stay,
		/// unlike Unity.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Debug.Log ("LoadLevel " + name);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes that tests may overwrite; Unity reports the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);

		/// <summary>
		/// The host presses a key for the next frame.
		/// </summary>
		public static void Press (KeyCode key)
		{
			pressed.Add (key);
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Every collider is a unit sphere around its object's position.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float length = (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			foreach (var go in Engine.scene) {
				if (!go.activeInHierarchy || go.GetComponent<Collider> () == null)
					continue;
				Vector3 offset = go.transform.position + origin * -1;
				float along = (offset.x * direction.x + offset.y * direction.y + offset.z * direction.z) / length;
				float distance2 = offset.x * offset.x + offset.y * offset.y + offset.z * offset.z;
				float miss2 = distance2 - along * along;
				if (distance2 < 1 || miss2 > 1)
					continue;
				float enter = along - (float)Math.Sqrt (1 - miss2);
				if (enter >= 0 && enter <= maxDistance) {
					maxDistance = enter;
					hit.transform = go.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Renderer : Behaviour
	{
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public AnimationState this[string clip] => states.TryGetValue (clip, out var state) ? state : states[clip] = new AnimationState ();

		public void Play (string clip)
		{
			playing = clip;
		}

		public void CrossFade (string clip, float fadeLength = 0)
		{
			// The fade length is ignored and the clip switches at once, while Unity blends over
			// fadeLength.
			playing = clip;
		}

		public bool IsPlaying (string clip) => playing == clip;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Named by a using only; nothing in it is called.
	/// </summary>
	public static class SceneManager
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Named by a using only; nothing in it is called.
	/// </summary>
	public static class Social
	{
	}
}

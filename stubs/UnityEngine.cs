// Stand-in for the Unity engine: what the scripts call, and the host's calls that run it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// A destroyed object still converts to true here, because Destroy only takes it out of the
		/// scene; in Unity it converts to false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		public static T FindObjectOfType<T>() where T : Object => Engine.Live().OfType<T>().FirstOrDefault();
		/// <summary>
		/// Takes the object out at once, while Unity destroys it after the current frame's updates.
		/// </summary>
		public static void Destroy(GameObject target) => Engine.scene.Remove(target);
		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new();
		internal bool kept;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject()
		{
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only sets the flag and sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = N.Quaternion.Identity;

		// Turned around z, then x, then y; each in 0..360 degrees.
		public Vector3 eulerAngles
		{
			get
			{
				var (x, y, z, w) = (rotation.q.X, rotation.q.Y, rotation.q.Z, rotation.q.W);
				float pitch = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				return new Vector3(Degrees(pitch), Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<(IEnumerator routine, float at)> routines = new();

		// Runs to its first yield now; the frame loop resumes it when its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			// A yield other than WaitForSeconds counts as no wait, so a routine started in Start
			// or Update goes on in that same frame's Resume; Unity resumes it in the next frame.
			if (routine.MoveNext())
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		internal void Resume()
		{
			var due = routines.FindAll(r => r.at <= Time.time);
			routines.RemoveAll(due.Contains);
			due.ForEach(r => StartCoroutine(r.routine));
		}

		// Scripts' messages are private: the engine finds them by name.
		internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public record WaitForSeconds(float seconds);

	// The host's side of the engine: the scene and its frame loop.
	public static class Engine
	{
		internal static List<GameObject> scene = new();

		internal static IEnumerable<Component> Live() => scene.Where(g => g.activeSelf).SelectMany(g => g.components);

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Live().OfType<MonoBehaviour>().ToList();
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			behaviours.ForEach(b => b.Send("Update"));
			behaviours.ForEach(b => b.Resume());
			behaviours.ForEach(b => b.Send("LateUpdate"));
			Input.axes.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, time;
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new();
		/// <summary>
		/// An axis never set reads 0 here, while Unity throws for a name missing from its input
		/// settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		// The host's call, for the coming frame.
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public class Camera : Component
	{
		/// <summary>
		/// Takes the first live camera and ignores tags, while Unity looks for the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main => FindObjectOfType<Camera>();

		// A pinhole camera with a 60 degree vertical field of view.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = N.Vector3.Transform(position - transform.position, N.Quaternion.Inverse(transform.rotation.q));
			float focal = Screen.height / 2f / MathF.Tan(MathF.PI / 6);
			return new Vector3(Screen.width / 2f + local.X * focal / local.Z, Screen.height / 2f + local.Y * focal / local.Z, local.Z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
		public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => N.Vector3.Lerp(a, b, Math.Clamp(t, 0, 1));
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		const float Radians = MathF.PI / 180;

		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians);
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1));
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Event
	{
	}

	// A blank placeholder: the game's sounds are not here.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		// Kept so that a click can be seen.
		public List<AudioClip> played = new();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}

	public class ScriptableObject : Object
	{
	}

	public static class Resources
	{
		// The file names the class it fills.
		public static Object Load(string path)
		{
			string file = $"{AppContext.BaseDirectory}Resources/{path}.json";
			if (!File.Exists(file))
				return null;
			string json = File.ReadAllText(file);
			return (Object)JsonSerializer.Deserialize(json, Type.GetType((string)JsonNode.Parse(json)["class"]), new JsonSerializerOptions { IncludeFields = true });
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The host's call: what DontDestroyOnLoad did not keep goes.
		public static void LoadScene(string sceneName) => Engine.scene.RemoveAll(g => !g.kept);
	}
}

namespace UnityEngine.UI
{
	public class Slider : Component
	{
		public float minValue, maxValue = 1;
		float current;

		public float value
		{
			get => current;
			set => current = Mathf.Clamp(value, minValue, maxValue);
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		Action<T0> calls;
		public void AddListener(Action<T0> call) => calls += call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		Drag,
		EndDrag
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new();

		public class Entry
		{
			public EventTriggerType eventID;
			public Events.UnityEvent<BaseEventData> callback = new();
		}

		// The event system's calls.
		public void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
		public void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (var entry in triggers.Where(e => e.eventID == id))
				entry.callback.Invoke(eventData);
		}
	}
}

// Stands for the tween library, which ModeSelection imports and does not use.
namespace DG.Tweening
{
}

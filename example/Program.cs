// The start: plays the engine's part, builds the scenes and feeds the pointer, as the tests do.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Every public GameObject field of ModeSelection, found by reflection. Menu gives each one a
	/// new object, and Shown names the ones that are active.
	/// </summary>
	static FieldInfo[] panels = typeof(ModeSelection).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();
	/// <summary>
	/// Orbit sets this and Drag uses it, so Drag needs Orbit to have been called first. Each Orbit
	/// call replaces it.
	/// </summary>
	static EventTrigger trigger;

	static void Main()
	{
		var marker = Road();
		new GameObject().AddComponent<HR_Watermark>();
		Run(0.1f);
		Console.WriteLine($"Marker at {marker.transform.position}");
		Console.WriteLine("Wheels (unlocked, price): " + string.Join(", ", HR_Wheels.Instance.wheels.Select(w => (w.unlocked, w.price))));
		// Removes every object not marked by DontDestroyOnLoad. A second watermark is added next,
		// and the count printed after the run shows how many of the two remain.
		SceneManager.LoadScene("Menu");
		new GameObject().AddComponent<HR_Watermark>();
		var menu = Menu();
		Run(0.02f);
		Console.WriteLine($"Watermarks live: {Engine.scene.Count(g => g.GetComponent<HR_Watermark>())}");
		// Each button is pressed on the same menu, and 100 frames run before Mode, the active
		// panels and the loader bar are printed.
		foreach (var (button, name) in new (Action, string)[] { (menu.modetime, "Time mode"), (menu.Back, "Back") })
		{
			button();
			Run(2);
			Console.WriteLine($"{name}: Mode {PlayerPrefs.GetInt("Mode")}, showing {Shown(menu)}, bar {menu.loader.value}");
		}
		SceneManager.LoadScene("Garage");
		var orbit = Orbit();
		Run(0.02f);
		Drag(3, -2, 2);
		Run(2);
		Console.WriteLine($"Camera at {orbit.transform.position}, angles {orbit.transform.eulerAngles}");
	}

	internal static void Run(float seconds)
	{
		// Steps are a fixed 0.02 seconds, and there are seconds * 50 of them: Run(0.02f) is one
		// frame and Run(2) is 100.
		for (int i = 0; i < seconds * 50; i++)
			Engine.Frame(0.02f);
	}

	internal static HR_Viewport Road()
	{
		// The camera comes first, then the car at (2, 0, 10), then the viewport. Scene order is
		// also the order in which Engine.Frame starts and updates them.
		new GameObject().AddComponent<Camera>();
		new GameObject().AddComponent<RCC_CarControllerV3>().transform.position = new Vector3(2, 0, 10);
		return new GameObject().AddComponent<HR_Viewport>();
	}

	internal static ModeSelection Menu()
	{
		var menu = new GameObject().AddComponent<ModeSelection>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.click = new AudioClip();
		menu.loader = new GameObject().AddComponent<Slider>();
		menu.loader.maxValue = 60;
		foreach (var field in panels)
		{
			var panel = new GameObject();
			// The mode panels show first.
			panel.SetActive(field.Name.StartsWith("m"));
			field.SetValue(menu, panel);
		}
		return menu;
	}

	internal static string Shown(ModeSelection menu) => string.Join(" ", panels.Where(f => ((GameObject)f.GetValue(menu)).activeSelf).Select(f => f.Name));

	internal static MouseOrbitScript Orbit()
	{
		trigger = new GameObject().AddComponent<EventTrigger>();
		var orbit = new GameObject().AddComponent<MouseOrbitScript>();
		orbit.target = new GameObject().AddComponent<RCC_CarControllerV3>().transform;
		return orbit;
	}

	// The held pointer moves by x and y each frame, then lets go.
	internal static void Drag(float x, float y, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			// Engine.Frame clears the axes after every frame, so they are set again before each
			// one.
			Input.SetAxis("Mouse X", x);
			Input.SetAxis("Mouse Y", y);
			trigger.OnDrag(new PointerEventData());
			Run(0.02f);
		}
		trigger.OnEndDrag(new PointerEventData());
	}
}

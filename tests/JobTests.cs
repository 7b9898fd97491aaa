using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: the jobs run one after another, each in a new scene built as the example builds it.
public class JobTests
{
	/// <summary>
	/// Objects kept by DontDestroyOnLoad in an earlier test stay in the scene.
	/// </summary>
	public JobTests() => SceneManager.LoadScene("Test");

	[Fact]
	public void MarkerStandsBesideTheCar()
	{
		// No car yet: the marker waits for one.
		var early = new GameObject().AddComponent<HR_Viewport>();
		Program.Run(0.02f);
		var marker = Program.Road();
		Program.Run(0.02f);
		Assert.Equal(0, marker.transform.position.x);
		Program.Run(0.02f);
		// 1240.6 matches the screen x of a point at x = 3 and depth 10 seen from the origin: the
		// focal length 540 / tan 30° is about 935.3, so 960 + 3 × 935.3 / 10 gives 1240.6. The car
		// sits at x = 2, and leftSide's 1053.5 is the same sum for x = 1.
		Assert.Equal(1240.6f, marker.transform.position.x, 0.1f);
		Assert.Equal(1240.6f, early.transform.position.x, 0.1f);
		marker.leftSide = true;
		Program.Run(0.02f);
		Assert.Equal(1053.5f, marker.transform.position.x, 0.1f);
	}

	[Fact]
	public void OneWatermarkSurvivesSceneLoads()
	{
		var first = new GameObject().AddComponent<HR_Watermark>();
		Program.Run(0.02f);
		SceneManager.LoadScene("Next");
		var copy = new GameObject().AddComponent<HR_Watermark>();
		Program.Run(0.02f);
		Assert.DoesNotContain(copy.gameObject, Engine.scene);
		Assert.Contains(first.gameObject, Engine.scene);
	}

	[Fact]
	public void ModeButtonsLoadTheirPanels()
	{
		// Back expects Mode 2 only because modeScore ran just before it and PlayerPrefs is static.
		foreach (var (button, mode, shown) in new[] { ("modetime", 1, "lspt lsst"), ("modeScore", 2, "lsps lsss"), ("Back", 2, "vsp vss") })
		{
			var menu = Program.Menu();
			typeof(ModeSelection).GetMethod(button).Invoke(menu, null);
			Program.Run(1);
			Assert.Equal("msp mss loading", Program.Shown(menu));
			Assert.Equal(50, menu.loader.value);
			Program.Run(1);
			Assert.Equal(shown, Program.Shown(menu));
			Assert.Equal(0, menu.loader.value);
			Assert.Equal(mode, PlayerPrefs.GetInt("Mode"));
			Assert.Equal(new[] { menu.click }, menu.GetComponent<AudioSource>().played);
		}
	}

	[Fact]
	public void DragOrbitsTheCamera()
	{
		var orbit = Program.Orbit();
		orbit.target.position = new Vector3(5, 0, 0);
		Time.timeScale = 0;
		Program.Run(0.02f);
		Assert.Equal(1, Time.timeScale);
		Program.Drag(2, -1, 1);
		Program.Run(2);
		Assert.Equal(10, orbit.transform.eulerAngles.y, 0.01f);
		Assert.Equal(2.4f, orbit.transform.eulerAngles.x, 0.01f);
		var d = orbit.transform.position - orbit.target.position;
		// A squared distance of 100 means the camera stays 10 units from the target.
		Assert.Equal(100, d.x * d.x + d.y * d.y + d.z * d.z, 0.01f);
		Program.Drag(0, -100, 1);
		Program.Run(2);
		Assert.Equal(80, orbit.transform.eulerAngles.x, 0.01f);
	}

	[Fact]
	public void WheelsLoadOnceFromTheAsset()
	{
		var wheels = HR_Wheels.Instance;
		Assert.Same(wheels, HR_Wheels.Instance);
		Assert.Equal(new[] { true, false, false }, wheels.wheels.Select(w => w.unlocked));
		Assert.Equal(new[] { 0, 5000, 12000 }, wheels.wheels.Select(w => w.price));
	}
}

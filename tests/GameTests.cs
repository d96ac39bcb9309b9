/*
 * xUnit tests that build a small scene per test from the game's scripts, step the stub engine by
 * hand and check object state, PlayerPrefs and console output. Each test gets a fresh class
 * instance, and its constructor resets the engine's static state and redirects the console into a
 * per-test log, so ad stubs' Debug.Log lines can be asserted. Parallel runs are disabled at
 * assembly level because the scene, prefs, time scale and console are all process-wide statics.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter log = new StringWriter ();

	public GameTests ()
	{
		// Without this reset, objects, coroutines and prefs from an earlier test would keep
		// updating and leak into this one.
		Engine.Clear ();
		Console.SetOut (log);
	}

	/// <summary>
	/// Plays 0.02 s frames; Run (4.4f) plays 220 frames.
	/// </summary>
	static void Run (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++)
			Engine.Step (0.02f);
	}

	static GameObject[] Objects (string name, int count, bool active)
	{
		var objects = new GameObject[count];
		for (int i = 0; i < count; i++) {
			objects[i] = new GameObject (name + i);
			objects[i].SetActive (active);
		}
		return objects;
	}

	[Fact]
	public void CarSelectionSwitchesCamerasAndLoadsScenes ()
	{
		// The ad is ready here, yet on the default non-Android platform the first Start must show
		// none.
		Advertisement.Initialize ("app", false);
		var script = new GameObject ("CarSelection").AddComponent<CarSelectionScript> ();
		script.CarSelectionCamra = Objects ("Camera", 3, false);
		script.CarSelectionCamra[0].SetActive (true);
		script.Loading_image = Objects ("Loading_image", 1, false)[0];
		script.MainCanves = new GameObject ("MainCanves");
		Engine.Step (0.02f);
		Assert.DoesNotContain ("ad shown", log.ToString ());
		// SwitchCar walks the cameras 0 to 1 to 2 and wraps back to 0, keeping exactly one active.
		foreach (int expected in new[] { 1, 2, 0 }) {
			script.SwitchCar ();
			Assert.Single (script.CarSelectionCamra, camera => camera.activeSelf);
			Assert.True (script.CarSelectionCamra[expected].activeSelf);
		}
		// From camera 0 the reverse step keeps camera 0 active; from camera 2 it goes back to 1.
		script.ReversSwitchCar ();
		Assert.True (script.CarSelectionCamra[0].activeSelf);
		script.SwitchCar ();
		script.SwitchCar ();
		script.ReversSwitchCar ();
		Assert.Single (script.CarSelectionCamra, camera => camera.activeSelf);
		Assert.True (script.CarSelectionCamra[1].activeSelf);

		script.Next_Car_Selection ();
		// The index of the camera active at that moment (1) is saved as the selected car before
		// the level selection loads.
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedCArs"));
		Assert.True (script.Loading_image.activeSelf);
		Assert.False (script.MainCanves.activeSelf);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		script.Goes_Free_Mode ();
		Assert.Equal ("FreeMode", Application.loadedLevelName);
		script.Goes_Career_Mode ();
		Assert.Equal ("SceneChooseScreen", Application.loadedLevelName);

		Application.platform = RuntimePlatform.Android;
		// The same script's Start on Android shows an ad.
		new GameObject ("CarSelection").AddComponent<CarSelectionScript> ();
		Engine.Step (0.02f);
		Assert.Contains ("ad shown", log.ToString ());
	}

	[Fact]
	public void AdNetworksStartOnceOnAndroidOnly ()
	{
		AdNetworkID_Android.LoadAdNetworks ();
		// Off Android, nothing at all is logged.
		Assert.Equal ("", log.ToString ());
		Application.platform = RuntimePlatform.Android;
		// The second call adds no lines, so the networks start only once.
		AdNetworkID_Android.LoadAdNetworks ();
		AdNetworkID_Android.LoadAdNetworks ();
		StartAppManager.ShowStartApp_Interstitial ();
		StartAppManager.ShowStartApp_Banner ();
		Assert.Equal (new[] {
			"LoadAdNetworks called",
			"Unity Ads initialized: " + AdNetworkID_Android.UnityAD_App_id + ", test mode False",
			"StartApp init",
			"Chartboost cacheInterstitial Default",
			"StartApp showAd",
			"StartApp loadAd",
			"StartApp addBanner AUTOMATIC TOP",
		}, log.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void LevelsCargoShowsOnlyTheSavedLevelsObjective ()
	{
		PlayerPrefs.SetInt ("Level", 3);
		var objectives = Objects ("Objective", 5, true);
		new GameObject ("Levels").AddComponent<Levels_Cargo> ().Level_Objectives = objectives;
		Engine.Step (0.02f);
		// Level 3 shows only the objective at index 2, i.e. level n maps to index n - 1.
		Assert.Equal (new[] { false, false, true, false, false }, Array.ConvertAll (objectives, objective => objective.activeSelf));
	}

	[Fact]
	public void TimerCountsDownAndEndsTheLevel ()
	{
		PlayerPrefs.SetInt ("Level", 1);
		new GameObject ("GameController").AddComponent<GameController> ();
		var text = new GameObject ("Timer").AddComponent<Text> ();
		text.gameObject.AddComponent<Timer> ();
		Engine.Step (0.02f);
		// Time is shown as "minutes : seconds" with no zero padding, as in "0 : 0".
		Assert.Equal ("1 : 59", text.text);
		Engine.Step (1);
		Engine.Step (1);
		Assert.Equal ("1 : 58", text.text);
		Assert.Equal (1, Time.timeScale);
		// The 200-frame cap ends the loop if the display never reaches zero, letting the asserts
		// report it.
		for (int i = 0; i < 200 && text.text != "0 : 0"; i++)
			Engine.Step (1);
		Assert.Equal ("0 : 0", text.text);
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("LevelEnd"));
		Assert.Equal (1, PlayerPrefs.GetInt ("timeUp"));
		Assert.Equal (0, Time.timeScale);
	}

	static GameObject Hit (GameObject target, string tag)
	{
		// Builds a tagged object with a Renderer, as the host's "hit" command does.
		var other = new GameObject (tag) { tag = tag };
		other.AddComponent<Renderer> ();
		target.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
		return other;
	}

	[Fact]
	public void RoadCollisionCountsEachCargoOnceAndFailsTheLevel ()
	{
		PlayerPrefs.SetInt ("Level", 1);
		new GameObject ("GameController").AddComponent<GameController> ();
		var life = new GameObject ("LifeBar");
		var road = new GameObject ("Road");
		road.AddComponent<RoadCollision> ().LifeObject = life;
		Engine.Step (0.02f);
		var cargo = Hit (road, "Cargo");
		// Each new cargo takes 0.25 off the life bar: one hit gives 0.75 and hides the cargo's
		// renderer.
		Assert.Equal (0.75f, life.transform.localScale.x);
		Assert.False (cargo.GetComponent<Renderer> ().enabled);
		// The same cargo hitting again, and a Truck hit, leave the life at 0.75.
		road.SendMessage ("OnCollisionEnter", new Collision { gameObject = cargo });
		Hit (road, "Truck");
		Assert.Equal (0.75f, life.transform.localScale.x);
		Hit (road, "Cargo");
		Hit (road, "Cargo");
		Engine.Step (0.02f);
		// At 0.25 life, after three cargos, the level still runs; the fourth cargo fails it.
		Assert.Equal (1, Time.timeScale);
		Hit (road, "Cargo");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("LevelEnd"));
	}

	/// <summary>
	/// Mirrors the host's Drop setup. The name parameter lets a test check that the behaviour
	/// depends on the object being called "Drop".
	/// </summary>
	static (GameObject[] animals, GameObject[] targets, GameObject slider) Drop (string name, int level)
	{
		PlayerPrefs.SetInt ("Level", level);
		var drop = new GameObject (name).AddComponent<DropObjective> ();
		drop.slider = new GameObject ("Slider");
		drop.nexttarget = Objects ("Target", 8, false);
		var animals = Objects ("Animal", 2, true);
		foreach (var animal in animals) {
			animal.transform.parent = drop.transform;
			animal.AddComponent<hoMove> ().enabled = false;
			animal.AddComponent<Animation> ();
		}
		return (animals, drop.nexttarget, drop.slider);
	}

	[Fact]
	public void DropSendsTheAnimalsOffAndOpensTheNextTarget ()
	{
		var (animals, targets, slider) = Drop ("Drop", 4);
		Engine.Step (0.02f);
		Assert.All (animals, animal => Assert.True (animal.GetComponent<hoMove> ().enabled));
		Assert.All (animals, animal => Assert.True (animal.GetComponent<Animation> ().IsPlaying ("Move_Walk225")));
		Assert.False (slider.activeSelf);
		Assert.True (targets[0].activeSelf);
		// After about 4.42 s the animals are still out; 0.2 s later all are gone and the slider
		// returns.
		Run (4.4f);
		Assert.True (animals[0].activeSelf);
		Run (0.2f);
		Assert.All (animals, animal => Assert.False (animal.activeSelf));
		Assert.True (slider.activeSelf);
	}

	[Theory]
	[InlineData ("Drop", 7, 4)]
	[InlineData ("Drop", 2, -1)]
	[InlineData ("Truck", 4, -1)]
	public void DropOpensOnlyItsLevelsTarget (string name, int level, int opened)
	{
		// Level 7 opens target 4, level 4 opens target 0 and level 2 opens none. An object not
		// named "Drop" opens nothing, enables no animals and leaves the slider shown.
		var (animals, targets, slider) = Drop (name, level);
		Engine.Step (0.02f);
		Assert.Equal (opened, Array.FindIndex (targets, target => target.activeSelf));
		Assert.Equal (name == "Drop", animals[0].GetComponent<hoMove> ().enabled);
		Assert.Equal (name != "Drop", slider.activeSelf);
	}

	[Fact]
	public void BrakeStopsTheTruckUntilReleased ()
	{
		var truck = new GameObject ("Truck").AddComponent<VehicleControl> ();
		truck.speed = 10;
		var button = new GameObject ("BrakeButton");
		button.AddComponent<Brake> ().pickuptruck = truck;
		Engine.Step (0.02f);
		button.SendMessage ("ApplyBrakeStart");
		Assert.Equal (-1, truck.hudSpeed);
		// hudSpeed -1 with brakeRate 10 takes 10 speed per second in the stub truck, so speed 10
		// reaches 0 within a second and Math.Max holds it there.
		Run (2);
		Assert.Equal (0, truck.speed);
		button.SendMessage ("BrakeEnd");
		Assert.Equal (0, truck.hudSpeed);
	}

	static GameObject Car (string name, float z)
	{
		var car = new GameObject (name) { tag = "car" };
		car.AddComponent<Collider> ();
		car.transform.position = new Vector3 (0, 0, z);
		return car;
	}

	[Fact]
	public void TrafficWaitsForTheCarAhead ()
	{
		// With a car 30 ahead the traffic car must not move; once that car is at 100 it drives on.
		var traffic = Car ("Traffic", 0);
		traffic.AddComponent<hoMove> ();
		traffic.AddComponent<Traffic_RayCast> ();
		var ahead = Car ("Ahead", 30);
		Engine.Step (0.02f);
		float waiting = traffic.transform.position.z;
		Run (1);
		Assert.Equal (waiting, traffic.transform.position.z);
		ahead.transform.position = new Vector3 (0, 0, 100);
		Run (1);
		float moved = traffic.transform.position.z;
		Assert.True (moved > waiting);
		// Raycast reports only the nearest hit, so this untagged wall, 5 ahead, hides the car at
		// 10. The traffic keeps moving, because only a "car" hit makes it wait.
		new GameObject ("Wall").AddComponent<Collider> ().transform.position = new Vector3 (0, 0, moved + 5);
		ahead.transform.position = new Vector3 (0, 0, moved + 10);
		Run (0.1f);
		Assert.True (traffic.transform.position.z > moved);
	}

	static void Wander<T> (string idle, float runSpeed) where T : MonoBehaviour, new()
	{
		var animal = new GameObject (typeof (T).Name);
		var animation = animal.AddComponent<Animation> ();
		animal.AddComponent<T> ();
		// After one 0.1 s frame the animal plays "run" at the expected speed and has already
		// moved.
		Engine.Step (0.1f);
		Assert.True (animation.IsPlaying ("run"));
		Assert.Equal (runSpeed, animation["run"].speed);
		Assert.NotEqual (0, animal.transform.position.z);
		Run (30.5f);
		Assert.True (animation.IsPlaying (idle));
		// After about 30.6 s it idles but can still be found; 4 s later Find returns null.
		Assert.Same (animal, GameObject.Find (typeof (T).Name));
		Run (4);
		Assert.Null (GameObject.Find (typeof (T).Name));
	}

	[Fact]
	public void AnimalsWanderThenIdleAndLeave ()
	{
		Wander<RandomMove> ("idleEat", 2);
		Wander<RandomMove2> ("idle1", 0.1f);
	}

	[Fact]
	public void UtilsScalesToTheScreenAndSeesTheBackKey ()
	{
		Screen.width = 1600;
		Screen.height = 960;
		// At 1600 × 960 both coordinates come out doubled, the ratio to the stub's default 800 ×
		// 480.
		Assert.Equal (800, Utils.getX (400));
		Assert.Equal (480, Utils.getY (240));
		var utils = new Utils ();
		Input.Press (KeyCode.Escape);
		Assert.True (utils.isBackKeyPressed ());
		// A pressed key counts only until the end of the next Step, which clears it.
		Engine.Step (0.02f);
		Assert.False (utils.isBackKeyPressed ());
	}
}

// The host's part that Unity plays in the game: it builds one scene with the game's own components,
// then reads commands from standard input (click, activate, hit, wait) and plays frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Parsing and printing go through the invariant culture, so "wait 1.5" parses and the status line
// prints decimal points the same way whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// The level comes only from the first argument, so a level number must be given before "android"
// (for example "5 android"); with no arguments the level is 1.
PlayerPrefs.SetInt ("Level", args.Length > 0 ? int.Parse (args[0]) : 1);
// The platform is set before LoadAdNetworks because the ad networks start only on Android.
if (args.Contains ("android"))
	Application.platform = RuntimePlatform.Android;
AdNetworkID_Android.LoadAdNetworks ();

new GameObject ("GameController").AddComponent<GameController> ();
var timer = new GameObject ("Timer").AddComponent<Text> ();
timer.gameObject.AddComponent<Timer> ();
var life = new GameObject ("LifeBar");
new GameObject ("Road").AddComponent<RoadCollision> ().LifeObject = life;
var slider = new GameObject ("Slider");
// The ten objectives start inactive; Levels_Cargo shows the one that matches the saved level.
new GameObject ("Levels").AddComponent<Levels_Cargo> ().Level_Objectives = Objects ("Objective", 10, false);

var drop = new GameObject ("Drop");
// Drop starts inactive, so its Start does not run until the "activate Drop" command; its animals
// are parented to it and stay out of play until then.
drop.SetActive (false);
var dropObjective = drop.AddComponent<DropObjective> ();
dropObjective.slider = slider;
dropObjective.nexttarget = Objects ("Target", 8, false);
foreach (var animal in Objects ("Animal", 2, true)) {
	animal.transform.parent = drop.transform;
	// The animals' movers start disabled, so the animals only walk once DropObjective enables
	// them.
	animal.AddComponent<hoMove> ().enabled = false;
	animal.AddComponent<Animation> ();
}

var selection = new GameObject ("CarSelection").AddComponent<CarSelectionScript> ();
selection.CarSelectionCamra = Objects ("Camera", 3, false);
// Exactly one selection camera starts active, the one the switching cycle begins from.
selection.CarSelectionCamra[0].SetActive (true);
selection.Loading_image = Objects ("Loading_image", 1, false)[0];
selection.MainCanves = new GameObject ("MainCanves");
selection.ObjectiveDialogue = new GameObject ("ObjectiveDialogue");

var truck = new GameObject ("Truck").AddComponent<VehicleControl> ();
truck.speed = 30;
new GameObject ("BrakeButton").AddComponent<Brake> ().pickuptruck = truck;

// The traffic car runs at 8 from z 0 and the slow car at 3 from z 40 on the same line. Both are
// tagged "car" and have colliders, so the traffic car's raycast has a car ahead to close on.
var traffic = Car ("TrafficCar", 0, 8);
traffic.AddComponent<Traffic_RayCast> ();
Car ("SlowCar", 40, 3);

var cow = new GameObject ("Cow");
cow.AddComponent<Animation> ();
cow.AddComponent<RandomMove> ();
var sheep = new GameObject ("Sheep");
sheep.AddComponent<Animation> ();
sheep.AddComponent<RandomMove2> ();

string line;
while ((line = Console.ReadLine ()) != null) {
	var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	// The target is found by exact name among all scene objects, inactive ones included, unlike
	// GameObject.Find, so "activate Drop" can reach the inactive Drop.
	var target = word.Length > 1 ? Engine.scene.Find (go => go.name == word[1]) : null;
	if (word.Length == 3 && word[0] == "click" && target != null) {
		// Example: "click BrakeButton ApplyBrakeStart" calls that method on every MonoBehaviour of
		// BrakeButton.
		target.SendMessage (word[2]);
	} else if (word.Length == 2 && word[0] == "activate" && target != null) {
		target.SetActive (true);
	} else if (word.Length == 3 && word[0] == "hit" && target != null) {
		// Example: "hit Road Cargo" makes a new object named and tagged "Cargo" and passes it,
		// inside a Collision, to the Road's OnCollisionEnter.
		var other = new GameObject (word[2]) { tag = word[2] };
		other.AddComponent<Renderer> ();
		target.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
	} else if (word.Length == 2 && word[0] == "wait" && float.TryParse (word[1], out var seconds)) {
		// The wait runs fixed 0.02 s frames, so "wait 1" plays 50 frames.
		for (int i = 0; i < Math.Round (seconds / 0.02f); i++)
			Engine.Step (0.02f);
	} else {
		Console.WriteLine ("unknown command or object: " + line);
		// After a rejected command, continue skips the status line.
		continue;
	}
	// The status line shows the life bar's x scale and the index of the active camera (-1 if
	// none). The animal count includes inactive-parent animals, because it tests activeSelf.
	Console.WriteLine ($"timer {timer.text} | life {life.transform.localScale.x:0.##} | truck speed {truck.speed:0.0} hudSpeed {truck.hudSpeed}"
		+ $" | camera {Array.FindIndex (selection.CarSelectionCamra, camera => camera.activeSelf)} | traffic z {traffic.transform.position.z:0.0}"
		+ $" | animals {Engine.scene.Count (go => go.activeSelf && go.GetComponent<Animation> () != null)} | timeScale {Time.timeScale}"
		+ $" | LevelEnd '{PlayerPrefs.GetString ("LevelEnd")}' | loaded {Application.loadedLevelName}");
}

// Creates count objects named name plus their index, such as Objective0 to Objective9, all set to
// the given active state.
static GameObject[] Objects (string name, int count, bool active)
{
	var objects = new GameObject[count];
	for (int i = 0; i < count; i++) {
		objects[i] = new GameObject (name + i);
		objects[i].SetActive (active);
	}
	return objects;
}

static GameObject Car (string name, float z, float speed)
{
	// The "car" tag and Collider let Physics.Raycast hit the car; hoMove drives it forward at the
	// given speed.
	var car = new GameObject (name) { tag = "car" };
	car.AddComponent<Collider> ();
	car.transform.position = new Vector3 (0, 0, z);
	car.AddComponent<hoMove> ().speed = speed;
	return car;
}

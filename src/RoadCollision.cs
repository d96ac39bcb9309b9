/*
 * Tracks cargo hits for the saved level: Start picks a shrink step and hit limit for that level,
 * each cargo collision shrinks the life object's x scale, and the GameController is told the level
 * failed when hits reach the limit or the scale leaves range.
 */
using UnityEngine;

public class RoadCollision : MonoBehaviour {
	int counter;
	float Scalevalue;
	public GameObject LifeObject;
	int CounterValue=0;
	// Use this for initialization
	void Start () {
		counter = 0;
		CounterValue = 0;
		// Levels outside 1 to 10 keep Scalevalue 0 and CounterValue 0, so the first cargo hit
		// already reaches the limit.
		switch (PlayerPrefs.GetInt("Level")) {
		case 1:
		case 5:
			Scalevalue=-0.25f;
			CounterValue=4;
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			Scalevalue=-0.2f;
			CounterValue=5;
			break;
		case 6:
		case 10:
			Scalevalue=-0.14f;
			CounterValue=7;
			break;
		case 3:
		case 8:
			Scalevalue=-0.16f;
			CounterValue=6;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (LifeObject.transform.localScale.x < 0.1 || LifeObject.transform.localScale.x==2.980232E-08) {
			Debug.Log("trrrrrrr");
			GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
		}
	}
	void OnCollisionEnter( Collision col) {
		if (col.gameObject.tag == "Cargo") {
			counter++;
			// Retagging stops the same cargo counting twice.
			col.gameObject.tag = "UnTagged";
			col.gameObject.GetComponent<Renderer>().enabled=false;
			if (LifeObject.transform.localScale.x > 0) {
				LifeObject.transform.localScale+=new Vector3(Scalevalue,0,0);
			}
			Debug.Log ("collide" + counter);
			// Level 1 fails on the fourth hit.
			if (counter >= CounterValue) {
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
			}
			if (LifeObject.transform.localScale.x <= 0 || LifeObject.transform.localScale.x > 1 || LifeObject.transform.localScale.x==2.980232E-08) {
				Debug.Log("trrrrrrr");
				GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
			}
		}
	}
}

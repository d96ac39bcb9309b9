/*
 * Shows only the objective matching the saved level, hiding every other entry in the array.
 */
using UnityEngine;

public class Levels_Cargo : MonoBehaviour {
	public GameObject[] Level_Objectives;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < Level_Objectives.Length; i++) {
			Level_Objectives[i].gameObject.SetActive(false);
			// Level 1 maps to index 0.
			Level_Objectives[PlayerPrefs.GetInt("Level")-1].SetActive (true);
			Debug.Log(Level_Objectives[PlayerPrefs.GetInt("Level")-1]+"+++");
		}
	}
}

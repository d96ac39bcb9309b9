using UnityEngine;

/// <summary>
/// RoadCollision sends LevelFailed and Timer sends TimesUp, every frame while the level is lost.
/// Either ends the level: "LevelEnd" is "GameOver" and time stays frozen for the end screen.
/// </summary>
public class GameController : MonoBehaviour {

	void LevelFailed () {
		EndLevel ();
	}

	void TimesUp () {
		EndLevel ();
	}

	void EndLevel () {
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		Time.timeScale = 0;
	}
}

/*
 * Counts a level's time limit down once per second and shows it as minutes and seconds on this
 * object's Text; at zero it records game over in PlayerPrefs and messages the GameController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Timer : MonoBehaviour
{

    float minutes ;
    float seconds ;
    float miliseconds ;


    // Use this for initialization
    void Start()
	{
		// Resets the time scale so Time.deltaTime advances and the countdown in Update runs.
		Time.timeScale = 1;

		PlayerPrefs.SetString ("LevelEnd", string.Empty);
		PlayerPrefs.SetInt ("timeUp", 0);
		PlayerPrefs.Save ();

		// Levels 1 to 10 set the limit; any other level leaves minutes at 0.
		switch(PlayerPrefs.GetInt("Level").ToString()){

		case "1":
			minutes = 2;

			break;
			
		case "2":
			minutes = 3;
			
			break;
			
		case "3":
			
			minutes = 3;
			
			break;
			
		case "4":
			minutes = 4;
			
			break;

		case "5":
			minutes = 4;
			
			break;

		case "6":
			minutes = 5;
			
			break;

		case "7":
			minutes = 5;
			
			break;

		case "8":
			minutes = 5;
			
			break;

		case "9":
			minutes = 5;
			
			break;

		case "10":
			minutes = 5;
			
			break;
		}	
	}

    // Update is called once per frame
    void Update()
    {
        // Each refill adds 100 units that drain at 100 per second, so one second ticks; the first
        // frame turns 2:00 into 1:59.
        if (miliseconds <= 0)
        {
            if (seconds <= 0)
            {
                minutes -= 1;
                seconds = 59;

            }
            else if (seconds >= 0)
            {
                seconds -= 1;
            }
            miliseconds = 100;

        }
        miliseconds -= Time.deltaTime * 100;

		GetComponent<Text> ().text = string.Format("{0} : {1}", minutes, seconds);

		// Both values stay zero for about a second, so this block repeats on each of those frames.
		if (minutes == 0 && seconds == 0) {

			PlayerPrefs.SetString ("LevelEnd", "GameOver");
			PlayerPrefs.SetInt("timeUp", 1);
			PlayerPrefs.Save();
			GameObject.Find("GameController").GetComponent<GameController>().SendMessage("TimesUp");

		}
    }

	IEnumerator TimesUp_Delay(){
		
		yield return new WaitForSeconds (3);


	}

}

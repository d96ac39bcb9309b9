/*
 * Runs a drop sequence for the object named "Drop" and then decides what comes next from the saved
 * "Level" value. For each child, Start turns on its hoMove component and walk animation, hides the
 * slider, and starts DelayDrop, which later hides the children and shows the slider again. Levels
 * 2 and 3 clear nexttarget and start LevelComplete, which only logs after a short wait. Levels 4
 * to 10 activate one entry of nexttarget, and any other level activates nothing.
 */
using UnityEngine;
using System.Collections;

public class DropObjective : MonoBehaviour {
    public GameObject[] nexttarget;
    public GameObject slider;
    public bool isLastObjective;
	// Use this for initialization
	void Start () {
        // Start acts only on an object named exactly "Drop"; with any other name it does nothing.
        if(gameObject.name.Equals("Drop")){
            foreach (Transform child in transform) {

                child.gameObject.GetComponent<hoMove>().enabled = true;
                child.gameObject.GetComponent<Animation>().Play("Move_Walk225");
                slider.SetActive(false);
                // One coroutine is started per child, so n children run n DelayDrop coroutines,
                // and each one hides all children.
                StartCoroutine(DelayDrop());
            }
            if(nexttarget!=null){
                // "Level" reads as 0 when unset, so no branch matches. The mapping skips index 3;
                // for example, Level 7 activates nexttarget[4] and Level 10 activates
                // nexttarget[7], so the array needs at least 8 entries.
                if (PlayerPrefs.GetInt("Level") == 2)
                {
                    nexttarget = null;
                    StartCoroutine(LevelComplete());
                }
                else if (PlayerPrefs.GetInt("Level") == 3)
                {
                    nexttarget = null;
                    StartCoroutine(LevelComplete());
                }
                else if (PlayerPrefs.GetInt("Level") == 4)
                {
                    nexttarget[0].gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("Level") == 5)
                {
                    nexttarget[1].gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("Level") == 6)
                {
                    nexttarget[2].gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("Level") == 7)
                {
                    nexttarget[4].gameObject.SetActive(true);
                }

                else if (PlayerPrefs.GetInt("Level") == 8)
                {
                    nexttarget[5].gameObject.SetActive(true);
                }

                else if (PlayerPrefs.GetInt("Level") == 9)
                {
                    nexttarget[6].gameObject.SetActive(true);
                }

                else if (PlayerPrefs.GetInt("Level") == 10)
                {
                    nexttarget[7].gameObject.SetActive(true);
                }

            }
            else
            {
                Debug.Log("Nothing");
            
            }

		}
        
	}

	// Update is called once per frame
	void Update () {
	

	}

    /// <summary>
    /// After 4.5 seconds, each walking child is hidden and the slider is shown again.
    /// </summary>
    IEnumerator DelayDrop() {
        yield return new WaitForSeconds(4.5f);
            foreach (Transform child in transform)
            {
            // The slider is only reactivated inside this loop, so with no children it stays
            // hidden.
            child.gameObject.SetActive(false);
            slider.SetActive(true);
            }
        
        
    }






    IEnumerator LevelComplete() {
        // Waits 0.1 seconds and only logs, with no other state change.
        yield return new WaitForSeconds(0.1f);
         
            Debug.Log("Completed");
       
    }

}

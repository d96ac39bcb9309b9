/*
 * Lets the player pick a car by moving through the objects in CarSelectionCamra, keeping one entry
 * active at a time. It then saves the chosen index to PlayerPrefs and loads a scene. On iPhone and
 * Android, Start shows an ad if one is ready. SwitchCar and ReversSwitchCar share CurrentcarIndex.
 * Each step only toggles the neighbouring entries, so the code relies on only the current entry
 * being active.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class CarSelectionScript : MonoBehaviour
{

	public GameObject[] CarSelectionCamra;
	/// <summary>
	/// Index of the visible entry. It starts at 0, so entry 0 is treated as the active one before
	/// any switch.
	/// </summary>
	private int CurrentcarIndex;
	public GameObject Loading_image;

	public GameObject ObjectiveDialogue;
	public GameObject MainCanves;

	

	// Use this for initialization
	void Start ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) 
			
		{
			if (Advertisement.isReady ()) 
				
				
			
				Advertisement.Show ();
			
			
			}
			
		}



	

	
	public void SwitchCar ()
	{
		CurrentcarIndex++;
		if (CurrentcarIndex < CarSelectionCamra.Length) {
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
		
			CarSelectionCamra [CurrentcarIndex - 1].gameObject.SetActive (false);
		
		} 
		else {
			// On wrap-around every entry is hidden, not just the last, and then entry 0 is shown.
			// For example, with 3 entries the index goes from 2 to 3, so all are hidden and the
			// index resets to 0.
			for (int i = 0; i < CarSelectionCamra.Length; i++) {
				CarSelectionCamra [i].gameObject.SetActive (false);
			}
			CurrentcarIndex = 0;
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
		}
		
	
	}

	public void ReversSwitchCar ()
	{

		// Stepping backward stops at index 0 and does not wrap to the last entry.
		if (CurrentcarIndex > 0) {
			CurrentcarIndex--;
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
		
			CarSelectionCamra [CurrentcarIndex + 1].gameObject.SetActive (false);

			Debug.Log ("jhghjk"+CurrentcarIndex);
		
		} 
		
	}

	public void Next_Car_Selection ()
	{
		// The choice is written before the scene load so it outlives this scene. Save flushes it
		// to storage at once.
		PlayerPrefs.SetInt ("SelectedCArs", CurrentcarIndex);
		PlayerPrefs.Save ();


		Debug.Log ("......");
		Loading_image.SetActive (true);
		MainCanves.SetActive (false);
		Application.LoadLevel ("LevelSelection");
	}




	public void Goes_Free_Mode ()
	{
		Application.LoadLevel ("FreeMode");
		Loading_image.SetActive (true);
	}

	public void Goes_Career_Mode ()
	{

		Application.LoadLevel ("SceneChooseScreen");
		Loading_image.SetActive (true);
	}
}

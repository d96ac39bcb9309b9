/*
 * Pauses or resumes this object's hoMove each frame, depending on whether a forward raycast finds
 * a car-tagged object.
 */
using UnityEngine;

public class Traffic_RayCast : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		if (CheckForHit()) {
			
			gameObject.GetComponent<hoMove>().SendMessage("Pause");
			
		}else{
				
			gameObject.GetComponent<hoMove>().SendMessage("Resume");		
				
				
				
		}
						
	}
				
	public bool CheckForHit(){
				
		RaycastHit hit;
				
		Vector3 forward = gameObject.transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(gameObject.transform.position, forward*20, Color.red);
				
		// Hits up to 50 units ahead count, though the debug ray draws only 20; a nearer object
		// without the car tag blocks detection.
		if (Physics.Raycast(gameObject.transform.position, forward, out hit, 50)) {
					
			if(hit.transform.tag == "car"){
						
				Debug.Log("Close to enemy");
				return true;
						
			}else{
						
				return false;
			}		
		}
						
		return false;
	}
}

/*
 * Sets the vehicle's hudSpeed to -1 when braking starts and back to 0 when it ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Brake : MonoBehaviour
{
	public VehicleControl pickuptruck;

	void Start ()
	{
	
		pickuptruck.GetComponent<VehicleControl> ();
	
	}

	public void ApplyBrakeStart ()
	{
		pickuptruck.hudSpeed =-1;
	}

	public void BrakeEnd ()
	{
		
		pickuptruck.hudSpeed = 0;

	}
}

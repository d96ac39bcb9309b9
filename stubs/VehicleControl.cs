// Stand-in for the truck's vehicle physics asset: hudSpeed is the HUD's drive input, and the truck
// runs straight ahead at speed.
using System;
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float hudSpeed;
	public float speed;
	public float brakeRate = 10;

	void Update ()
	{
		speed = Math.Max (0, speed + hudSpeed * brakeRate * Time.deltaTime);
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}

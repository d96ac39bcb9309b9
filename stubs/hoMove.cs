// Stand-in for the hoMove waypoint path mover asset: its path here is a straight line ahead of the object.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 5;
	bool paused;

	public void Pause ()
	{
		paused = true;
	}

	public void Resume ()
	{
		paused = false;
	}

	void Update ()
	{
		if (!paused)
			transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}

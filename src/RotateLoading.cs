/*
 * Turns the object -5 degrees about z each fixed step, and deactivates it once isRunning is
 * cleared.
 */
using UnityEngine;

public class RotateLoading : MonoBehaviour
{
	public bool isRunning;
					
	void Start()
	{
		isRunning = true;
	}
	
	void FixedUpdate()
	{
		if(isRunning)
		{
			transform.Rotate(0, 0, -5);
		}
		else
		{
			gameObject.active = false;
		}
	}
}

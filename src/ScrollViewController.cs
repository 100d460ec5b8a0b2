/*
 * Holds two private bounds, min 60 and max 150, set in Start.
 */
using UnityEngine;

public class ScrollViewController : MonoBehaviour
{
	float min;
	float max;
	
	void Start()
	{
		min = 60;
		max = 150;
	}
}

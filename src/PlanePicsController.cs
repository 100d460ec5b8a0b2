/*
 * Hides the first twelve plane pictures, then shows picture 0 when hangarState is 6 or picture 5
 * when it is 7. planePics needs at least twelve entries.
 */
using UnityEngine;

public class PlanePicsController : MonoBehaviour
{
	public GameObject root;
	public GameObject[] planePics;
	
	void Start()
	{
		ClearPics();
	}
	
	public void ClearPics()
	{
		for(int i=0; i<12; i++)
		{
			planePics[i].active = false;
		}
		
		if(root.GetComponent<HangarController>().hangarState == 6)
		{
			planePics[0].active = true;
		}
		if(root.GetComponent<HangarController>().hangarState == 7)
		{
			planePics[5].active = true;
		}
	}
}

/*
 * Caps the frame rate at 30 and reseeds Random from the clock. It then instantiates each essential
 * prefab only if no clone of it exists yet, which avoids duplicates when scenes reload.
 */
using UnityEngine;

public class LoadEssentials : MonoBehaviour
{

    public GameObject[] essentials;

    void Awake()
    {
        Application.targetFrameRate = 30;
    	
    	Random.seed = (int)System.DateTime.Now.Ticks;
    	
        foreach (GameObject obj in essentials)
        {
            if (GameObject.Find(obj.name + "(Clone)") == null)
            {
                Instantiate(obj);
            }
        }
    }
}

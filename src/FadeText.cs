/*
 * Fades the object out over one second while it drifts up 0.1 units a second, then destroys it.
 */
using UnityEngine;

public class FadeText : MonoBehaviour
{
	private Transform myTransform;
	
	void Start()
	{
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 1.0f, "oncomplete", "DestroyObject"));
		myTransform = transform;
	}
	
	void Update()
	{
		myTransform.Translate(0.0f, Time.deltaTime/10, 0.0f);
	}
	
	void DestroyObject()
	{
		Destroy(gameObject);
	}
}

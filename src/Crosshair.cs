/*
 * Aim line that stretches to the first enemy or powerup straight ahead and otherwise reaches a
 * fixed length.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour
{
    private LineRenderer line;
    private Vector3 forward;
    private Transform myTransform;
	private RaycastHit tempHit;

	void Start()
    {
        line = GetComponent<LineRenderer>();
        forward = transform.forward;
        myTransform = transform;
    }

    void Update()
    {
        // The ray uses the forward direction cached in Start, so later turns of the object do not
        // change it.
        if (Physics.Raycast(myTransform.position, forward, out tempHit))
        {
            // A hit on anything else leaves the line at whatever length it had before.
            if (tempHit.collider.tag == "Enemy" || tempHit.collider.tag == "Powerup")
            {
                line.SetPosition(1, new Vector3(0f, 0f, tempHit.distance - myTransform.position.z));
            }
        }
        else
        {
            line.SetPosition(1, new Vector3(0f, 0f, 60f));
        }
    }
}

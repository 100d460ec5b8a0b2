/*
 * Listens for invincibility events while enabled. The about-to-stop event starts a coroutine that
 * steps the shield's alpha down, and a new start event cancels that coroutine and restores
 * opacity. Disabling the component ends the fade loop and drops the listeners. FixedUpdate keeps
 * the shield facing the camera with a fixed local yaw.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shield blink: fades the shield material toward transparent once invincibility is about to end,
/// and keeps the quad turned toward the camera.
/// </summary>
public class ShieldBlink : MonoBehaviour
{
    private bool isShifting = false;
    private Material curMaterial;
    private Transform myTransform;
    private CoroutineBase aboutToStop;
    
    void OnEnable()
    {
        myTransform = transform;

        // renderer.material gives this renderer its own material copy. It is fetched only once, so
        // re-enabling reuses the same instance.
        if (!curMaterial)
        {
            curMaterial = renderer.material;
        }
        // Each enable starts the shield fully opaque in mid grey, whatever alpha a previous fade
        // left.
        curMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1);
        
        // Listeners are added here and removed in OnDisable, so the shield only reacts while it is
        // active.
        Messenger.AddListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
		Messenger.AddListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
    }
    
    void OnDisable()
    {
    	// Clearing the flag makes ShiftColor leave its loop at its next step.
    	isShifting = false;
        
        // A failed removal raises ListenerException, which is logged as a warning so disabling
        // still completes.
        try
        {
			Messenger.RemoveListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
			Messenger.RemoveListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
        }
        catch (Messenger.ListenerException e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    void OnPlayerInvincibilityStart(float timer)
    {
        // A fresh invincibility while a fade is still running cancels that fade and resets the
        // alpha to 1.
        if (aboutToStop != null && !aboutToStop.isFinished)
        {
	        CoroutineManager.DestroyCoroutine(aboutToStop);
            curMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
    }

    void OnPlayerInvincibilityAboutToStop(float timer)
    {
        // The handle is kept so OnPlayerInvincibilityStart can cancel this fade.
        aboutToStop = CoroutineManager.StartCoroutine(ShiftColor(timer));
    }

    /// <summary>
    /// Each 0.1-second step adds 0.1/timer to the blend. With a timer of 3, the alpha reaches 0
    /// after 30 steps, or 3 seconds. Color.Lerp clamps beyond that, and the loop runs until
    /// isShifting is cleared.
    /// </summary>
    IEnumerable ShiftColor(float timer)
    {
        int counter = 0;
        isShifting = true;
        while (isShifting)
        {
            counter++;
            curMaterial.color = Color.Lerp(new Color(0.5f, 0.5f, 0.5f, 1), new Color(0.5f, 0.5f, 0.5f, 0), 0.1f * counter / timer);
            yield return new CoroutineManager.WaitForSeconds(0.1f);
        }
    }
    
    void FixedUpdate() {
    	// The shield first looks toward the camera. The local yaw is then pinned to 180 and the
    	// roll to 0, keeping only the pitch.
    	myTransform.rotation = Quaternion.LookRotation(Camera.mainCamera.transform.position - myTransform.position);
    	myTransform.localEulerAngles = new Vector3(myTransform.localEulerAngles.x, 180, 0);
    }
}

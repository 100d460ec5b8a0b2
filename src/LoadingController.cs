/*
 * Shows a loading screen while the Game scene loads additively, with a random message and a status
 * line that follows load progress. When loading finishes, the loaded game is held almost still and
 * its pause button hidden until the player taps. The tap restores both and removes this loader.
 */
using UnityEngine;
using System.Collections;

public class LoadingController : MonoBehaviour
{
	public UILabel loadingText;
	public UILabel telegramText;
	
	private AsyncOperation loadingProcess;
	private GameObject pauseButton;
	
	IEnumerator Start()
	{
		Application.backgroundLoadingPriority = ThreadPriority.High;
		RandomizeTelegram();
		loadingProcess = Application.LoadLevelAdditiveAsync("Game");
		yield return loadingProcess;
		
		// A near-zero time scale keeps the loaded game almost still behind this screen until the
		// tap in Update restores 1.
		Time.timeScale = 0.000001f;
		pauseButton = GameObject.FindGameObjectWithTag("GUI").GetComponent<GUIInterface>().btnPause;
		pauseButton.active = false;
	}
	
	void RandomizeTelegram()
	{
		// Integer Random.Range excludes its upper bound, so it yields 0, 1 or 2, one per case.
		switch(Random.Range(0, 3))
		{
		case(0) :
			telegramText.text = "Urgent STOP We are under heavy fire from enemy squadron STOP Please send reinforcements as soon as possible STOP Our survival depends on it END\n\nMajor General Victor Hale";
			break;
		case(1) :
			telegramText.text = "Urgent STOP Enemy reconnaissance planes have been spotted near base STOP Send your best pilot STOP Mission details to follow soon END\n\nLieutenant General JB Carver";
			break;
		case(2) :
			telegramText.text = "Urgent STOP Squadron requires your best pilot for a series of special missions STOP Send as soon as possible STOP We will forever be grateful END\n\nGeneral Oswin Marsh";
			break;
		}
	}
	
	void Update()
	{
		// pauseButton is set only after the load finishes, so earlier taps do nothing. Otherwise
		// progress picks the text: 0.3 shows the first message and 0.75 the third.
		if(loadingProcess.isDone && Input.GetButton("Fire1"))
		{
			if(pauseButton != null)
			{
				pauseButton.active = true;
				Time.timeScale = 1.0f;
				Destroy(gameObject);
			}
		}
		else if(loadingProcess.progress < 0.5f)
		{
			loadingText.text = "Refueling plane..";
		}
		else if(loadingProcess.progress >= 0.5f && loadingProcess.progress < 0.7f)
		{
			loadingText.text = "Reloading ammo..";
		}
		else if(loadingProcess.progress >= 0.7f && loadingProcess.progress < 0.8f)
		{
			loadingText.text = "Preparing runway..";
		}
		else if(loadingProcess.progress >= 0.8f && loadingProcess.progress < 1.0f)
		{
			loadingText.text = "Starting engine..";
		}
		else
		{
			loadingText.text = "TAP ANYWHERE TO CONTINUE";
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Queues title and description pairs and shows them one at a time on a panel that slides in, stays
/// for 3 s and slides out.
/// </summary>
public class NotificationSign : MonoBehaviour
{
	private struct Notification
	{
		public string title;
		public string description;
		
		public Notification(string newTitle, string newDescription)
		{
			title = newTitle;
			description = newDescription;
		}
	}
	
	public UILabel titleText;
	public UILabel descText;
	
	public ArrayList notificationsList;		// The list of notifications that should be processed
	
	private bool isShowing;					// Flag to determine whether the panel is showing a notification
	private bool queuingNotifications;		// Flag to determine whether the panel is being processed.
	private TweenPosition uiTween;			// For the UITweener
	
	void Awake()
	{
		notificationsList = new ArrayList();
		uiTween = GetComponent<TweenPosition>();
	}
	
	public void AddNotification(string title, string content)
	{
		notificationsList.Add(new Notification(title, content));
		StartNotification();
	}
	
	void StartNotification()
	{
		// Only one processing coroutine runs at a time. Later additions just join the list.
		if(!queuingNotifications)
		{
			queuingNotifications = true;
			CoroutineManager.StartCoroutine(ProcessNotification());
		}
	}
	
	IEnumerable ProcessNotification()
	{
		// Process notification for as long as the list contains one.
		while(notificationsList.Count > 0)
		{
			// Polls every 0.5 s. The next item starts only after StopNotification clears isShowing
			// at the end of the slide-out.
			if(!isShowing)
			{
				isShowing = true;
				
				// Start the move in/out animation
				ClearText();
				uiTween.from = new Vector3(0.0f, 230, 0.0f);
				uiTween.to = new Vector3(0.0f, 125, 0.0f);
				uiTween.duration = 0.5f;
				// The text is filled in only when the slide-in finishes, via ShowNotification.
				uiTween.callWhenFinished = "ShowNotification";
				uiTween.Play(true);
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.5f);
		}
		
		queuingNotifications = false;
	}
	
	void ShowNotification()
	{
		titleText.text = ((Notification)notificationsList[0]).title;
		descText.text = ((Notification)notificationsList[0]).description;
		// The item is removed when it is shown, so the loop can end while the last item is still
		// visible.
		notificationsList.RemoveAt(0);
		CoroutineManager.StartCoroutine(CloseNotification());
	}
	
	IEnumerable CloseNotification()
	{
		yield return new CoroutineManager.WaitForSeconds(3.0f);
		ClearText();
		// Plays the same tween in reverse to slide out, then frees the panel for the next item.
		uiTween.callWhenFinished = "StopNotification";
		uiTween.Play(false);
	}
	
	void ClearText()
	{
		titleText.text = string.Empty;
		descText.text = string.Empty;
	}
	
	void StopNotification()
	{
		isShowing = false;
	}
}

// Stand-in for the NGUI kit: widgets that hold a colour, text or sprite name, checkboxes with
// radio groups, and the position tweener.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIFilledSprite : UISprite
{
}

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	public Transform radioButtonRoot;

	private bool mChecked;

	// Each change sends functionName(state) to the receiver; checking one in a radio group
	// unchecks the others of that group.
	public bool isChecked
	{
		get
		{
			return mChecked;
		}
		set
		{
			if (mChecked == value)
			{
				return;
			}
			if (radioButtonRoot != null && value)
			{
				foreach (UICheckbox cb in radioButtonRoot.gameObject.GetComponentsInChildren<UICheckbox>())
				{
					if (cb != this && cb.radioButtonRoot == radioButtonRoot)
					{
						cb.isChecked = false;
					}
				}
			}
			mChecked = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, mChecked);
			}
		}
	}

	void OnClick()
	{
		if (!enabled)
		{
			return;
		}
		if (radioButtonRoot != null)
		{
			isChecked = true;
		}
		else
		{
			isChecked = !isChecked;
		}
	}
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	public string callWhenFinished;

	private float factor;		// 0 at from, 1 at to
	private bool forward = true;
	private bool playing;

	// Moves on from where it is, toward to (forward) or back toward from.
	public void Play(bool forward)
	{
		this.forward = forward;
		playing = true;
	}

	void Update()
	{
		if (!playing)
		{
			return;
		}
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor = Mathf.Clamp01(forward ? factor + step : factor - step);
		// A small margin, so sums of frame times that fall just short still end on time.
		if (factor > 0.9999f)
		{
			factor = 1f;
		}
		else if (factor < 0.0001f)
		{
			factor = 0f;
		}
		transform.localPosition = from + (to - from) * factor;
		if ((forward && factor >= 1f) || (!forward && factor <= 0f))
		{
			playing = false;
			if (!string.IsNullOrEmpty(callWhenFinished))
			{
				gameObject.SendMessage(callWhenFinished);
			}
		}
	}
}

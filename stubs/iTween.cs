// Stand-in for the iTween library: each tween is a component of its target that runs frame by frame,
// then removes itself and sends its oncomplete message.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInExpo,
		easeOutExpo,
		easeInOutExpo
	}

	private enum Kind
	{
		Move,
		Value,
		Shake,
		Fade,
		Scale
	}

	private Kind kind;
	private Hashtable args;
	private float time = 1f;
	private float delay;
	private EaseType easeType = EaseType.easeOutExpo;
	private bool ignoreTimeScale;
	private string onComplete;
	private GameObject onCompleteTarget;
	private string onUpdate;

	private bool begun;
	private bool finished;
	private float elapsed;
	private float lastRealTime;

	private Vector3 fromVector;		// start position, rotation or scale
	private Vector3 toVector;		// end position or scale, shake amounts
	private float fromValue;		// start value or alpha
	private float toValue;			// end value or alpha

	// Keys and values in turn.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	// Jumps to the given position at once and moves back to where it was.
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.position;
		target.transform.position = AxesOf(args, original);
		Hashtable back = new Hashtable(args);
		back["x"] = original.x;
		back["y"] = original.y;
		back["z"] = original.z;
		Launch(target, back, Kind.Move);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Value);
	}

	public static void ShakeRotation(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Shake);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Fade);
	}

	public static void ScaleBy(GameObject target, Vector3 amount, float time)
	{
		Launch(target, Hash("amount", amount, "time", time), Kind.Scale);
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.Configure(args, kind);
	}

	// The position with the axes named in args replaced.
	private static Vector3 AxesOf(Hashtable args, Vector3 v)
	{
		if (args.Contains("x"))
		{
			v.x = ToFloat(args["x"]);
		}
		if (args.Contains("y"))
		{
			v.y = ToFloat(args["y"]);
		}
		if (args.Contains("z"))
		{
			v.z = ToFloat(args["z"]);
		}
		return v;
	}

	private static float ToFloat(object value)
	{
		return System.Convert.ToSingle(value);
	}

	private void Configure(Hashtable args, Kind kind)
	{
		this.args = args;
		this.kind = kind;
		if (args.Contains("time"))
		{
			time = ToFloat(args["time"]);
		}
		if (args.Contains("delay"))
		{
			delay = ToFloat(args["delay"]);
		}
		if (args.Contains("easetype"))
		{
			object ease = args["easetype"];
			if (ease is EaseType)
			{
				easeType = (EaseType)ease;
			}
			else
			{
				easeType = (EaseType)System.Enum.Parse(typeof(EaseType), ease.ToString(), true);
			}
		}
		if (args.Contains("ignoretimescale"))
		{
			ignoreTimeScale = (bool)args["ignoretimescale"];
		}
		onComplete = args["oncomplete"] as string;
		onCompleteTarget = args["oncompletetarget"] as GameObject;
		onUpdate = args["onupdate"] as string;
		lastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (finished)
		{
			return;
		}

		float delta;
		if (ignoreTimeScale)
		{
			float now = Time.realtimeSinceStartup;
			delta = now - lastRealTime;
			lastRealTime = now;
		}
		else
		{
			delta = Time.deltaTime;
		}

		if (!begun)
		{
			delay -= delta;
			if (delay > 0.0001f)
			{
				return;
			}
			Begin();
			begun = true;
			elapsed = -delay;
		}
		else
		{
			elapsed += delta;
		}

		// A small margin, so sums of frame times that fall just short still end on time.
		float t = time > 0 && elapsed < time - 0.0001f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(t);

		if (t >= 1f)
		{
			Complete();
		}
	}

	// Takes the starting values; a running tween of the same kind on this object gives way.
	private void Begin()
	{
		bool takeOver = false;
		foreach (iTween other in GetComponentsInChildren<iTween>())
		{
			if (other != this && other.gameObject == gameObject && other.begun && !other.finished && other.kind == kind && kind != Kind.Value)
			{
				if (kind == Kind.Shake && !takeOver)
				{
					// The new shake returns to the rotation the old one started from.
					fromVector = other.fromVector;
					takeOver = true;
				}
				other.finished = true;
				Destroy(other);
			}
		}

		switch (kind)
		{
			case Kind.Move:
				fromVector = transform.position;
				toVector = AxesOf(args, fromVector);
				break;
			case Kind.Value:
				fromValue = ToFloat(args["from"]);
				toValue = ToFloat(args["to"]);
				break;
			case Kind.Shake:
				if (!takeOver)
				{
					fromVector = transform.eulerAngles;
				}
				toVector = AxesOf(args, Vector3.zero);
				break;
			case Kind.Fade:
				fromValue = renderer != null ? renderer.material.color.a : 1f;
				toValue = args.Contains("alpha") ? ToFloat(args["alpha"]) : 0f;
				break;
			case Kind.Scale:
				Vector3 amount = (Vector3)args["amount"];
				fromVector = transform.localScale;
				toVector = new Vector3(fromVector.x * amount.x, fromVector.y * amount.y, fromVector.z * amount.z);
				break;
		}
	}

	// Sets the target as it is at t (0 to 1) of the tween's time.
	private void Apply(float t)
	{
		float p = t >= 1f ? 1f : Ease(t);
		switch (kind)
		{
			case Kind.Move:
				transform.position = fromVector + (toVector - fromVector) * p;
				break;
			case Kind.Value:
				if (!string.IsNullOrEmpty(onUpdate))
				{
					gameObject.SendMessage(onUpdate, fromValue + (toValue - fromValue) * p);
				}
				break;
			case Kind.Shake:
				// Random turns within the amounts, shrinking to none at the end.
				float left = 1f - t;
				transform.eulerAngles = fromVector + new Vector3(
					Random.Range(-toVector.x, toVector.x) * left,
					Random.Range(-toVector.y, toVector.y) * left,
					Random.Range(-toVector.z, toVector.z) * left);
				break;
			case Kind.Fade:
				if (renderer != null)
				{
					Color c = renderer.material.color;
					c.a = fromValue + (toValue - fromValue) * p;
					renderer.material.color = c;
				}
				break;
			case Kind.Scale:
				transform.localScale = fromVector + (toVector - fromVector) * p;
				break;
		}
	}

	private void Complete()
	{
		finished = true;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete))
		{
			GameObject receiver = onCompleteTarget != null ? onCompleteTarget : gameObject;
			receiver.SendMessage(onComplete);
		}
	}

	// Share of the way done at t (0 to 1) for the ease type, as iTween computes it.
	private float Ease(float t)
	{
		switch (easeType)
		{
			case EaseType.easeInExpo:
				return Mathf.Pow(2f, 10f * (t - 1f));
			case EaseType.easeOutExpo:
				return -Mathf.Pow(2f, -10f * t) + 1f;
			case EaseType.easeInOutExpo:
				t /= 0.5f;
				if (t < 1f)
				{
					return 0.5f * Mathf.Pow(2f, 10f * (t - 1f));
				}
				t--;
				return 0.5f * (-Mathf.Pow(2f, -10f * t) + 2f);
			default:
				return t;
		}
	}
}

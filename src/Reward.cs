using UnityEngine;

/// <summary>
/// Abstract class for catchable item/coin.
/// </summary>
public abstract class Reward : MonoBehaviour
{
    /// <summary>
    /// Speed of item being moved.
    /// </summary>
    public float speed = 5.0f;
    /// <summary>
    /// The item can be moved.
    /// </summary>
    public bool isRunning = true;
    /// <summary>
    /// Animated object for coin.
    /// </summary>
    public GameObject animatedObject;
    
    /// <summary>
    /// Found in Awake through the "GameController" tag. Subclasses such as Coin read score data
    /// from it.
    /// </summary>
    protected LevelInfo levelData;
    protected Transform myTransform;

    void Awake() {
        levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
    }
    
    void Start()
    {
        myTransform = transform;
        isRunning = true;

        // The "Intro" clip plays once, then "Normal" is queued to loop. Items without
        // animatedObject skip all of this.
        if (animatedObject)
        {
            animatedObject.transform.animation.wrapMode = WrapMode.Loop;
            animatedObject.transform.animation["Intro"].wrapMode = WrapMode.Once;
            animatedObject.transform.animation.PlayQueued("Normal");
        }

        // An item that is never collected is removed after 15 seconds.
        Destroy(gameObject, 15);
    }

    /// <summary>
    /// While isRunning is true, the item moves speed units per second along its local -z.
    /// </summary>
    void FixedUpdate()
    {
        if (isRunning)
        {
            myTransform.Translate(0, 0, -Time.deltaTime * speed);
        }
    }
}

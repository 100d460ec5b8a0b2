// Stand-in for the engine's on-screen joystick (Standard Assets Mobile): the host's input sets its
// position and tap count.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Vector2 position;	// x and y from -1 to 1
	public int tapCount;
}

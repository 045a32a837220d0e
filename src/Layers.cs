/*
 * Names Unity layer indices as integer constants for use in layer checks and masks.
 */
using UnityEngine;

public class Layers : MonoBehaviour {

	public const int PLATFORMS = 8;
	public const int PLAYER = 9;
	public const int GROUND = 10;
	public const int SLIDE = 11;
	public const int WALL = 12;
	public const int ACTIVATOR = 13;
	public const int TRIGGERS = 14;
	public const int IgnorePlayer = 15;
	public const int DEATH = 16;
	public const int IGNOREALL = 23;
}

using UnityEngine;

/// <summary>
/// Holds the part of the level the player has reached; LevelPart triggers advance it.
/// </summary>
public class LevelController : MonoBehaviour
{
	public static int CURRENT_PART;
}

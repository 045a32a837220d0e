using UnityEngine;

/// <summary>
/// Marks the character that swims; SoundCharacter looks it up.
/// </summary>
public class CharacterSwim : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// A mode of the player. PlayerController calls Move on the active one each fixed step.
/// </summary>
public interface IPlayerState
{
	void Move(Vector3 move, bool crouch, bool jump, Vector3 lookPos);
}

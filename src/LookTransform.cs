using UnityEngine;

/// <summary>
/// Holds the targets a look can follow.
/// </summary>
public class LookTransform : MonoBehaviour
{
	public enum LookTarget
	{
		Model
	}
}

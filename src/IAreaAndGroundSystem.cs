using System.Collections;

/// <summary>
/// A tile puzzle: its area triggers report entering and leaving a tile, its ground triggers the step
/// on it (run as a coroutine).
/// </summary>
public interface IAreaAndGroundSystem
{
	void OnAreaDetected(IdentifyTrigger c, bool enter);
	IEnumerator OnGroundDetected(IdentifyTrigger c);
}

/// <summary>
/// Told by an IdentifyTrigger when the player enters (enter true) or leaves it.
/// </summary>
public interface ITriggerIdentifier
{
	void Identify(IdentifyTrigger c, bool enter);
}

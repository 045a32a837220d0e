/// <summary>
/// Registered with Respawn; ReInit puts it back when the player dies.
/// </summary>
public interface IRespawn
{
	void ReInit();
}

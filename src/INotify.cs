/// <summary>
/// Handlers of a level zone's events: the zone tells each of its INotify components.
/// </summary>
public interface INotify
{
	void OnStart();
	void OnEnd();
	void OnReturn();
	void OnCancel();
	void OnExit();
}

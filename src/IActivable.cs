/// <summary>
/// Something an activator switches on (OnActivatorEnter) and puts back (OnActivatorRestart).
/// </summary>
public interface IActivable
{
	void OnActivatorEnter();
	void OnActivatorRestart();
}

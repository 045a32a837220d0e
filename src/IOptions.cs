/// <summary>
/// Listens to the player options (OptionsGUI.AddOnOptionsListener).
/// </summary>
public interface IOptions
{
	void OnOptionsLoaded(OptionsGUI options);
	void OnOptionsChanged(OptionsGUI options);
}

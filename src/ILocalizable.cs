/// <summary>
/// A text that shows itself again in the current language.
/// </summary>
public interface ILocalizable
{
    void OnUnityLocalize();
}

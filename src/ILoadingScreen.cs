/// <summary>
/// Told by LoadingScreen when a load starts and when it ends.
/// </summary>
public interface ILoadingScreen
{
    void OnLoadStart();
    void OnLoadEnd();
}

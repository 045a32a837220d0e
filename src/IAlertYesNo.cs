/// <summary>
/// Listener of an AlertYesNo: told which of its buttons was pressed.
/// </summary>
public interface IAlertYesNo
{
    void OnClickYes();
    void OnClickNo();
}

namespace Rendalin.AttendanceManager.Common
{
    /// <summary>
    /// An error that carries a message for the user interface.
    /// </summary>
    public interface IUiError
    {
        string UiMessage { get; }
    }
}

namespace Rendalin.AttendanceManager.Common.Communication.Security
{
    /// <summary>
    /// Secures a session's transport; handed in by the caller of XmlSession.Begin.
    /// </summary>
    public interface ISecurityProvider
    {
    }
}

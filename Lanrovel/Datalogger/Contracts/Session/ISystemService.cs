namespace Lanrovel.Datalogger.Contracts.Session
{
    /// <summary>
    /// A system service bound to a session.
    /// </summary>
    public interface ISystemService
    {
        void SetSession(ISession session);
    }
}

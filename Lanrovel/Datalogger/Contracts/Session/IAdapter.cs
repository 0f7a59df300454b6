namespace Lanrovel.Datalogger.Contracts.Session
{
    /// <summary>
    /// An adapter to the host program, bound to a session.
    /// </summary>
    public interface IAdapter
    {
        void SetSession(ISession session);
    }
}

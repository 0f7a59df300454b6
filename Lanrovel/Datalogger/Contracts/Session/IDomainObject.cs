namespace Lanrovel.Datalogger.Contracts.Session
{
    /// <summary>
    /// An object of the host's domain that a session is opened for.
    /// </summary>
    public interface IDomainObject
    {
        bool Equals(IDomainObject obj);
    }
}

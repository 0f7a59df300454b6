namespace Lanrovel.Datalogger.Contracts.Session
{
    /// <summary>
    /// A datalogger session: the system services, adapters and strategies the datalogger works
    /// with, and the host's context object it was opened for.
    /// </summary>
    public interface ISession
    {
        IDomainObject Context { get; }

        T GetSystemService<T>() where T : class;

        T GetAdapter<T>() where T : class;

        T GetStrategy<T>() where T : class;
    }
}

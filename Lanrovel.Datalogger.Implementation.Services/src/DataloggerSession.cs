using System.Collections.Generic;
using System.Linq;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Implementation.Strategies;
using Lanrovel.Datalogger.Implementations.Adapters;

namespace Lanrovel.Datalogger.Implementation.Services
{
    /// <summary>
    /// A datalogger session for one host object: the system services of this library and the
    /// device strategies, with the adapters the host program hands in and the program's own. Each
    /// service and adapter is bound to the session, and each is found by the contract it implements.
    /// </summary>
    public class DataloggerSession : ISession
    {
        private readonly List<object> members = new List<object>();

        public DataloggerSession(IDomainObject context, params IAdapter[] adapters)
        {
            this.Context = context;
            foreach (SystemService service in new SystemService[] { new CommunicationService(), new ConfigurationService(), new DeviceOperations(), new EngineerService(), new ExceptionService() })
            {
                service.SetSession(this);
                this.members.Add(service);
            }

            this.members.Add(new DataloggerConfigurationStrategy());
            this.members.Add(new DataloggerSpecificationStrategy());
            this.members.Add(new DeviceOperationStrategy());
            // The adapters handed in come first and are found before the program's own (191), which
            // join the session's datalogger to the program's devices, parameters and errors.
            foreach (IAdapter adapter in adapters.Concat(new IAdapter[] { new ControllerAdapter(), new DeviceCommunicationAdapter(), new ExceptionAdapter() }))
            {
                adapter.SetSession(this);
                this.members.Add(adapter);
            }
        }

        public IDomainObject Context { get; }

        public T GetSystemService<T>() where T : class
        {
            return this.members.OfType<T>().FirstOrDefault();
        }

        public T GetAdapter<T>() where T : class
        {
            return this.members.OfType<T>().FirstOrDefault();
        }

        public T GetStrategy<T>() where T : class
        {
            return this.members.OfType<T>().FirstOrDefault();
        }
    }
}

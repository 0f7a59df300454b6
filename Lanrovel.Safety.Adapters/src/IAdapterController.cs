/*
 * Contract for registering adapters and fetching them by type alone; AdapterRegistered is the
 * event for registrations.
 */
using System;

namespace Lanrovel.Safety.Adapters
{
    public interface IAdapterController
    {
        void Register<TAdapter>(TAdapter adapter) where TAdapter : class, ISafetyAdapter;

        TAdapter GetAdapter<TAdapter>() where TAdapter : class, ISafetyAdapter;

        event EventHandler<AdapterRegisteredEventArgs> AdapterRegistered;
    }
}

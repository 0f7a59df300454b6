/*
 * Keeps one adapter per type key, lets callers look adapters up by type, and raises
 * AdapterRegistered after each registration. Every host adapter goes into a single IHostAdapter
 * slot, so GetAdapter<IHostAdapter>() finds it whatever type it was registered as.
 */
namespace Lanrovel.Safety.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using JetBrains.Annotations;

    using Lanrovel.Safety.Adapters;

    [Export(typeof(IAdapterController))]
    public class AdapterController : IAdapterController
    {
        #region Fields

        private readonly Dictionary<Type, ISafetyAdapter> adapters = new Dictionary<Type, ISafetyAdapter>();

        #endregion

        #region Events

        public event EventHandler<AdapterRegisteredEventArgs> AdapterRegistered;

        #endregion

        #region Public Methods and Operators

        public void Register<TAdapter>([NotNull] TAdapter adapter) where TAdapter : class, ISafetyAdapter
        {
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }

            // Registering again under the same key replaces the earlier adapter, and the event
            // still fires.
            if (adapter is IHostAdapter)
            {
                this.adapters[typeof(IHostAdapter)] = adapter;
            }
            else
            {
                this.adapters[typeof(TAdapter)] = adapter;
            }

            this.OnAdapterRegistered(adapter);
        }

        /// <summary>
        /// Lookup uses the exact type argument, so an adapter is found only under the key it was
        /// stored with; null when nothing is stored there.
        /// </summary>
        public TAdapter GetAdapter<TAdapter>() where TAdapter : class, ISafetyAdapter
        {
            if (this.adapters.ContainsKey(typeof(TAdapter)))
            {
                return this.adapters[typeof(TAdapter)] as TAdapter;
            }

            return null;
        }

        #endregion

        #region Methods

        private void OnAdapterRegistered([NotNull] ISafetyAdapter adapter)
        {
            var handler = this.AdapterRegistered;
            // The sender is null, so subscribers get the adapter only from the event args.
            handler?.Invoke(null, new AdapterRegisteredEventArgs(adapter));
        }

        #endregion
    }
}

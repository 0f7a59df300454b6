namespace Lanrovel.Implementations.Parameter
{
    using System;
    using System.Collections.Generic;

    using Lanrovel.Engineering;
    using Lanrovel.Implementations.Parameter.Components;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Describes the subscription information of a client.
    /// </summary>
    internal class ParameterSubscription
    {
        #region Constants and Fields

        private readonly IParameterSubscriber subscriber;

        /// <summary>
        /// Every read and write of this dictionary is done under a lock on it, because
        /// subscriptions are used from several threads.
        /// </summary>
        private readonly Dictionary<IParameter, IItem> itemRepository = new Dictionary<IParameter, IItem>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterSubscription"/> class.
        /// </summary>
        /// <param name="subscriber">
        /// The subscriber.
        /// </param>
        public ParameterSubscription(IParameterSubscriber subscriber)
        {
            this.subscriber = subscriber;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the subscriber.
        /// </summary>
        /// <value>The subscriber.</value>
        public IParameterSubscriber Subscriber
        {
            get
            {
                return this.subscriber;
            }
        }

        /// <summary>
        /// Gets a collection of all subscribed parameters.
        /// </summary>
        public ReadOnlyCollection<IParameter> Parameters
        {
            get
            {
                lock (this.itemRepository)
                {
                    // The keys are copied under the lock, so callers get a snapshot that later
                    // changes do not affect.
                    return new ReadOnlyCollection<IParameter>(this.itemRepository.Keys);
                }
            }
        }
        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Gets all subscribed parameters that are not connected yet. (don't have an item)
        /// </summary>
        public ReadOnlyCollection<IParameter> GetNotConnectedParameters(IDevice device)
        {
            var notConnectedParameters = new List<IParameter>();

            lock (this.itemRepository)
            {
                foreach (var parameterItmePair in this.itemRepository)
                {
                    ParameterBase parameter = parameterItmePair.Key as ParameterBase;
                    if (parameter != null && parameter.Device == device)
                    {
                        if (parameterItmePair.Value == null)
                        {
                            notConnectedParameters.Add(parameterItmePair.Key);
                        }
                    }
                }
            }
            return new ReadOnlyCollection<IParameter>(notConnectedParameters);
        }

        /// <summary>
        /// Gets all subscribed parameters of the given device.
        /// </summary>
        public ReadOnlyCollection<IParameter> GetParameters(IDevice device)
        {
            List<IParameter> result = new List<IParameter>();
            // This loop casts each parameter to ParameterBase, so any other IParameter type throws
            // InvalidCastException here.
            foreach (ParameterBase parameter in Parameters)
            {
                if (parameter.Device == device)
                    result.Add(parameter);
            }
            return new ReadOnlyCollection<IParameter>(result);
        }

        public ReadOnlyCollection<IItem> GetItems()
        {
            return this.GetItems(this.Parameters);
        }

        /// <summary>
        /// Gets the items of the subscribed parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public ReadOnlyCollection<IItem> GetItems(IEnumerable<IParameter> parameters)
        {
            var items = new List<IItem>();
            lock (this.itemRepository)
            {
                foreach (IParameter parameter in parameters)
                {
                    IItem item;
                    if (!this.itemRepository.TryGetValue(parameter, out item))
                    {
                        item = null;
                    }

                    if (item != null)
                    {
                        items.Add(item);
                    }
                }
            }

            return new ReadOnlyCollection<IItem>(items);
        }

        /// <summary>
        /// Gets the items of all subscribed parameters connected to a device.
        /// </summary>
        /// <param name="device">
        /// The parameters.
        /// </param>
        public ReadOnlyCollection<IItem> GetItems(IDevice device)
        {
            // The snapshot is taken before the lock is entered; Parameters takes the same lock
            // itself, which is allowed because the lock is reentrant.
            var parameters = this.Parameters;
            List<IItem> items = new List<IItem>();
            lock (this.itemRepository)
            {
                foreach(ParameterBase parameter in parameters)
                {
                    if(parameter.Device == device)
                    {
                        IItem item;
                        if (!this.itemRepository.TryGetValue(parameter, out item))
                        {
                            item = null;
                        }

                        if (item != null)
                        {
                            items.Add(item);
                        }
                    }
                
                }
            }

            return new ReadOnlyCollection<IItem>(items);
        }

        /// <summary>
        /// Gets a flag that indicates whether the current ParameterSubscription instance contains the parameter.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        public bool Contains(IParameter parameter)
        {
            // Parameters are keyed by reference or by their own equality, so a separate instance
            // that stands for the same parameter may not match.
            lock (this.itemRepository)
            {
                return this.itemRepository.ContainsKey(parameter);
            }
        }

        public bool IsEmpty
        {
            get 
            {
                lock(this.itemRepository)
                {
                    return this.itemRepository.Count == 0;
                }
            }

        }

        #endregion

        #region methods

        /// <summary>
        /// Adds the specified parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// The item will be <c>null</c>.
        /// </param>
        public void Add(IEnumerable<IParameter> parameters)
        {
            foreach (IParameter parameter in parameters)
            {
                this.Add(parameter);
            }
        }

        /// <summary>
        /// Adds the specified parameter.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// The item will be <c>null</c>.
        /// </param>
        public void Add(IParameter parameter)
        {
            this.Add(parameter, null);
        }

        /// <summary>
        /// Adds the specified items.
        /// </summary>
        public void Add(Dictionary<IParameter, IItem> items)
        {
            foreach (var item in items)
            {
                this.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Adds the specified parameter and its item.
        /// </summary>
        /// <param name="parameter">
        /// The parameter.
        /// </param>
        /// <param name="item">
        /// The item. May be null.
        /// </param>
        public void Add(IParameter parameter, IItem item)
        {
            lock (this.itemRepository)
            {
                // Add throws when the parameter is already subscribed; UpdateItem replaces the
                // item instead.
                this.itemRepository.Add(parameter, item);
            }
        }

        /// <summary>
        /// Updates the items associated with the specified parameters with the items in the results.
        /// </summary>
        /// <param name="results">
        /// The results.
        /// </param>
        public void UpdateItems(List<IResult<IParameter, IItem>> results)
        {
            foreach (var result in results)
            {
                // Results with errors are skipped, so those parameters keep whatever item they had
                // before.
                if (result.HasError == false)
                {
                    this.UpdateItem(result.ContextObject, result.ResultObject);
                }
            }
        }

        /// <summary>
        /// Updates the item of the specified parameters.
        /// </summary>
        /// <param name="parameter"> The parameter. </param>
        /// <param name="item"> The item. </param>
        public void UpdateItem(IParameter parameter, IItem item)
        {
            lock (this.itemRepository)
            {
                // The indexer also adds parameters that were never subscribed, so this can grow
                // the subscription.
                this.itemRepository[parameter] = item;
            }
        }

        /// <summary>
        /// Removes the specified parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void RemoveItems(IEnumerable<IParameter> parameters)
        {
            var results = new List<IParameterResult>();
            lock (this.itemRepository)
            {
                foreach (IParameter parameter in parameters)
                {
                    // The parameter stays subscribed with a null item, so it shows up again in
                    // GetNotConnectedParameters.
                    this.itemRepository[parameter] = null;
                    results.Add(new ParameterResult(parameter, ((ParameterBase)parameter).OfflineValue, ParameterValueDataSource.OfflineValue));
                }
            }
            // The notification is sent after the lock is released, so the subscriber can call back
            // into this object without blocking.
            ParameterManager.ThreadSafeNotify(this.Subscriber, results);
        }

        /// <summary>
        /// Removes the specified parameters.
        /// </summary>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        public void Remove(IEnumerable<IParameter> parameters)
        {
            lock (this.itemRepository)
            {
                foreach (IParameter parameter in parameters)
                {
                    this.itemRepository.Remove(parameter);
                }
            }
        }

        /// <summary>
        /// Notifies the specified parameter result.
        /// </summary>
        /// <param name="parameterResult">
        /// The parameter result.
        /// </param>
        public void Notify(IParameterResult parameterResult)
        {
            this.Notify(new List<IParameterResult>(1) { parameterResult });
        }

        /// <summary>
        /// Notifies the specified results.
        /// </summary>
        /// <param name="parameterResults">
        /// The collection.
        /// </param>
        /// <remarks>
        /// Parameters that are not (or no longer) subscribed will be ignored.
        /// </remarks>
        public void Notify(IEnumerable<IParameterResult> parameterResults)
        {
            var notifyResults = new List<IParameterResult>();
            lock (this.itemRepository)
            {
                foreach (var result in parameterResults)
                {
                    // Results for parameters that are not subscribed are dropped, and the
                    // filtering happens under the lock so a concurrent Remove takes effect
                    // consistently.
                    if (this.itemRepository.ContainsKey(result.Parameter))
                    {
                        notifyResults.Add(result);
                    }
                }
            }

            // This is also called when nothing is left after filtering, so the subscriber can
            // receive an empty list.
            ParameterManager.ThreadSafeNotify(this.Subscriber, notifyResults);
        }

        public void NotifyConnectionError(IDevice device)
        {
            ReadOnlyCollection<IParameter> parameters = Parameters;
            List<IParameterResult> parameterResults = new List<IParameterResult>(parameters.Count);
            foreach ( ParameterBase parameter in parameters)
            {
                if (parameter.Device == device)
                {
                    // Each parameter of the device gets an error result whose source is set to the
                    // offline value.
                    parameterResults.Add(new ParameterResult(parameter, Resources.NoConnection, ParameterValueDataSource.OfflineValue));
                }
            }
            Notify(parameterResults);
        }

        #endregion
    }
}

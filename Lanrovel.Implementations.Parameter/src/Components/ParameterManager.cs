/*
 * Builds a device's code and index parameters from its LXD description, once per project data
 * element, and reads, writes and watches their values. GetParameterList builds the list lazily
 * under a lock on the device's data element, and every lookup goes through it. Read and Write
 * choose between the offline value stored on the parameter, a cache of actual values and the
 * device over its connection. A successful write notifies subscribers and then writes any values
 * its dependency derives. For online devices, the subscribed parameters get communication items,
 * and itemParameters maps each item back to its parameter so that OnDataChange can turn item
 * changes into parameter results. StartUp must run before connection changes and data changes
 * reach this manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Implementations.Parameter.Components
{
    /// <summary>
    /// Creates the code and index parameters of a device from its LXD description, keeps their
    /// offline values in the device's project data, reads and writes them through the communication layer and notifies the
    /// subscribers of their values: the subscribed parameters of a connected device get items on its connection, whose
    /// data changes are the subscribers' online values.
    /// </summary>
    [Component]
    public class ParameterManager : Lanrovel.Engineering.IComponent, ICodeParameterManager, IIndexParameterManager, IParameterManagerEvents
    {
        /// <summary>
        /// Names given to the two ParameterGroups. A parameter that falls in one of these groups
        /// sets the matching flag on the parameter list.
        /// </summary>
        private const string CommunicationParameterGroupName = "PCCommunicationParameters";
        private const string MotorParameterGroupName = "MotorParameters";

        private static readonly ITracing tracing = SystemManager.GetTracing(typeof(ParameterManager));

        /// <summary>
        /// The values last read from or written to a device, for <see cref="ParameterValueDataSource.ActualValueFromMemory"/>.
        /// </summary>
        private readonly Dictionary<IParameter, IParameterValue> actualValues = new Dictionary<IParameter, IParameterValue>();

        /// <summary>
        /// Holds at most one subscription per subscriber, because Subscribe adds a new one only
        /// when FindSubscription finds none under this lock. The list also serves as the lock for
        /// adding and removing subscriptions.
        /// </summary>
        private readonly List<ParameterSubscription> subscriptions = new List<ParameterSubscription>();

        /// <summary>
        /// The parameter of each item the subscriptions hold on a connection; also the lock of their connecting.
        /// </summary>
        private readonly Dictionary<IItem, IParameter> itemParameters = new Dictionary<IItem, IParameter>();

        /// <summary>
        /// These fields are filled by property injection. Each property below calls
        /// SystemManager.InjectServices when its field is still null at first use.
        /// </summary>
        private IProjectManager projectManager;
        private ILxdDescriptionManager lxdDescriptionManager;
        private IConnectionManager connectionManager;
        private ICommunication communication;

        public event EventHandler<ParameterResultEventArgs> ParameterOnlineValueWritten;

        public event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;

        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                if (this.projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.projectManager;
            }

            set => this.projectManager = value;
        }

        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (this.lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.lxdDescriptionManager;
            }

            set => this.lxdDescriptionManager = value;
        }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (this.connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.connectionManager;
            }

            set => this.connectionManager = value;
        }

        [Dependency]
        public ICommunication Communication
        {
            get
            {
                if (this.communication == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.communication;
            }

            set => this.communication = value;
        }

        public void StartUp()
        {
            // Both handlers are needed: without them, subscriptions never get items on connect or
            // online values; nothing here detaches them.
            this.Communication.OnDataChange += this.OnDataChange;
            this.ConnectionManager.ConnectionStateChanged += this.OnConnectionStateChanged;
        }

        #region Parameters

        public IParameter GetParameter(IDevice device, ParameterId parameterId)
        {
            // Returns null when the device has no description, because GetParameterList then gives
            // null, or when no parameter has that id.
            return this.GetParameterList(device)?.GetParameter(parameterId);
        }

        public ReadOnlyCollection<IParameter> GetParameters(IDevice device)
        {
            // A device without a description gives an empty collection instead of null.
            return this.GetParameterList(device)?.Parameters ?? new ReadOnlyCollection<IParameter>(new IParameter[0]);
        }

        public bool CommunicationParametersAreDefined(IDevice device)
        {
            return this.GetParameterList(device)?.CommunicationParametersAreSpecified ?? false;
        }

        public bool MotorParametersAreDefined(IDevice device)
        {
            return this.GetParameterList(device)?.MotorParametersAreSpecified ?? false;
        }

        public ICodeParameter GetCodeParameter(IDevice device, int code, int subCode)
        {
            // The kind of id decides the kind of result: a CodeId can only find a code parameter,
            // and the as cast gives null for any other kind.
            return this.GetParameter(device, new CodeId(code, subCode)) as ICodeParameter;
        }

        public ReadOnlyCollection<ICodeParameter> GetCodeParameters(IDevice device)
        {
            // Built from GetParameters, so a device without a description gives an empty
            // collection here as well.
            return new ReadOnlyCollection<ICodeParameter>(this.GetParameters(device).OfType<ICodeParameter>());
        }

        public IIndexParameter GetIndexParameter(IDevice device, int index, int subIndex)
        {
            return this.GetParameter(device, new IndexId(index, subIndex)) as IIndexParameter;
        }

        public ReadOnlyCollection<IIndexParameter> GetIndexParameters(IDevice device)
        {
            return new ReadOnlyCollection<IIndexParameter>(this.GetParameters(device).OfType<IIndexParameter>());
        }

        public IDevice GetDevice(IParameter parameter)
        {
            return parameter?.Device;
        }

        /// <summary>
        /// The parameters are built from the device's own description, so none belongs to a module.
        /// </summary>
        public IDeviceModule GetDeviceModule(IParameter parameter)
        {
            return null;
        }

        /// <summary>
        /// Gets the parameter list of a device, the device's project data element, with the
        /// parameters built from its description on first use.
        /// </summary>
        private ParameterList GetParameterList(IDevice device)
        {
            // Null is refused here, so every public lookup that goes through this method throws
            // for a null device.
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            var parameterList = this.ProjectManager.GetDataElement<ParameterList>(device);
            // Locking on the device's data element keeps two threads from building its parameters
            // at the same time; the second thread waits and then finds IsInitialized set.
            lock (parameterList)
            {
                if (!parameterList.IsInitialized)
                {
                    LXDDevice lxd = this.LxdDescriptionManager.GetLxd(device);
                    // Without a description the list stays uninitialized, so the next call tries
                    // again; this call returns null to its caller.
                    if (lxd == null)
                    {
                        tracing.Warn("No description for device {0}.", device);
                        return null;
                    }

                    this.CreateParameters(device, lxd, parameterList);
                    // Set once every parameter has been tried. A parameter whose creation threw is
                    // logged and left out, and it is not tried again later.
                    parameterList.IsInitialized = true;
                }
            }

            return parameterList;
        }

        private void CreateParameters(IDevice device, LXDDevice lxd, ParameterList parameterList)
        {
            ParameterGroup communicationGroup = null;
            ParameterGroup motorGroup = null;
            // The groups exist only when the description has a group list; without one, no
            // parameter is in a group and both flags stay false.
            if (lxd.ParameterGroupList != null)
            {
                communicationGroup = new ParameterGroup(device, CommunicationParameterGroupName);
                motorGroup = new ParameterGroup(device, MotorParameterGroupName);
            }

            // The step shared by every parameter: find its groups, initialize it with them, raise
            // the list's flags and add it. An exception skips only this parameter, so one bad
            // entry does not stop the rest of the description.
            Action<ParameterBase, Action<bool, bool>> add = (parameter, initialize) =>
            {
                try
                {
                    bool inCommunicationGroup = communicationGroup != null && communicationGroup.IsParameterInGroup(parameter);
                    bool inMotorGroup = motorGroup != null && motorGroup.IsParameterInGroup(parameter);
                    initialize(inCommunicationGroup, inMotorGroup);
                    // Uses |= so that one member is enough to set a flag and later non-members
                    // never clear it.
                    parameterList.CommunicationParametersAreSpecified |= inCommunicationGroup;
                    parameterList.MotorParametersAreSpecified |= inMotorGroup;
                    parameterList.Add(parameter);
                }
                catch (Exception ex)
                {
                    tracing.Exception("Creating parameter " + parameter.Id + " failed.", ex);
                }
            };

            // A missing code list counts as empty.
            foreach (LXDCode lxdCode in lxd.CodeList?.Codes ?? new List<LXDCode>())
            {
                // A record code gives one parameter for each sub code it lists.
                if (lxdCode.IsRecordCode)
                {
                    foreach (var subCode in lxdCode.SubCodeRecord.SubCodes)
                    {
                        var parameter = new CodeParameter(lxdCode.Number, subCode.Number);
                        add(parameter, (c, m) => parameter.Initialize(lxdCode, subCode, c, m));
                    }
                }
                else
                {
                    // A simple code gives sub code 0 only; an array code gives the sub codes that
                    // SubNumbers derives from its count and listed entries.
                    foreach (int subCode in SubNumbers(lxdCode.IsArrayCode, lxdCode.SubCodeArray?.Count ?? 0, lxdCode.SubCodeArray?.SubCodes.Select(s => s.Number)))
                    {
                        var parameter = new CodeParameter(lxdCode.Number, subCode);
                        add(parameter, (c, m) => parameter.Initialize(lxdCode, c, m));
                    }
                }
            }

            // A missing object list counts as empty. A simple object has only sub-index 0; arrays
            // and records get a count parameter at 0 and then their members.
            foreach (LXDObject lxdObject in lxd.ObjectList?.Objects ?? new List<LXDObject>())
            {
                if (lxdObject.IsSimpleObject)
                {
                    var parameter = new IndexParameter(lxdObject.Index, 0);
                    add(parameter, (c, m) => parameter.Initialize(lxdObject, c, m));
                    continue;
                }

                // Sub-index 0 of an array or record holds the number of its sub-objects.
                var countParameter = new IndexParameter(lxdObject.Index, 0);
                add(countParameter, (c, m) => countParameter.Initialize(lxdObject, lxdObject.NameElement, c, m));

                if (lxdObject.IsRecordObject)
                {
                    // Sub-index 0 is skipped because the count parameter above already uses it.
                    foreach (var subObject in lxdObject.SubObjectRecord.SubObjects.Where(s => s.SubIndex != 0))
                    {
                        var parameter = new IndexParameter(lxdObject.Index, subObject.SubIndex);
                        add(parameter, (c, m) => parameter.Initialize(lxdObject, subObject, c, m));
                    }
                }
                else
                {
                    // An array object is always passed as an array, so its members are numbered
                    // from 1.
                    foreach (int subIndex in SubNumbers(true, lxdObject.SubObjectArray.Count, lxdObject.SubObjectArray.SubObjects.Select(s => s.SubIndex)))
                    {
                        var parameter = new IndexParameter(lxdObject.Index, subIndex);
                        add(parameter, (c, m) => parameter.Initialize(lxdObject, c, m));
                    }
                }
            }
        }

        /// <summary>
        /// The sub numbers of a code or object: 0 for a simple one; for an array 1 to its count,
        /// and every sub number the description lists.
        /// </summary>
        private static IEnumerable<int> SubNumbers(bool isArray, int count, IEnumerable<int> listed)
        {
            if (!isArray)
            {
                return new[] { 0 };
            }

            // For example, count 3 with listed numbers 0, 2 and 5 gives 1, 2, 3, 5: the 0 is
            // dropped, Union merges the duplicate 2, and the result is sorted. A negative count
            // counts as 0, leaving only the listed numbers.
            return Enumerable.Range(1, Math.Max(count, 0)).Union(listed.Where(n => n != 0)).OrderBy(n => n);
        }

        #endregion

        #region Values

        public IParameterValue CreateParameterValue(IParameter parameter, object value)
        {
            // Same as giving no raw device value.
            return this.CreateParameterValue(parameter, value, null);
        }

        /// <summary>
        /// Creates a value from its physical value or from its raw device value. A whole number of
        /// another type (a literal such as 43 for an unsigned code) is taken in the parameter's
        /// numeric type where it fits; one that does not fit stays as given and is refused.
        /// </summary>
        public IParameterValue CreateParameterValue(IParameter parameter, object parameterValue, object targetValue)
        {
            // A null parameter throws here, whereas Read returns an error result for one.
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            return new ParameterValue(parameter, AsValueType(parameterValue, parameter.ValueDataType), targetValue);
        }

        private static object AsValueType(object value, Type type)
        {
            var from = Convert.GetTypeCode(value);
            var to = type == null ? TypeCode.Empty : Type.GetTypeCode(type);
            // Converts only from an integral source (SByte through UInt64 in TypeCode order) to a
            // numeric target (SByte through Decimal). Everything else is returned unchanged: null
            // (its type code is Empty), strings, floating values, a non-numeric target, or a value
            // already of the target type.
            if (from < TypeCode.SByte || from > TypeCode.UInt64 || to < TypeCode.SByte || to > TypeCode.Decimal || value.GetType() == type)
            {
                return value;
            }

            try
            {
                // For example, an Int32 43 for a UInt16 parameter becomes a ushort 43, while an
                // Int32 -1 for the same parameter throws OverflowException and is returned as the
                // Int32 -1.
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                return value;
            }
        }

        /// <summary>
        /// Parses a text in the program's regional settings.
        /// </summary>
        public IParseResult Parse(IParameter parameter, string text)
        {
            return this.Parse(parameter, text, CultureSettings.RegionalSettings);
        }

        public IParseResult Parse(IParameter parameter, string text, IFormatProvider formatProvider)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // The parameter parses the text itself; the cast throws for an IParameter that is not
            // a ParameterBase.
            return ((ParameterBase)parameter).Parse(text, formatProvider);
        }

        #endregion

        #region Read and write

        public IParameterResult Read(IParameter parameter)
        {
            return this.Read(parameter, null);
        }

        /// <summary>
        /// Reads a value. Without a data source the device is read when it is connected, else the
        /// offline value is given. A parameter the caller did not find (null) is read as an error.
        /// </summary>
        public IParameterResult Read(IParameter parameter, ParameterValueDataSource? dataSource)
        {
            tracing.EnterMethod(parameter, dataSource);
            if (parameter == null)
            {
                // With no data source given, the error result is labelled as an offline value.
                return ParameterResult.FromError(null, Resources.InputNull, dataSource ?? ParameterValueDataSource.OfflineValue);
            }

            var parameterBase = (ParameterBase)parameter;
            IParameterResult result;
            IParameterValue actualValue;
            // Only an explicit offline read skips the connection lookup.
            IConnection connection = dataSource == ParameterValueDataSource.OfflineValue ? null : this.GetConnection(parameter);
            // A memory read with nothing cached matches neither this branch nor the next and falls
            // through to the offline value; it never reads the device.
            if (dataSource == ParameterValueDataSource.ActualValueFromMemory && this.TryGetActualValue(parameter, out actualValue))
            {
                result = new ParameterResult(parameter, actualValue, ParameterValueDataSource.ActualValueFromMemory);
            }
            else if (dataSource == ParameterValueDataSource.Device || (dataSource == null && connection != null))
            {
                // An explicit device read without a connection is an error; it does not fall back
                // to the offline value.
                if (connection == null)
                {
                    result = ParameterResult.FromError(parameter, Resources.NoConnection, ParameterValueDataSource.Device);
                }
                else
                {
                    // The item definition comes from the parameter for this connection, and only a
                    // read without error refreshes the cache.
                    result = new ParameterResult(parameter, this.Communication.Read(connection.Channel, parameter.GetItemDefinition(connection)));
                    if (!result.HasError)
                    {
                        this.SetActualValue(parameter, result.ParameterValue);
                    }
                }
            }
            else
            {
                // Reached for an explicit offline read, for a read without a data source while
                // there is no connection, and for a memory read with nothing cached.
                result = new ParameterResult(parameter, parameterBase.OfflineValue, ParameterValueDataSource.OfflineValue);
            }

            tracing.LeaveMethod(result);
            return result;
        }

        public ReadOnlyCollection<IParameterResult> Read(IEnumerable<IParameter> parameters)
        {
            // ToList reads every parameter now, in order, rather than when the caller enumerates
            // the results.
            return new ReadOnlyCollection<IParameterResult>(parameters.Select(parameter => this.Read(parameter)).ToList());
        }

        public ReadOnlyCollection<IParameterResult> Read(IEnumerable<IParameter> parameters, ParameterValueDataSource? dataSource)
        {
            return new ReadOnlyCollection<IParameterResult>(parameters.Select(parameter => this.Read(parameter, dataSource)).ToList());
        }

        public IParameterResult Write(IParameterValue parameterValue)
        {
            return this.Write(parameterValue, null);
        }

        /// <summary>
        /// Writes a value. A value its option refuses (out of its limits, not in its list, of the
        /// wrong type) is not written. Without a data source the device is written when it is
        /// connected, else the offline value. The values a post-change function derives are written
        /// after it the same way.
        /// </summary>
        public IParameterResult Write(IParameterValue parameterValue, ParameterValueDataSource? dataSource)
        {
            tracing.EnterMethod(parameterValue, dataSource);
            if (parameterValue == null)
            {
                throw new ArgumentNullException(nameof(parameterValue));
            }

            var parameter = (ParameterBase)parameterValue.Parameter;
            IConnection connection = dataSource == ParameterValueDataSource.OfflineValue ? null : this.GetConnection(parameter);
            // For example, no data source and no connection gives an offline write, while Device
            // as the data source with no connection counts as online and becomes the NoConnection
            // error below.
            bool online = dataSource == ParameterValueDataSource.Device || (dataSource != ParameterValueDataSource.OfflineValue && connection != null);
            var target = online ? ParameterValueDataSource.Device : ParameterValueDataSource.OfflineValue;

            IParameterResult result;
            // Validity is checked before anything is stored or sent. An invalid value gives an
            // error result with its own message, and no notification or dependency follows.
            if (!parameterValue.IsValid)
            {
                result = ParameterResult.FromError(parameter, parameterValue.ValidationMessage, target);
            }
            else if (!online)
            {
                // An offline write replaces the value stored on the parameter and leaves the
                // actual-value cache untouched.
                parameter.OfflineValue = parameterValue;
                result = new ParameterResult(parameter, parameterValue, ParameterValueDataSource.OfflineValue);
                this.ParameterOfflineValueChanged?.Invoke(this, new ParameterResultEventArgs(result));
            }
            else if (connection == null)
            {
                result = ParameterResult.FromError(parameter, Resources.NoConnection, ParameterValueDataSource.Device);
            }
            else
            {
                // The device receives DeviceValue, the raw form of the value. The cache is updated
                // only on success, but ParameterOnlineValueWritten is raised for failures too.
                result = new ParameterResult(parameter, this.Communication.Write(connection.Channel, parameter.GetItemDefinition(connection), parameterValue.DeviceValue), parameterValue);
                if (!result.HasError)
                {
                    this.SetActualValue(parameter, parameterValue);
                }

                this.ParameterOnlineValueWritten?.Invoke(this, new ParameterResultEventArgs(result));
            }

            if (!result.HasError)
            {
                // Subscribers are notified of every successful write, whether offline or online.
                this.NotifySubscribers(result);
                // Dependencies run when there is no IDependencyManager service or when it is
                // active. Each derived value is written through this same method with the same
                // target, so its own dependencies run in turn.
                if (parameter.Dependency != null && (SystemManager.GetService<IDependencyManager>()?.IsActive ?? true))
                {
                    foreach (var dependentValue in parameter.Dependency.Execute(parameter, parameterValue))
                    {
                        this.Write(dependentValue, target);
                    }
                }
            }

            tracing.LeaveMethod(result);
            return result;
        }

        public ReadOnlyCollection<IParameterResult> Write(IEnumerable<IParameterValue> parameterValues)
        {
            return new ReadOnlyCollection<IParameterResult>(parameterValues.Select(parameterValue => this.Write(parameterValue)).ToList());
        }

        public ReadOnlyCollection<IParameterResult> Write(IEnumerable<IParameterValue> parameterValues, ParameterValueDataSource? dataSource)
        {
            return new ReadOnlyCollection<IParameterResult>(parameterValues.Select(parameterValue => this.Write(parameterValue, dataSource)).ToList());
        }

        public void StartRead(IParameterResultNotification notification, IParameter parameter)
        {
            new ReadWorker(notification, parameter, null).Start();
        }

        public void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue)
        {
            new WriteWorker(notification, parameterValue, null).Start();
        }

        private IConnection GetConnection(IParameter parameter)
        {
            // A parameter without a device, or a missing connection manager, gives no connection,
            // which Read and Write without a data source treat as offline.
            return parameter.Device == null ? null : this.ConnectionManager?.GetConnection(parameter.Device);
        }

        private bool TryGetActualValue(IParameter parameter, out IParameterValue value)
        {
            // The cache has its own lock because Read, Write and OnDataChange all update it.
            lock (this.actualValues)
            {
                return this.actualValues.TryGetValue(parameter, out value);
            }
        }

        private void SetActualValue(IParameter parameter, IParameterValue value)
        {
            lock (this.actualValues)
            {
                this.actualValues[parameter] = value;
            }
        }

        #endregion

        #region Subscriptions

        public void Subscribe(IParameterSubscriber subscriber, IParameter parameter)
        {
            this.Subscribe(subscriber, new[] { parameter });
        }

        /// <summary>
        /// Adds parameters to a subscriber's subscription and notifies it of their current values.
        /// </summary>
        public void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters)
        {
            if (subscriber == null)
            {
                throw new ArgumentNullException(nameof(subscriber));
            }

            ParameterSubscription subscription;
            List<IParameter> added;
            lock (this.subscriptions)
            {
                subscription = this.FindSubscription(subscriber);
                if (subscription == null)
                {
                    subscription = new ParameterSubscription(subscriber);
                    this.subscriptions.Add(subscription);
                }

                // Drops nulls, parameters the subscription already has and repeats within the
                // argument, so only new parameters are added, read and connected.
                added = parameters.Where(parameter => parameter != null && !subscription.Contains(parameter)).Distinct().ToList();
                subscription.Add(added);
            }

            // Runs outside the lock. The first values come from Read without a data source, so a
            // connected device is read now and a disconnected one gives its offline values.
            subscription.Notify(added.Select(parameter => this.Read(parameter)).ToList());
            // Connects once per device, and ConnectParameters does nothing while that device is
            // not online.
            foreach (var device in added.Select(parameter => parameter.Device).Distinct())
            {
                this.ConnectParameters(subscription, device);
            }
        }

        public void Unsubscribe(IParameterSubscriber subscriber)
        {
            List<ParameterSubscription> removed;
            lock (this.subscriptions)
            {
                // The subscriptions are taken out under the lock, but their items are removed from
                // the channels only after the lock is released.
                removed = this.subscriptions.FindAll(subscription => subscription.Subscriber == subscriber);
                this.subscriptions.RemoveAll(subscription => subscription.Subscriber == subscriber);
            }

            foreach (var subscription in removed)
            {
                this.RemoveItems(subscription.GetItems());
            }
        }

        public void Unsubscribe(IParameterSubscriber subscriber, IParameter parameter)
        {
            this.Unsubscribe(subscriber, new[] { parameter });
        }

        public void Unsubscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters)
        {
            lock (this.subscriptions)
            {
                var subscription = this.FindSubscription(subscriber);
                if (subscription == null)
                {
                    return;
                }

                // As Subscribe, a parameter the device does not have (null) is none of the subscription's.
                var removed = parameters.Where(parameter => parameter != null).ToList();
                // Holding the item lock across both steps keeps the item map and the subscription
                // changing together for the other item handlers.
                lock (this.itemParameters)
                {
                    this.RemoveItems(subscription.GetItems(removed));
                    subscription.Remove(removed);
                }
                // A subscription with no parameters left is dropped, so a later Subscribe creates
                // a new one.
                if (subscription.IsEmpty)
                {
                    this.subscriptions.Remove(subscription);
                }
            }
        }

        private ParameterSubscription FindSubscription(IParameterSubscriber subscriber)
        {
            // Callers must hold the subscriptions lock.
            return this.subscriptions.Find(subscription => subscription.Subscriber == subscriber);
        }

        private List<ParameterSubscription> CurrentSubscriptions()
        {
            // Taking a copy under the lock lets notifications run without holding it, so a
            // subscriber can subscribe or unsubscribe while handling a notification.
            lock (this.subscriptions)
            {
                return new List<ParameterSubscription>(this.subscriptions);
            }
        }

        private void NotifySubscribers(IParameterResult result)
        {
            foreach (var subscription in this.CurrentSubscriptions())
            {
                subscription.Notify(result);
            }
        }

        /// <summary>
        /// Adds the items of a subscription's parameters of a device that have none yet, while the device is online.
        /// </summary>
        private void ConnectParameters(ParameterSubscription subscription, IDevice device)
        {
            var connectionManager = this.ConnectionManager;
            // Only a device whose state is Online gets items; in any other state its parameters
            // stay unconnected until OnConnectionStateChanged reports Online.
            var connection = device == null || connectionManager == null || connectionManager.GetConnectionState(device) != ConnectionState.Online
                ? null : connectionManager.GetConnection(device);
            if (connection == null)
            {
                return;
            }

            lock (this.itemParameters)
            {
                // Maps each definition back to its parameter so that the results of AddItems,
                // which carry their definition as context, can be matched. A parameter without a
                // definition for this connection is left out.
                var definitions = new Dictionary<IItemDefinition, IParameter>();
                foreach (var parameter in subscription.GetNotConnectedParameters(device))
                {
                    var definition = ((ParameterBase)parameter).GetItemDefinition(connection);
                    if (definition != null)
                    {
                        definitions[definition] = parameter;
                    }
                }

                if (definitions.Count == 0)
                {
                    return;
                }

                var items = new List<IResult<IParameter, IItem>>();
                foreach (var result in this.Communication.AddItems(connection.Channel, definitions.Keys))
                {
                    IParameter parameter;
                    // Results that failed, came back without an item or carry an unknown
                    // definition are not recorded in the map or the subscription.
                    if (!result.HasError && result.ResultObject != null && definitions.TryGetValue(result.ContextObject, out parameter))
                    {
                        this.itemParameters[result.ResultObject] = parameter;
                        items.Add(new Result<IParameter, IItem>(parameter, result.ResultObject));
                    }
                }

                subscription.UpdateItems(items);
            }
        }

        /// <summary>
        /// Removes items from their channels.
        /// </summary>
        private void RemoveItems(IEnumerable<IItem> items)
        {
            lock (this.itemParameters)
            {
                // Only items still in the map are removed, so each is removed at most once. They
                // are grouped so that each channel gets one RemoveItems call, and ToList runs the
                // map removals before any call goes out.
                foreach (var channelItems in items.Where(item => this.itemParameters.Remove(item)).GroupBy(item => item.Connection.Channel).ToList())
                {
                    this.Communication.RemoveItems(channelItems.Key, channelItems.ToList());
                }
            }
        }

        /// <summary>
        /// A device's connection opened: the subscribed parameters not yet connected get their items. It failed: the
        /// subscribers are told. It closed: the items are removed and the subscribers given the offline values.
        /// </summary>
        private void OnConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The state is read once for the device and then applied to every subscription.
            var state = this.ConnectionManager.GetConnectionState(e.Device);
            foreach (var subscription in this.CurrentSubscriptions())
            {
                if (state == ConnectionState.Online)
                {
                    this.ConnectParameters(subscription, e.Device);
                }
                else if (state == ConnectionState.Error)
                {
                    subscription.NotifyConnectionError(e.Device);
                }
                else
                {
                    List<IParameter> connected;
                    lock (this.itemParameters)
                    {
                        // The device's parameters minus the unconnected ones are those that hold
                        // items; their items leave the channels and the map together.
                        connected = subscription.GetParameters(e.Device).Except(subscription.GetNotConnectedParameters(e.Device)).ToList();
                        this.RemoveItems(subscription.GetItems(connected));
                    }

                    // Skipped when none of the device's parameters had items, so such a
                    // subscription is not changed.
                    if (connected.Count > 0)
                    {
                        subscription.RemoveItems(connected);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the changed values of the subscriptions' items, as their parameters' online values, to the
        /// subscriptions that hold them.
        /// </summary>
        private void OnDataChange(object sender, OnDataChangeEventArgs e)
        {
            // Only items in the map are considered, so changes to other items on the channel are
            // ignored; a later result for the same item in one event replaces an earlier one.
            var results = new Dictionary<IItem, IParameterResult>();
            lock (this.itemParameters)
            {
                foreach (var itemResult in e.ItemResults)
                {
                    IParameter parameter;
                    if (itemResult.ContextObject != null && this.itemParameters.TryGetValue(itemResult.ContextObject, out parameter))
                    {
                        results[itemResult.ContextObject] = new ParameterResult(parameter, itemResult);
                    }
                }
            }

            if (results.Count == 0)
            {
                return;
            }

            // Successful changes refresh the actual-value cache before any subscriber is notified.
            foreach (var result in results.Values.Where(result => !result.HasError))
            {
                this.SetActualValue(result.Parameter, result.ParameterValue);
            }

            foreach (var subscription in this.CurrentSubscriptions())
            {
                // Each subscription receives only the results for its own items, in the order of
                // its items.
                var changed = subscription.GetItems().Where(results.ContainsKey).Select(item => results[item]).ToList();
                if (changed.Count > 0)
                {
                    subscription.Notify(changed);
                }
            }
        }

        /// <summary>
        /// Hands results to a subscriber, on its own thread where it has one (a control), else on the UI thread.
        /// </summary>
        internal static void ThreadSafeNotify(IParameterSubscriber subscriber, IEnumerable<IParameterResult> results)
        {
            // The results are copied first because the notification may run later, on another
            // thread.
            var resultList = new List<IParameterResult>(results);
            if (subscriber == null || resultList.Count == 0)
            {
                return;
            }

            Action notify = () =>
            {
                foreach (var result in resultList)
                {
                    // Each result is delivered separately, so a subscriber that throws is logged
                    // and still receives the remaining results.
                    try
                    {
                        subscriber.Notify(result);
                    }
                    catch (Exception ex)
                    {
                        tracing.Exception("Notifying a parameter subscriber failed.", ex);
                    }
                }
            };

            // As the program's other notifications, a subscriber's notification runs on the UI thread (the main
            // synchronization object) where the subscriber is not a synchronization object itself.
            var synchronizeInvoke = subscriber as ISynchronizeInvoke ?? SystemManager.Main;
            // BeginInvoke does not wait, so the caller continues before the subscriber is
            // notified; without a synchronization object, or when already on its thread, the
            // notification runs at once.
            if (synchronizeInvoke != null && synchronizeInvoke.InvokeRequired)
            {
                synchronizeInvoke.BeginInvoke(notify, null);
            }
            else
            {
                notify();
            }
        }

        #endregion
    }
}

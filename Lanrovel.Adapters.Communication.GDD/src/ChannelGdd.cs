using System;
using System.Collections.Generic;
using System.Threading;

using Lanrovel.Adapters.Communication.GDD.Contracts;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;

namespace Lanrovel.Adapters.Communication.GDD {
    internal class ChannelGdd : IChannel, IDisposable {
        public ChannelGdd(CommunicationAdapterGdd communicationAdapter, IDriver driver) {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("ChannelGdd()");
#endif
            this.CommunicationAdapterGdd = communicationAdapter;
            this.Driver = driver;
            this.Id    = driver.Name;
            this.Name  = driver.Name;
            this.IsOpen = false;
            this.IsOperational = true;
        }

        ~ChannelGdd() {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("~ChannelGdd()");
#endif
            this.Close();
        }

        protected virtual void Dispose(bool disposing) {
#if DEBUG
            System.Diagnostics.Debug.WriteLine("Dispose.ChannelGdd");
#endif

            if(disposing && this.mutex != null) {
                this.Close();
                this.mutex.Close();
            }
        }
        public void Dispose() {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        #region ICommunicationAdapterId Members

        public CommunicationAdapterGdd CommunicationAdapterGdd { get; private set; }
        #endregion

        #region IChannel Members

        private IDriver Driver { get; set; }
        public ICommunicationAdapter CommunicationAdapter { get { return this.CommunicationAdapterGdd; } }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public string GetDisplayName() {
            if(!String.IsNullOrEmpty(Name) && Name.StartsWith("Lanrovel")) {
                return Name.Substring(5).Trim();
            }
            return Name;
        }
        public bool IsOpen { get; private set; }
        private Thread updateThread;
        public string ScanPath { get; set; }
        public bool IsOperational { get; private set; }

        public void Open() {
            if(!this.IsOpen) {
                mutex.WaitOne();
                try {
                    this.Driver.Initialize();
                    this.updateThread = new Thread(UpdateActiveItems);
                    this.updateThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    this.updateThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    this.updateThread.IsBackground = true;
                    this.updateThread.Priority = ThreadPriority.BelowNormal;
                    this.IsOpen = true;
                    this.updateThread.Start();
                } finally {
                    mutex.ReleaseMutex();
                }
            }
        }

        public void Close() {
            if(this.IsOpen) {
                mutex.WaitOne();
                try {
                    lock(this.connections) {
                        foreach(ConnectionGdd connection in this.connections) {
                            if(connection.IsOpen) {
                                Close(connection);
                            }
                        }
                        this.connections.Clear();
                    }
                    if(this.updateThread != null && this.updateThread.IsAlive) {
                        this.updateThread.Abort();
                    }
                    this.Driver.ShutDown();
                    this.IsOpen = false;
                } finally {
                    mutex.ReleaseMutex();
                }
            }
        }

        public IEnumerable<IConnection> SearchAvailableConnections() {
            var availableConnections = new Dictionary<string, IConnection>();
            IEnumerable<string> newConnections;
            lock(this.connections) {
                foreach(var connection in this.connections) {
                    availableConnections[connection.Id] = connection;
                }
            }
            mutex.WaitOne();
            try {
                newConnections = this.Driver.Scan();
            } finally {
                mutex.ReleaseMutex();
            }
            lock(this.connections) {
                foreach(string id in newConnections) {
                    if(!availableConnections.ContainsKey(id)) {
                        var connection = new ConnectionGdd(this, id);
                        availableConnections[connection.Id] = connection;
                        this.connections.Add(connection);
                    }
                }
            }
            return availableConnections.Values;
        }

        public ConnectResult Open(ConnectionGdd connection) {
            mutex.WaitOne();
            try {
                return this.Driver.Connect(connection.Id);
            } finally {
                mutex.ReleaseMutex();
            }
        }
        public void Close(ConnectionGdd connection) {
            mutex.WaitOne();
            try {
                this.Driver.Disconnect(connection.Id);
            } finally {
                mutex.ReleaseMutex();
            }
        }

        public IDictionary<string, object> GetConnectionProperties(IConnection connection) {
            mutex.WaitOne();
            try {
                return this.Driver.ConnectionProperties(connection.Id);
            } finally {
                mutex.ReleaseMutex();
            }
        }

        public IConnection GetConnection(string connectionId) {
            lock(this.connections) {
                foreach(var connection in this.connections) {
                    if(String.Compare(connection.Id, connectionId, StringComparison.OrdinalIgnoreCase) == 0) {
                        return connection;
                    }
                }
                var newConnection = new ConnectionGdd(this, connectionId);
                this.connections.Add(newConnection);
                return newConnection;
            }
        }

        public ItemGdd AddItem(ItemDefinitionGdd itemDefinition) {
            var result = new ItemGdd(itemDefinition);
            lock(this.items) {
                this.items.Add(result);
            }
            return result;
        }
        public void RemoveItem(ItemGdd item) {
            lock(this.items) {
                this.items.Remove(item);
            }
        }

        public ReadParameterResult Read(ParameterId parameterId) {
            mutex.WaitOne();
            try {
                return this.Driver.ReadParameter(parameterId);
            } finally {
                mutex.ReleaseMutex();
            }
        }
        public IEnumerable<ReadParameterResult> Read(IEnumerable<ParameterId> parameterIds) {
            mutex.WaitOne();
            try {
                return this.Driver.ReadParameters(parameterIds);
            } finally {
                mutex.ReleaseMutex();
            }
        }

        public WriteParameterResult Write(ParameterId parameterId, object data) {
            mutex.WaitOne();
            try {
                return this.Driver.WriteParameter(parameterId, data);
            } finally {
                mutex.ReleaseMutex();
            }
        }

        public IEnumerable<WriteParameterResult> Write(IDictionary<ParameterId, object> parameterValues) {
            mutex.WaitOne();
            try {
                return this.Driver.WriteParameters(parameterValues);
            } finally {
                mutex.ReleaseMutex();
            }
        }

        private void UpdateActiveItems() {
            while(this.IsOpen) {
                Thread.Sleep(500);
                if(!this.updateSuspended) {
                    var activeItems = new List<ItemGdd>();
                    var parameterIds = new HashSet<ParameterId>();
                    List<IResult<IItem, object>> results;
                    lock(this.items) {
                        foreach(var item in this.items) {
                            if(item.IsActive) {
                                activeItems.Add(item);
                                parameterIds.Add(item.ParameterId);
                            }
                        }
                    }
                    if(activeItems.Count > 0) {
                        var data = Read(parameterIds);
                        results = new List<IResult<IItem, object>>();
                        foreach(var result in data) {
                            foreach(var item in activeItems) {
                                if(item.ParameterId == result.Parameter) {
                                    if(item.UpdateState(result)) {
                                        results.Add(new Result<IItem, object>(item, result.Value, result.ErrorObject));
                                    }
                                }
                            }
                        }
                        if(results.Count > 0) {
                            this.CommunicationAdapterGdd.FireDataChangeEvent(this, new ReadOnlyCollection<IResult<IItem, object>>(results));
                        }
                    }
                }
            }
        }

        #endregion

        private readonly Mutex mutex = new Mutex();
        private readonly List<ConnectionGdd> connections = new List<ConnectionGdd>();
        private readonly List<ItemGdd> items = new List<ItemGdd>();
        #region updateSuspended-Code
        public void SuspendUpdate() {
            this.updateSuspended = true;
        }
        public void ResumeUpdate() {
            this.updateSuspended = false;
        }

        private bool updateSuspended = false;

        #endregion
    }
}

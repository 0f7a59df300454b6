/*
 * Simulates a communication channel. It keeps a pool of items and reads or writes them against
 * simulated devices that the owning adapter looks up by connection id, with optional artificial
 * delays taken from that adapter. Open starts a background thread that wakes every DataChangeDelay
 * milliseconds, reads every pooled item, and passes the results whose item data changed to the
 * adapter in one batch. Close and ShutDown close the connections, empty the pool and clear IsOpen,
 * which ends the polling loop. SuspendDataChange and ResumeDataChange switch that reporting off
 * and on without stopping the thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;


namespace Lanrovel.Adapters.Communication.Simulation
{
  internal class Channel : IChannel
  {
    #region private members

    private readonly ITracing tracing;
    /// <summary>
    /// The polling thread reads this flag on every cycle; while it is true, a cycle reads no items.
    /// </summary>
    private bool dataChangedSuspended;
    private readonly List<Connection> connections = new List<Connection>();
    /// <summary>
    /// Keyed by item Id. Every access locks the dictionary itself, because the polling thread takes
    /// snapshots while callers add and remove items.
    /// </summary>
    private readonly Dictionary<string, Item> itemPool = new Dictionary<string, Item>();
    #endregion private members


    #region construction and initialization

    #region construction

    public Channel(ICommunicationAdapter communicationAdapter, string id)
    {
      tracing = SystemManager.GetTracing(this);
      this.CommunicationAdapter = communicationAdapter;

      Id = id;
      Name = "Simulation";
      IsOpen = false;
    }
    #endregion construction
    #endregion construction and initialization


    #region public interface

    #region public properties

    public ICommunicationAdapter CommunicationAdapter { get; private set; }

    public string Id { get; private set; }

    public string Name { get; private set; }
    
    public string GetDisplayName()
    {
      // A name starting with "Lanrovel" loses its first five characters before trimming.
      return
        string.IsNullOrEmpty(this.Name)? this.Name :
        this.Name.StartsWith("Lanrovel")? this.Name.Substring(5).Trim() :
        this.Name
        ;
    }

    public bool IsOpen { get; private set; }

    /// <summary>
    /// The getter always returns an empty string, and the setter discards whatever value it is
    /// given.
    /// </summary>
    public string ScanPath { 
      // read only
      get { return string.Empty; } 
      set { }
    }

    public bool IsOperational { 
      // read only
      get { return true; } 
    }
    #endregion public properties


    #region IDisposable usage

    /// <summary>
    /// Disposing an open channel closes its connections and empties the pool; disposing a closed
    /// one does nothing.
    /// </summary>
    public void Dispose()
    {
      Close();
    }
    #endregion IDisposable usage
    #endregion public interface


    #region internal interface

    #region properties

    public CommunicationAdapterSimulation SimulationAdapter
    {
      // The cast throws InvalidCastException when the constructor was given a different adapter
      // type. Every delay and device lookup below depends on it.
      get { return (CommunicationAdapterSimulation)CommunicationAdapter; }
    }

    public IEnumerable<Connection> Connections
    {
      get { return connections; }
    }
    #endregion properties


    public void InsertConnection(Connection connection)
    {
      connections.Add(connection);
    }

    internal void Open()
    {
      tracing.EnterMethod();
      // This guard stops a second Open from starting a second polling thread.
      if (IsOpen) return;
      IsOpen = true;

      var thread = new System.Threading.Thread(CheckDataChange);
      // A background thread does not keep the process alive on exit.
      thread.IsBackground = true;
      thread.Name = "CheckDataChange";
      thread.Start();

      tracing.LeaveMethod();
    }

    internal void Close()
    {
      tracing.EnterMethod();
      if (!IsOpen) return;

      // Close all connections.
      foreach (var connection in Connections)
        connection.Close();

      // Clear item pool.
      lock (itemPool)
        itemPool.Clear();

      // Clearing IsOpen ends the polling loop the next time its while condition is tested, so it
      // stops at most one delay period plus one pass later.
      IsOpen = false;
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Adds an item for asynchronous read and write.
    /// </summary>
    internal IResult<IItemDefinition, IItem> AddItem(ItemDefinition itemDefinition)
    {
      tracing.EnterMethod(itemDefinition);

      if (SimulationAdapter.ItemManagementDelay > 0)
      {
        // simulate communication delay for item management
        System.Threading.Thread.Sleep(SimulationAdapter.ItemManagementDelay);
      }

      var item = new Item(itemDefinition);
      
      // Insert item into pool.
      lock (itemPool)
        itemPool.Add(item.Id, item);
      var result = new Result<IItemDefinition, IItem>(itemDefinition, item);
      tracing.LeaveMethod(result);
      return result;
    }

    internal IResult<IItem, object> ReadItem(Item item)
    {
      tracing.EnterMethod(item);

      if (SimulationAdapter.ItemAccessDelay > 0)
      {
        // simulate communication delay for item read
        System.Threading.Thread.Sleep(SimulationAdapter.ItemAccessDelay);
      }
      
      try
      {
        // A missing device or a null parameter value is turned into an exception caught below. The
        // caller then gets a result with a null value and the message instead of a thrown error.
        var device = SimulationAdapter.GetDevice(item.Connection.Id);
        if (device == null) throw new InvalidOperationException("Device not found.");

        var value = device.ReadParameter(item.ParameterId);
        if (value == null) throw new InvalidOperationException("Parameter not found.");

        return new Result<IItem, object>(item, value);
      }
      catch (Exception ex)
      {
        tracing.Exception("Read item failed.", ex);
        return new Result<IItem, object>(item, null, ex.Message);
      }
    }

    internal IResult<IItem, bool> WriteItem(Item item, object value)
    {
      tracing.EnterMethod(item, value);

      if (SimulationAdapter.ItemAccessDelay > 0)
      {
        // simulate communication delay for item write
        System.Threading.Thread.Sleep(SimulationAdapter.ItemAccessDelay);
      }

      try
      {
        var device = SimulationAdapter.GetDevice(item.Connection.Id);
        // A missing device here returns a false result without tracing an exception. Exceptions
        // from WriteParameter become a false result carrying their message.
        if (device == null) return new Result<IItem, bool>(item, false, "Device not found.");

        device.WriteParameter(item.ParameterId, value);

        var result = new Result<IItem, bool>(item, true);
        tracing.LeaveMethod(result);
        
        return result;
      }
      catch (Exception ex)
      {
        tracing.Exception("Write item failed.", ex);
        var result = new Result<IItem, bool>(item, false, ex.Message);
        
        tracing.LeaveMethod(result);
        return result;
      }
    }

    /// <summary>
    /// Removes an item.
    /// </summary>
    internal void RemoveItem(Item item)
    {
      tracing.EnterMethod(item);

      if (SimulationAdapter.ItemManagementDelay > 0)
      {
        // simulate communication delay for item management
        System.Threading.Thread.Sleep(SimulationAdapter.ItemManagementDelay);
      }

      // Remove item from pool.
      lock (itemPool)
        itemPool.Remove(item.Id);
      
      tracing.LeaveMethod();
    }

    internal void SuspendDataChange()
    {
      tracing.EnterMethod();
      // Only the reporting stops; items stay pooled and the polling thread keeps waking.
      this.dataChangedSuspended = true;
      tracing.LeaveMethod();
    }

    public void ResumeDataChange()
    {
      tracing.EnterMethod();
      this.dataChangedSuspended = false;
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Closes all open connections. Communication related actions 
    /// are not available afterwards.
    /// </summary>
    internal void ShutDown()
    {
      // Unlike Close, this runs even when the channel is already closed.
      tracing.EnterMethod();
      // Close all connections.
      foreach (var connection in Connections)
        connection.Close();

      // Clear item pool.
      lock (itemPool)
        itemPool.Clear();

      IsOpen = false;
      tracing.LeaveMethod();
    }
    #endregion internal interface


    #region private implementation

    #region internal events

    /// <summary>
    /// This thread function is run when this communication is opened. It periodically checks 
    /// if a parameter value has changed and emits the DataChanged event.
    /// </summary>
    private void CheckDataChange()
    {
      // The first check comes one DataChangeDelay after start. The delay is read again on each
      // cycle, so changing it on the adapter takes effect from the next cycle.
      var nextCheck = DateTime.Now + TimeSpan.FromMilliseconds(SimulationAdapter.DataChangeDelay);
      while (IsOpen)
      {
        var difference = nextCheck - DateTime.Now;
        if (difference> TimeSpan.Zero) System.Threading.Thread.Sleep(difference);
        // The next deadline is set before the items are read, so reading time counts toward the
        // interval. For example, with a delay of 500 ms and reads taking 200 ms, the next sleep is
        // 300 ms; if reads take longer than 500 ms, no sleep happens at all.
        nextCheck = DateTime.Now + TimeSpan.FromMilliseconds(SimulationAdapter.DataChangeDelay);

        // A suspended cycle has already slept and scheduled its next deadline, so the cadence
        // continues unchanged.
        if (dataChangedSuspended) continue;
        
        // Check item pool for changed data.
        var currentItems = new List<Item>();
        // The snapshot is taken under the lock. The reads, each of which may sleep for
        // ItemAccessDelay, then run without holding it, so AddItem and RemoveItem are not blocked.
        lock (itemPool)
          currentItems.AddRange(itemPool.Values);

        var dataChanges = new List<IResult<IItem, object>>(currentItems.Count);
        foreach (var item in currentItems)
        {
          var result = ReadItem(item);
          // Only results for which UpdateItemData reports a change are collected. Failed reads
          // pass through the same test with their error result.
          if(item.UpdateItemData(result)) dataChanges.Add(result);
        }

        if (dataChanges.Count > 0)
        {
          // Each cycle sends at most one notification, which carries all changes found in that
          // cycle.
          SimulationAdapter.NotifyDataChange(this, dataChanges);
        }        
      }
    }

    #endregion internal events

    #endregion private implementation
  }
}

/*
 * Runs one command on a device over its live connection and waits for the device to report the
 * outcome. Execute registers a command item (code 18, index 0), a result item (code 19, index 0)
 * and one string item per argument (code 18, index 1 + i) on the connection's channel. It writes
 * the arguments and then the command word, and polls the result item every 100 ms for up to 15
 * seconds. While it waits, it reports through Progress and the ProgressChanged event and watches
 * the Abort flag. The outcome is left in ErrorObject. The two services are injected on first use
 * if nobody has set them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.AddIn.DeviceIPC
{
  public class C18CommandIPC
  {
    /// <summary>
    /// These are the states read back from the result item. Any other value keeps the poll running
    /// and leaves Progress unchanged.
    /// </summary>
    private const ushort CommandStateBusy = 0x8502;
    private const ushort CommandStateOk = 0;
    private const ushort CommandStateError = 0x4005;

    /// <summary>
    /// Callers pass these command words to Execute, which writes them to the command item.
    /// </summary>
    public const ushort ExportLogFileCommand = 0x012D;
    public const ushort ClearLogEntriesCommand = 0x012E;
    public const ushort DeleteLogFileCommand = 0x012F;

    private ICommunication communication;
    private IConnectionManager connectionManager;

    /// <summary>
    /// If the field is still null, the getter asks the system manager to inject services, so the
    /// property works without prior container setup.
    /// </summary>
    [Unity.Dependency]
    public ICommunication Communication
    {
      get
      {
        if (communication == null)
          Engineering.SystemManager.InjectServices(this);
        return communication;
      }
      set { communication = value; }
    }

    [Unity.Dependency]
    public IConnectionManager ConnectionManager
    {
      get
      {
        if (connectionManager == null)
          Engineering.SystemManager.InjectServices(this);
        return connectionManager;
      }
      set { connectionManager = value; }
    }

    public event EventHandler ProgressChanged;

    /// <summary>
    /// Execute resets this to false when it starts and checks it once per poll cycle. Set it only
    /// while a call is running.
    /// </summary>
    public bool Abort { get; set; }

    private int progress;

    public int Progress
    {
      get { return progress; }
      // The event is raised on every assignment, even when the value does not change. While the
      // device reports busy, handlers fire about every 100 ms with 50.
      private set
      {
        progress = value;
        if (null != ProgressChanged)
          ProgressChanged(this, new EventArgs());
      }
    }

    /// <summary>
    /// This is null after success. Otherwise it holds a resource string, "Abort", "Failed",
    /// "Timeout" or the error object of a failed read.
    /// </summary>
    public Object ErrorObject { get; set; }

    /// <summary>
    /// Returns true only if the result item reads the OK state before the deadline. Example: with
    /// args "a" and "b", five items are added: command, result, and strings at index 1 and 2.
    /// </summary>
    public bool Execute(IDevice device, ushort command, params string[] args)
    {
      var connection = ConnectionManager.GetConnection(device);
      if (connection == null)
      {
        ErrorObject = StringResources.NoConnection;
        return false;
      }

      // The order of this list fixes the indexes used below: items[0] is the command, items[1] is
      // the result and items[2 + i] is argument i.
      List<IItemDefinition> itemDefinitions=new List<IItemDefinition>
      {
        Communication.CreateItemDefinitionByCode(connection, 18, 0, ItemDataType.UnsignedShort).ResultObject,
        Communication.CreateItemDefinitionByCode(connection, 19, 0, ItemDataType.UnsignedShort).ResultObject
      };
      for (int i = 0; i < args.Length; i++)
        itemDefinitions.Add(Communication.CreateItemDefinitionByCode(connection, 18, 1+i, ItemDataType.String).ResultObject);

      var items = Communication.AddItems(connection.Channel, itemDefinitions);
      var itemCommand = items[0].ResultObject;
      var itemCommandResult = items[1].ResultObject;

      // The arguments are written before the command word.
      for (int i = 0; i < args.Length; i++)
        Communication.Write(connection.Channel, items[2+i].ResultObject, args[i]);

      Communication.Write(connection.Channel, itemCommand, command);

      // Every exit from the poll removes the added items from the channel.
      Action removeCommandItems = () =>
      {
        var commandItems = new List<IItem>();
        foreach (var item in items)
          commandItems.Add(item.ResultObject);
        Communication.RemoveItems(connection.Channel, commandItems);
      };

      // The deadline uses wall-clock time. Each cycle sleeps first, so the first read comes after
      // 100 ms and there are about 150 reads at most.
      var endTime = DateTime.Now.AddSeconds(15);
      Abort = false;
      while (DateTime.Now < endTime)
      {
        Thread.Sleep(100);
        if (Abort)
        {
          ErrorObject = "Abort";
          removeCommandItems();
          return false;
        }

        var result = Communication.Read(connection.Channel, itemCommandResult);
        if (result.HasError)
        {
          ErrorObject = result.ErrorObject;
          removeCommandItems();
          return false;
        }

        var state = (ushort)result.ResultObject;
        if (state == CommandStateBusy)
          Progress = 50;
        else if (state == CommandStateError)
        {
          ErrorObject = "Failed";
          removeCommandItems();
          return false;
        }
        else if (state == CommandStateOk)
        {
          Progress = 100;
          ErrorObject = null;
          removeCommandItems();
          return true;
        }
      }
      // The timeout path also removes the items before it returns false.
      removeCommandItems();
      ErrorObject = "Timeout";
      return false;
    }
  }
}

/*
 * Runs a logbook command on a device through an item under parameter 0x2022 and waits for the
 * device to finish it. Both Execute methods write 1 to the item defined by 0x2022 and the command
 * code, then read that item back every 100 ms and treat the returned byte as a status. Status 0
 * ends with success, some other values keep polling, the rest fail, and the loop also ends at a
 * deadline. Failures return false and leave a reason in ErrorObject. Abort is cleared at the start
 * of each run and checked once per poll.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Unity;
using System;
using System.Threading;
using Lanrovel.Model.Communication;

namespace Lanrovel.AddIn.DeviceI900.Logbook
{
    /// <summary>
    /// Command to export service logbook to file or clear logbook
    /// </summary>
    public class I2022Command
    {
        public const int CommandParameterNumber = 0x2022; // 8226
        public const ushort ExportLogFileCommand = 0x24; // 36
        public const ushort ClearLogEntriesCommand = 0x0F; // 15
        public const ushort DeleteLogFileCommand = 0x25; // 37

        ICommunication communication;
        IConnectionManager connectionManager;
        int progress;

        /// <summary>
        /// When the container has not set the service, the getter asks SystemManager to inject this
        /// object's dependencies on first use and then returns the field; ConnectionManager below
        /// works the same way.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                if (communication == null)
                {
                    SystemManager.InjectServices(this);
                }
                return communication;
            }
            set { communication = value; }
        }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return connectionManager;
            }
            set { connectionManager = value; }
        }

        /// <summary>
        /// Only checked between polls, so a run that is inside Sleep or Read finishes that step
        /// first. A run blocks its caller, so setting the flag during a run has effect only from
        /// another thread or, in ExecuteWithProgress, from a ProgressChanged handler.
        /// </summary>
        public bool Abort
        {
            get; set;
        }

        public int Progress
        {
            get { return progress; }
            // Every assignment raises ProgressChanged, even when the value does not change, and
            // the event runs on the thread that executes the command.
            private set
            {
                progress = value;
                if (ProgressChanged != null) ProgressChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Null after success; otherwise a resource text, the error object from the communication
        /// layer, or one of the texts "Abort", "Failure", "Timeout" or "Error n".
        /// </summary>
        public object ErrorObject
        {
            get; set;
        }

        public event EventHandler ProgressChanged;

        public bool Execute(IDevice device, ushort command)
        {
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                ErrorObject = LogbookResources.NoConnection;
                return false;
            }

            // Writing 1 to this item starts the command on the device; the same item is then read
            // back as the status.
            IItemDefinition commandDef = Communication.CreateItemDefinitionByIndex(connection, CommandParameterNumber, command, ItemDataType.UINT).ResultObject;

            IResult<IItemDefinition, bool> writeResult = Communication.Write(connection.Channel, commandDef, 1);
            if (writeResult.HasError)
            {
                ErrorObject = writeResult.ErrorObject;
                return false;
            }

            // The deadline is 15 seconds after the write; with a 100 ms sleep before each read,
            // this allows at most about 150 polls, and fewer when reads are slow.
            DateTime timeout = DateTime.Now.AddSeconds(15);
            Abort = false;
            while (DateTime.Now < timeout)
            {
                Thread.Sleep(100);
                if (Abort)
                {
                    ErrorObject = "Abort";
                    return false;
                }
                IResult<IItemDefinition, object> readResult = Communication.Read(connection.Channel, commandDef);
                if (readResult.HasError)
                {
                    ErrorObject = readResult.ErrorObject;
                    return false;
                }
                // The read result is unboxed directly to byte, so it must hold a boxed byte; any
                // other boxed type throws InvalidCastException out of the method.
                byte status = (byte)readResult.ResultObject;
                if (status == 0)
                {
                    Progress = 100;
                    ErrorObject = null;
                    return true;
                }

                // Statuses 1 and 2 keep polling, and every status from 3 to 255 fails at once.
                if (status > 2)
                {
                    ErrorObject = "Failure";
                    return false;
                }
            }

            ErrorObject = "Timeout";
            return false;
        }

        /// <summary>
        /// Uses the same protocol as Execute, but waits up to 30 seconds and reports intermediate
        /// statuses as progress.
        /// </summary>
        public bool ExecuteWithProgress(IDevice device, ushort command)
        {
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection == null)
            {
                ErrorObject = LogbookResources.NoConnection;
                return false;
            }

            IItemDefinition commandDef = Communication.CreateItemDefinitionByIndex(connection, CommandParameterNumber, command, ItemDataType.UINT).ResultObject;

            IResult<IItemDefinition, bool> writeResult = Communication.Write(connection.Channel, commandDef, 1);
            if (writeResult.HasError)
            {
                ErrorObject = writeResult.ErrorObject;
                return false;
            }

            DateTime timeout = DateTime.Now.AddSeconds(30);
            Abort = false;
            while (DateTime.Now < timeout)
            {
                Thread.Sleep(100);
                if (Abort)
                {
                    ErrorObject = "Abort";
                    return false;
                }
                IResult<IItemDefinition, object> readResult = Communication.Read(connection.Channel, commandDef);
                if (readResult.HasError)
                {
                    ErrorObject = readResult.ErrorObject;
                    return false;
                }
                byte status = (byte)readResult.ResultObject;
                if (status == 0)
                {
                    Progress = 100;
                    ErrorObject = null;
                    return true;
                }

                // Status 2 sets Progress to 2, and 45 sets it to 45. Statuses 7 and 150 fail with
                // "Error 7" and "Error 150". Status 1, the only value that matches no branch,
                // keeps polling without changing Progress.
                if (status == 2)
                {
                    Progress = status;

                }
                else if (status >= 20 && status <= 100)
                {
                    Progress = status;
                }
                else if ((status > 2 && status < 20) || status > 100)
                {
                    ErrorObject = "Error " + status.ToString();
                    return false;
                }
            }

            ErrorObject = "Timeout";
            return false;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// perform command 8400
    /// </summary>
    [System.CLSCompliant(false)]
    public class C2Command8400
    {
        #region Constant parameters

        /// <summary>
        /// Command Off
        /// </summary>
        public const byte CmdOff = 0;

        /// <summary>
        /// Command Off - Done
        /// </summary>
        public const byte StsDone = 0;

        /// <summary>
        /// Command On
        /// </summary>
        public const byte CmdOn = 1;

        /// <summary>
        /// Command On -  Activated
        /// </summary>
        public const byte StsActive = 1;

        /// <summary>
        /// Busy
        /// </summary>
        public const byte Busy = 2;

        /// <summary>
        /// Error - Executed command has failed
        /// </summary>
        public const byte StsFailed = 4;

        /// <summary>
        /// Error - No access to executable commands
        /// </summary>
        public const byte StsNoAccess = 5;

        /// <summary>
        /// Error - No access to executable commands, detect CINH
        /// </summary>
        public const byte StsNoAccessCinh = 6;

        /// <summary>
        /// Busy 
        /// </summary>
        public const byte StsBusy20 = 20;

        /// <summary>
        /// Busy 
        /// </summary>
        public const byte StsBusy40 = 40;

        /// <summary>
        /// Busy 
        /// </summary>
        public const byte StsBusy60 = 60;

        /// <summary>
        /// Busy 
        /// </summary>
        public const byte StsBusy80 = 80;

        /// <summary>
        /// Commands 16 and 17 report success right after the write, without waiting for any status.
        /// </summary>
        private static readonly List<int> directCommands = new List<int>() { 16, 17 };

        #endregion Constant parameters

        #region  Private members

        private readonly IDevice device;
        private readonly IParameterCommunication parameterCommunication;
        private int progress;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C2Command8400"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterCommunication">The parameter communication.</param>
        public C2Command8400(IDevice device, IParameterCommunication parameterCommunication)
        {
            // store dependencies
            this.device = device;
            this.parameterCommunication = parameterCommunication;
        }

        #endregion Constructor

        /// <summary>
        /// Occurs when progress changed.
        /// </summary>
        public event EventHandler ProgressChanged;

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the current process should be aborted.
        /// </summary>
        public bool Abort { get; set; }

        /// <summary>
        /// Gets the progress of current operation
        /// </summary>
        /// <value>The progress.</value>
        public int Progress
        {
            get
            {
                return this.progress;
            }
            private set
            {
                this.progress = value;

                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        public object ErrorObject { get; set; }

        #endregion Properties

        /// <summary>
        /// Runs the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="value">Old value of the cache parameter.</param>
        /// <returns>Result.</returns>
        public bool Execute(int command, byte value)
        {
            this.ErrorObject = null;
            // Resetting Progress raises ProgressChanged synchronously on the calling thread before
            // anything is written.
            this.Progress = 0;

            //Write command code to device
            var commandParameter = new CodeId(2, command);
            // The command number selects the subindex of code 2. The same parameter is written
            // with the given value and then polled for status.
            var writeResult = this.parameterCommunication.WriteByte(this.device, commandParameter, value);
            if (writeResult.HasError)
            {
                this.ErrorObject = writeResult.ErrorObject;
                return false;
            }

            if (C2Command8400.directCommands.Contains(command))
            {
                return true;
            }

            // wait up to 60 seconds until the command parameter returns to 0
            DateTime timeoutDeadline = DateTime.Now.AddSeconds(60);
            // Abort is cleared after the write, so a flag set before Execute has no effect. The
            // deadline is fixed at 60 seconds and is never extended.
            this.Abort = false;

            while (DateTime.Now < timeoutDeadline)
            {
                Thread.Sleep(100);

                if (this.Abort)
                {
                    this.ErrorObject = "Abort";
                    return false;
                }

                IResult<ParameterId, byte> readResult = this.parameterCommunication.ReadByte(this.device, commandParameter);

                if (readResult.HasError)
                {
                    this.ErrorObject = readResult.ErrorObject;
                    return false;
                }

                byte readValue = readResult.ResultObject;
                // Values of 20 and above are passed on directly as the progress percentage, so a
                // reading of 60 gives Progress 60. Values 1 and 2 change nothing and polling
                // continues.
                if (readValue >= StsBusy20)
                {
                    this.Progress = Convert.ToInt32(readValue);
                }

                // Each error status ends the run with its own error string, so callers can tell a
                // failed command from missing access.
                if (readValue == StsFailed)
                {
                    this.ErrorObject = "Failed";
                    return false;
                }

                if (readValue == StsNoAccess)
                {
                    this.ErrorObject = "NoAccess";
                    return false;
                }

                if (readValue == StsNoAccessCinh)
                {
                    this.ErrorObject = "NoAccessCINH";
                    return false;
                }

                // Success is reported only when the parameter returns to 0.
                if (readValue == StsDone)
                {
                    this.Progress = 100;
                    this.ErrorObject = null;
                    return true;
                }
            }

            this.ErrorObject = "Timeout";
            return false;
        }
    }
}

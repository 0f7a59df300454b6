/*
 * Runs one device command by writing the command word to code 18, then polling code 19 every 100
 * ms for up to 60 seconds until it reports done or error, or the time runs out. Execute returns
 * true only on the done status, and on every false return ErrorObject holds either the
 * communication error or one of the strings "Abort", "Failed" or "Timeout". Progress moves from 0
 * to 50 while busy and to 100 on success, and each assignment raises ProgressChanged.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary
{
    public class C18CommandIPC
    {
        #region  Private members

        private readonly IDevice device;
        private readonly IParameterCommunication parameterCommunication;
        private int progress;

        /// <summary>
        /// Status values read from code 19; any other value keeps the loop polling without touching
        /// Progress.
        /// </summary>
        private const ushort CommandStateBusy = 0x81C2;     //34050
        private const ushort CommandStateOk = 0x0000;       //0
        private const ushort CommandStateError = 0x4005;    //16389

        #endregion Private members

        #region Constructor

        public C18CommandIPC(IDevice device, IParameterCommunication parameterCommunication)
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

                // Handlers run synchronously on the thread calling Execute, so a slow handler
                // delays the next poll.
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
        /// <returns>Result.</returns>
        public bool Execute(ushort command)
        {
            ErrorObject = null;
            // Reset before the write so listeners see 0 at the start of every run.
            Progress = 0;

            //Trigger the command request
            var cmd = new CodeId(18, 0);
            IResult<ParameterId, bool> cmdWriteResult = parameterCommunication.WriteUShort(device, cmd, command);
            if (cmdWriteResult.HasError)
            {
                ErrorObject = cmdWriteResult.ErrorObject;
                // When the write fails, no polling happens at all.
                return false;
            }

            DateTime timeoutDeadline = DateTime.Now.AddSeconds(60);
            // Abort is cleared after the write, so an Abort set before Execute is ignored; only a
            // set made while the loop waits stops it.
            Abort = false;

            //Wait for command done
            var cmdSts = new CodeId(19, 0);
            while (DateTime.Now < timeoutDeadline)
            {
                // The sleep comes before the first read, so even an instant command takes at least
                // 100 ms; 60 s allows about 600 polls.
                System.Threading.Thread.Sleep(100);

                if (Abort)
                {
                    ErrorObject = "Abort";
                    return false;
                }

                IResult<ParameterId, ushort> cmdStsResult = parameterCommunication.ReadUShort(device, cmdSts);
                if (cmdStsResult.HasError)
                {
                    ErrorObject = cmdStsResult.ErrorObject;
                    return false;
                }

                ushort cmdStsValue = cmdStsResult.ResultObject;
                if (cmdStsValue == CommandStateBusy)
                {
                    // The setter does not compare values, so ProgressChanged fires again on every
                    // busy poll while Progress stays 50.
                    Progress = 50;
                }

                if (cmdStsValue == CommandStateError)
                {
                    ErrorObject = "Failed";
                    return false;
                }

                if (cmdStsValue == CommandStateOk)
                {
                    Progress = 100;
                    ErrorObject = null;
                    return true;
                }
            }

            // The deadline is fixed at start and busy replies do not extend it.
            ErrorObject = "Timeout";
            return false;
        }
    }
}

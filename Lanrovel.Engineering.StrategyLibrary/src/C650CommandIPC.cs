using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Class to perform commands 650
    /// </summary>
    public class C650CommandIPC
    {
        /// <summary>
        /// Key definitions
        /// </summary>
        private const string CommandStateRunning = "RUNNING";
        /// <summary>
        /// Status keywords are matched case-insensitively anywhere in the state string read from
        /// code 651.
        /// </summary>
        private const string CommandStateDone = "DONE";
        private const string CommandStateError = "ERROR";
        private const string CommandProgress = "Progress";

        #region  Private members

        private readonly IDevice device;
        private readonly IParameterCommunication parameterCommunication;
        private int progress;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="C650CommandIPC"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterCommunication">The parameter communication.</param>
        public C650CommandIPC(IDevice device, IParameterCommunication parameterCommunication)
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
        /// <returns>Result.</returns>
        public bool Execute(ushort command)
        {
            ErrorObject = null;
            this.Progress = 0;

            // Write command to device
            var commandObj = new CodeId(650, 0);
            var commandResult = this.parameterCommunication.WriteUShort(this.device, commandObj, command);

            if (commandResult.HasError)
            {
                this.ErrorObject = commandResult.ErrorObject;
                return false;
            }

            // The deadline is 60 seconds, but it is moved forward each time progress changes. A
            // command that keeps reporting new progress can therefore run without limit.
            DateTime timeoutDeadline = DateTime.Now.AddSeconds(60);

            this.Abort = false;

            var cmdState = new CodeId(651, 0);

            // Query command state until command has finished
            while (DateTime.Now < timeoutDeadline)
            {
                // Polls once per second, so without any progress change this allows about 60
                // reads.
                System.Threading.Thread.Sleep(1000);

                if (this.Abort)
                {
                    this.ErrorObject = "Abort";
                    return false;
                }

                var readResult = this.parameterCommunication.ReadString(this.device, cmdState);

                if (readResult.HasError)
                {
                    this.ErrorObject = readResult.ErrorObject;
                    return false;
                }

                string cmdStateString = readResult.ResultObject;

                // In case of error finish here
                if (cmdStateString.IndexOf(C650CommandIPC.CommandStateError, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Errors are checked first, so a string containing both ERROR and RUNNING
                    // counts as a failure.
                    this.ErrorObject = "Failed";
                    return false;
                }

                // RUNNING is checked before DONE, so a string containing both keywords is treated
                // as still running.
                if (cmdStateString.IndexOf(C650CommandIPC.CommandStateRunning, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Check for new progress state
                    if (cmdStateString.Contains(C650CommandIPC.CommandProgress))
                    {
                        // Only the text after the first '=' and up to the next space is parsed.
                        // For example, "RUNNING Progress=45 %" gives 45. Note that the "Progress"
                        // test above is case-sensitive, unlike the keyword tests.
                        string[] progressStrings = cmdStateString.Split(new[] { '=' });

                        // The value should be on index 1
                        if (progressStrings.Length >= 2)
                        {
                            string[] progressValues = progressStrings[1].Split(new[] { ' ' });
                            int progressValue;

                            if (progressValues.Length >= 1 && int.TryParse(progressValues[0], out progressValue))
                            {
                                // Values outside 0..100 are ignored. Repeating the same value does
                                // not extend the deadline; only a change does.
                                if (progressValue >= 0 && progressValue <= 100 && this.Progress != progressValue)
                                {
                                    this.Progress = progressValue;
                                    timeoutDeadline = DateTime.Now.AddSeconds(60);
                                }
                            }
                        }
                    }
                }
                else if (cmdStateString.IndexOf(C650CommandIPC.CommandStateDone, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Command has finished successfully
                    this.Progress = 100;
                    this.ErrorObject = null;
                    return true;
                }
            }

            // End while, because timeout exceeded
            this.ErrorObject = "Timeout";
            return false;
        }
    }
}

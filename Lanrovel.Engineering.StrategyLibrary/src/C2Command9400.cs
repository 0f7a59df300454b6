using System;
using System.Collections.Generic;
using System.Threading;

using Lanrovel.Services.ErrorTexts;
using Lanrovel.Services.Device;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;
using DorsaVo;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The command class for the device defined C2 commands 
    /// e.g used for Apply, Save and Reset
    /// Writing regular parameters via CAN
    /// </summary>
    [CLSCompliant(false)]
    public class C2Command9400
    {
        // List of device commands that are not fully specified in the corresponding lx9 file
        private static readonly List<uint> directCommands = new List<uint>()
        {
            // DCODE
            0x29,
            0x2A,
            0x2B,
            0x2D,
            0x2E,
            0x2F,
            0x30,
            0x2DA,
            0x2DB,
            0x2DC,
            0x2DD,
            0x2AF8,
        };

        private readonly IParameterCommunication parameterCommunication;
        private readonly IDevice device;
        /// <summary>
        /// Chooses how completion is polled: code 8 when the device description lists it, otherwise
        /// code 3.
        /// </summary>
        private readonly bool hasC8;

        private int progress = 0;

        /// <summary>
        /// Constructor
        /// The constructor without description manager is deprecated and should not be used in 
        /// the future.
        /// </summary>
        /// <param name="device">The device object for which to execute the parameter C2 commands</param>
        /// <param name="parameterCommunication">The parameter communication object to use</param>
        public C2Command9400(IDevice device, IParameterCommunication parameterCommunication)
        {
            this.parameterCommunication = parameterCommunication;
            this.device = device;
            this.hasC8 = false;
        }

        /// <summary>
        /// Constructor
        /// The constructor with description manager should be used in 
        /// the future. 
        /// </summary>
        /// <param name="device">The device object for which to execute the parameter C2 commands</param>
        /// <param name="parameterCommunication">The parameter communication object to use</param>
        /// <param name="descriptionManager">The description manager to use</param>
        public C2Command9400(IDevice device, IParameterCommunication parameterCommunication, ILxdDescriptionManager descriptionManager)
        {
            this.parameterCommunication = parameterCommunication;
            this.device = device;
            this.hasC8 = false;

            if (descriptionManager != null)
            {
                LXDDevice lxdDevice = descriptionManager.GetLxd(device);
                if (lxdDevice != null)
                {
                    LXDCodeList codeList = lxdDevice.CodeList;
                    if (codeList != null)
                    {
                        // Not all devices have Code 8
                        this.hasC8 = (codeList.GetCode(8) != null);
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the progress of the command changed
        /// </summary>
        public event EventHandler ProgressChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the command shall be aborted (Can be set while another thread executes it).
        /// </summary>
        public bool Abort { get; set; }

        /// <summary>
        /// Gets the progress of the C2 command in %
        /// </summary>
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
        /// Gets detailed error information after execution of the device command failed
        /// </summary>
        public object ErrorObject { get; set; }

        /// <summary>
        /// Execute the parameter C2 command 
        /// </summary>
        /// <param name="command">The command to execute</param>
        /// <param name="errorTextManager">The error text service manager</param>
        /// <returns>A value indicating whether execution of the command succeeded or not</returns>
        public bool Execute(uint command, IErrorTextManager errorTextManager)
        {
            this.ErrorObject = null;
            this.Progress = 0;

            // Write command index (2/0)
            IResult<ParameterId, bool> writeResult = this.parameterCommunication.WriteUInt(this.device, new CodeId(2, 0), command);
            if (writeResult.HasError)
            {
                this.ErrorObject = writeResult.ErrorObject;
                return false;
            }

            // Apply command is allowed even if the device is enabled so we don't wait until it's ready
            if (directCommands.Contains(command))
            {
                return true;
            }

            // The command is polled every 500 ms for up to 1000 seconds before giving up with
            // "Timeout".
            DateTime timeoutTime = DateTime.Now.AddSeconds(1000);
            // Abort is reset here, so a request set before Execute starts is ignored.
            this.Abort = false;
            while (DateTime.Now < timeoutTime)
            {
                // Check for abort
                if (this.Abort)
                {
                    this.ErrorObject = "Abort";
                    return false;
                }

                Thread.Sleep(500);

                // Check for abort
                if (this.Abort)
                {
                    this.ErrorObject = "Abort";
                    return false;
                }

                if (this.hasC8)
                {
                    // Read progress and error (8/0)
                    IResult<ParameterId, uint> c8Result = this.parameterCommunication.ReadUInt(this.device, new CodeId(8, 0));
                    if (c8Result.HasError)
                    {
                        this.ErrorObject = c8Result.ErrorObject;
                        return false;
                    }

                    uint value = c8Result.ResultObject;
                    // With code 8, a set top bit means still running and the low word is progress
                    // in percent; a clear top bit means done and the low word is the error code, 0
                    // for success.
                    uint doneFlag = (value & 0x80000000);
                    uint errorFlag = (value & 0x0000FFFF);

                    if (doneFlag != 0)
                    {
                        // Command still running, the lower word holds the progress
                        this.Progress = Convert.ToInt32(errorFlag);
                    }
                    else
                    {
                        // Check error flag
                        if (errorFlag == 0)
                        {
                            // Apply, save or reset successfully finished.
                            // Exit loop
                            this.Progress = 100;
                            return true;
                        }

                        // Apply, save or reset finished with error
                        this.Progress = 100;
                        this.ErrorObject = errorFlag;
                        if (errorTextManager != null)
                        {
                            // The error object is replaced by the looked-up text only when an
                            // error text manager is given; otherwise the raw code remains.
                            this.ErrorObject = errorTextManager.GetErrorObject(errorTextManager.ErrorClassDevice, errorFlag);
                        }

                        // Exit loop
                        return false;
                    }
                }
                else
                {
                    // Read progress and error (3/0)
                    IResult<ParameterId, uint> result = this.parameterCommunication.ReadUInt(this.device, new CodeId(3, 0));
                    if (result.HasError)
                    {
                        this.ErrorObject = result.ErrorObject;
                        return false;
                    }

                    uint value = result.ResultObject;
                    // With code 3 there is no progress; the low word 0 means success, and 0x8502
                    // is treated as still busy.
                    uint errorFlag = value & 0xFFFF;

                    if (errorFlag == 0)
                    {
                        // Apply, save or reset successfully finished.
                        // Exit loop
                        this.Progress = 100;
                        return true;
                    }

                    // This error is ignored and does not result in a reading error
                    if (errorFlag == 0x8502)
                    {
                        continue;
                    }

                    // Apply, save or reset finished with error
                    this.Progress = 100;
                    // On this path the whole 32-bit value is kept as the error, not just the low
                    // word.
                    this.ErrorObject = value;
                    if (errorTextManager != null)
                    {
                        this.ErrorObject = errorTextManager.GetErrorObject(errorTextManager.ErrorClassDevice, value);
                    }

                    // Exit loop
                    return false;
                }
            }

            this.ErrorObject = "Timeout";
            return false;
        }
    }
}

namespace Lanrovel.Engineering.StrategyLibrary
{
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using Lanrovel.Model.Communication;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;
  using Lanrovel.SystemFacade.Parameter;

  /// <summary>
  /// Execute C2022 S3 command.
  /// </summary>
  [CLSCompliant(false)]
  public class I2022S3Command
  {
    /// <summary>
    /// Device.
    /// </summary>
    private readonly IDevice device;

    /// <summary>
    /// parameterCommuncation.
    /// </summary>
    private readonly IParameterCommunication parameterCommunication;

    /// <summary>
    /// Execution progress.
    /// </summary>
    private int progress;

    /// <summary>
    /// Initializes a new instance of the <see cref="I2022S3Command"/> class.
    /// </summary>
    /// <param name="device">Device.</param>
    /// <param name="parameterCommunication">Parameter communication.</param>
    /// <param name="parameterI2022S3">I2022 S3 parameter.</param>
    public I2022S3Command(IDevice device, IParameterCommunication parameterCommunication, IIndexParameter parameterI2022S3)
    {
      this.device = device;
      this.parameterCommunication = parameterCommunication;
      this.ParameterI2022S3 = parameterI2022S3;
    }

    /// <summary>
    /// Off command value
    /// </summary>
    public const byte CmdOff = 0;

    /// <summary>
    /// No processing in progress
    /// </summary>
    public const byte StsDone = 0;

    /// <summary>
    /// On command value
    /// </summary>
    public const byte CmdOn = 1;

    /// <summary>
    /// Activation in process
    /// </summary>
    public const byte StsActive = 1;

    /// <summary>
    /// Busy
    /// </summary>
    public const byte Busy = 2;

    /// <summary>
    /// Parameter set cannot be saved
    /// </summary>
    public const byte StsCanceled = 3;

    /// <summary>
    /// Active CAN interface
    /// </summary>
    public const byte StsNoAccess = 4;

    /// <summary>
    /// CINH detected
    /// </summary>
    public const byte StsNoAccessCinh = 5;

    /// <summary>
    /// Progress changed event.
    /// </summary>
    public event EventHandler ProgressChanged;

    /// <summary>
    /// Gets the I2022 s3 parameter.
    /// </summary>
    /// <value>
    /// The parameter I2022 s3.
    /// </value>
    private IIndexParameter ParameterI2022S3 { get; }

    /// <summary>
    /// Gets or sets a value indicating whether abort execution.
    /// </summary>
    public bool Abort { get; set; }

    /// <summary>
    /// Gets execution progress in percent (0..100).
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
          this.ProgressChanged.Invoke(this, new EventArgs());
        }
      }
    }

    /// <summary>
    /// Gets or sets the error object.
    /// </summary>
    public object ErrorObject { get; set; }

    /// <summary>
    /// Executes C2022 command and waits for finish.
    /// </summary>
    /// <param name="value">Value of C2022 command.</param>
    /// <returns>True if successful.</returns>
    public bool Execute(byte value)
    {
      this.ErrorObject = null;
      this.Progress = 0;

      // Write
      var parameterID = new IndexId(0x2022, 3);
      // Writes the command byte to 0x2022 sub 3 and then polls the same address for status.
      var result = this.parameterCommunication.WriteByte(this.device, parameterID, value);
      if (result.HasError)
      {
        this.ErrorObject = result.ErrorObject;
        return false;
      }

      var timeout = DateTime.Now.AddSeconds(60);
      // Abort is cleared here, so it must be set during polling to take effect. The timeout is 60
      // s of wall-clock time.
      this.Abort = false;
      while (DateTime.Now < timeout)
      {
        Thread.Sleep(100);
        if (this.Abort)
        {
          this.ErrorObject = "Abort";
          return false;
        }

        // Read
        var resultRead = this.parameterCommunication.ReadByte(this.device, parameterID);
        if (resultRead.HasError)
        {
          this.ErrorObject = resultRead.ErrorObject;
          return false;
        }

        byte returnValue = resultRead.ResultObject;

        // In case of errors, a message to that effect is copied from the list of allowed values (IIndexParameter->Option)
        if ((returnValue >= 3 && returnValue <= 14) || returnValue >= 100)
        {
          this.ErrorObject = this.GetErrorText(returnValue) + Resources.ParametersetNotSaved;
          return false;
        }


        // StsDone shares the value 0 with CmdOff, so a read-back of 0 counts as success.
        if (returnValue == StsDone)
        {
          this.Progress = 100;
          this.ErrorObject = null;
          return true;
        }
        else if (returnValue == Busy)
        {
          // Dummy value for the progress while the device is busy.
          this.Progress = 25;
          this.ErrorObject = null;
        }

        // Progress in percent reported by the device.
        else if (returnValue >= 20 && returnValue <= 99)
        {
          this.Progress = returnValue;
          this.ErrorObject = null;
        }
      }

      this.ErrorObject = "Timeout";
      return false;
    }

    private string GetErrorText(byte state)
    {
      // Without an allowed-value list, the text is generic, e.g. "Error 7".
      IAllowedValueList allowedValueList = this.ParameterI2022S3.Option as IAllowedValueList;
      if (allowedValueList == null)
      {
        return "Error " + state.ToString();
      }

      foreach (KeyValuePair<IParameterValue, string> pair in allowedValueList.AllowedValues)
      {
        // For primitive device values, Equals with a boxed byte matches only when DeviceValue is
        // itself a byte.
        if (pair.Key.DeviceValue.Equals(state))
        {
          return pair.Value;
        }
      }

      return "Error " + state.ToString();
    }
  }
}

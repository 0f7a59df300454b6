namespace Lanrovel.Engineering.StrategyLibrary
{
  using System;
  using System.Threading;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.Parameter;

  /// <summary>
  /// Execute C2022 command.
  /// </summary>
  [CLSCompliant(false)]
  public class I2022Command
  {
    /// <summary>
    /// The no command C2022
    /// </summary>
    public const string NoCommand = "0";

    /// <summary>
    /// The save parameter settings C2022
    /// </summary>
    public const string SaveParameterSettings = "1001";

    /// <summary>
    /// Device.
    /// </summary>
    private readonly IDevice device;

    /// <summary>
    /// Index parameter manager.
    /// </summary>
    private readonly IIndexParameterManager indexParameterManager;

    /// <summary>
    /// Execution progress.
    /// </summary>
    private int progress;

    /// <summary>
    /// Initializes a new instance of the <see cref="I2022Command"/> class.
    /// </summary>
    /// <param name="device">Device.</param>
    /// <param name="indexParameterManager">Index parameter manager.</param>
    public I2022Command(IDevice device, IIndexParameterManager indexParameterManager)
    {
      this.device = device;
      this.indexParameterManager = indexParameterManager;
    }

    /// <summary>
    /// Progress changed event.
    /// </summary>
    public event EventHandler ProgressChanged;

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
          // Handlers run on the thread that calls Execute, once for every progress assignment.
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
    public bool Execute(string value)
    {
      this.ErrorObject = null;
      // Reset at the start of each call so state from a previous run does not leak into this one.
      this.Progress = 0;

      // find parameter
      var i2022Parameter = this.indexParameterManager.GetIndexParameter(this.device, 0x2022, 0);
      if (i2022Parameter == null)
      {
        this.ErrorObject = "Parameter not found";
        return false;
      }

      // write value
      var parseResult = this.indexParameterManager.Parse(i2022Parameter, value);
      if (!parseResult.Successful)
      {
        this.ErrorObject = parseResult.Message;
        return false;
      }

      // The command starts once the value is written to 0x2022 sub 0. The loop then polls until
      // the device reads back 0.
      var result = this.indexParameterManager.Write(parseResult.Value);
      if (result.HasError)
      {
        this.ErrorObject = result.Error;
        return false;
      }

      // The 60 s limit is measured on the wall clock with a poll every 100 ms, so there are at
      // most about 600 reads.
      var timeout = DateTime.Now.AddSeconds(60);
      // Abort is reset here, so setting it before Execute has no effect. It only works when set
      // from another thread while polling.
      this.Abort = false;
      while (DateTime.Now < timeout)
      {
        // The sleep comes before the read, giving the device time to react to the write.
        Thread.Sleep(100);
        if (this.Abort)
        {
          this.ErrorObject = "Abort";
          return false;
        }

        // read returned value
        var readResult = this.indexParameterManager.Read(i2022Parameter);
        if (readResult.HasError)
        {
          this.ErrorObject = readResult.Error;
          return false;
        }

        // 0 means finished. Any nonzero value keeps polling, and no error codes are distinguished.
        var returnValue = Convert.ToInt32(readResult.ParameterValue.Value);
        if (returnValue == 0)
        {
          this.Progress = 100;
          this.ErrorObject = null;
          return true;
        }
        else if (returnValue != 0)
        {
          // dummy value while the command is still running
          this.Progress = 50;
          this.ErrorObject = null;
        }
      }

      this.ErrorObject = "Timeout";
      return false;
    }
  }
}

/*
 * Reads a 9400 drive's logbook line by line over a GCI connection and reports states, items and
 * progress to an observer. Read calls Initialize to pick the text language and connection. It then
 * calls ReadValue with rising indexes until an abort, a failed read or an all-zero terminator
 * line. ReadValue caches error texts per code and, the first time it can, identifies the device
 * type through parameter access to decide whether event counters are used. The caches, the device
 * type and the state are fields, so they carry over between Read calls on one instance. Abort only
 * sets a flag that the loop polls once per line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.GciManager;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.StrategyLibrary.Device9400.Logbook
{
  [StrategyComponent]
  public class LogbookReaderDevice9400 : ILogbookStrategy, IDeviceStrategy
  {
    /// <summary>
    /// Stays Unknown until IdentifyDeviceType gets a usable parameter value, so identification is
    /// retried on each later line.
    /// </summary>
    private enum DeviceType
    {
      Unknown,
      WithEventTypeCounter,
      WithoutEventTypeCounter
    }

    private readonly ITracing tracing;

    /// <summary>
    /// Cache of error code to log text, stored with trailing NUL characters removed, kept for the
    /// life of this instance.
    /// </summary>
    private Dictionary<uint, string> errorTexts = new Dictionary<uint, string>();
    private IGciConnection gciConnection;
    private LogbookReaderDevice9400.DeviceType deviceType = LogbookReaderDevice9400.DeviceType.Unknown;
    /// <summary>
    /// Keeps byte.MaxValue when the UI culture is none of the three cultures Initialize maps. It is
    /// sent as the language in GetLogText.
    /// </summary>
    private byte currentLanguage = byte.MaxValue;
    private LogbookReaderState currentState;
    private readonly object logbookLock = new object();
    /// <summary>
    /// Set by Abort, checked once per loop pass before the next line, and cleared when honored.
    /// </summary>
    private bool abortPending;

    [Dependency]
    public IParameterCommunication ParameterCommunication { get; set; }

    [Dependency]
    public IGciManager GCIManager { get; set; }

    public IDevice Device { get; set; }

    // constructor
    public LogbookReaderDevice9400()
    {
      this.tracing = SystemManager.GetTracing(this);
    }

    public ILogbook Read(ILogbookReaderObserver subscriber) {
      uint index = 0;
      LogbookDevice9400 logbook = new LogbookDevice9400();
      // Sent directly rather than through SetState, so currentState never holds Initializing.
      subscriber.OnStateChanged(LogbookReaderState.Initializing, (string) null, (Image) null);
      this.Initialize();
      this.SetState(LogbookReaderState.Reading, subscriber);
      while (this.currentState == LogbookReaderState.Reading) {
        if (this.abortPending) {
          this.abortPending = false;
          this.SetState(LogbookReaderState.Aborted, subscriber);
          break;
        }
        // Post-increment: after line n is read, index is n+1, which is the count of lines read so
        // far.
        LogbookItemDevice9400 logbookItem = this.ReadValue(index++);
        if (logbookItem == null) {
          this.SetState(LogbookReaderState.Failed, subscriber);
          break;
        }
        uint? errorCode = logbookItem.ErrorCode;
        // A line whose error code and timestamp are both zero marks the end of the log.
        if (errorCode.GetValueOrDefault() == 0U && errorCode.HasValue && logbookItem.TimeStampSeconds == 0U) {
          this.SetState(LogbookReaderState.Completed, subscriber);
          break;
        }
        // Duplicates, judged by the item's Equals, are dropped without notifying the observer, and
        // reading goes on.
        if (!logbook.Contains(logbookItem)) {
          lock (this.logbookLock)
            logbook.AddItem(logbookItem);
          subscriber.OnItemRead(logbookItem);
          subscriber.OnProgressChanged(400, Convert.ToInt32(index));
        }
      }
      // Final report sets current equal to total, e.g. stopping at index 58 reports 58 of 58.
      subscriber.OnProgressChanged(Convert.ToInt32(index), Convert.ToInt32(index));
      return logbook;
    }

    public ReadOnlyCollection<LogbookColumn> LogbookColumns
    {
      get
      {
        // A new logbook is built only to read its column layout.
        return new LogbookDevice9400().Columns;
      }
    }

    public void Abort()
    {
      this.abortPending = true;
    }

    public ILogbookItem ConvertToLogbookItem(object data)
    {
      // Returns null for any input.
      return (ILogbookItem) null;
    }

    public bool CanDeleteLogbook { get { return true; } }

    // The 9400 library names no command that clears the drive's logbook: the deletion is
    // reported as not done.
    public IResult<bool> DeleteLogbook()
    {
      return new Result<bool>(false, null);
    }

    private void Initialize() {
      // Maps the LCIDs German 1031 to 1, English (US) 1033 to 0 and French 1036 to 2. Any other
      // culture keeps the previous value.
      switch (Thread.CurrentThread.CurrentUICulture.LCID) {
        case 1031:
          this.currentLanguage = 1;
          break;
        case 1033:
          this.currentLanguage = 0;
          break;
        case 1036:
          this.currentLanguage = 2;
          break;
      }
      this.gciConnection = this.GCIManager.GetGciConnection(this.Device);
    }

    private LogbookItemDevice9400 ReadValue(uint line) {
      try
      {
        uint errorCode = 0;
        uint powerUpTime = 0;
        ushort timeStampMilliSeconds = 0;
        uint timeStampSeconds = 0;
        byte eventTypeCounter = 0;
        string logText = (string) null;
        IGetLogTextResult logTextResult;
        // The index is cast to ushort, so values above 65535 wrap.
        IGetLogLineByIndexResult logLineByIndex = GCIManager.GetLogLineByIndex(this.gciConnection, (ushort) line);
        if (logLineByIndex != null) {
          errorCode = logLineByIndex.ErrorCode;
          powerUpTime = logLineByIndex.PowerUpTime;
          timeStampMilliSeconds = logLineByIndex.RtcTimestampMS;
          timeStampSeconds = logLineByIndex.RtcTimestampS;
          eventTypeCounter = logLineByIndex.EventTypeCounter;
        }
        else
          return (LogbookItemDevice9400) null;
        // Texts are fetched only for lines with a nonzero code and timestamp. If GetLogText
        // returns null, the item is returned at once with a fixed text, skipping the device-type
        // check for that line.
        if (errorCode != 0 && timeStampSeconds != 0)
        {
          if (this.errorTexts.ContainsKey(errorCode))
          {
            logText = this.errorTexts[errorCode];
            logText = logText.TrimEnd('\0');
          }
          else if ((logTextResult = this.GCIManager.GetLogText(this.gciConnection, errorCode, this.currentLanguage)) == null)
            return new LogbookItemDevice9400(line, errorCode, powerUpTime, timeStampSeconds, timeStampMilliSeconds, eventTypeCounter, "Unknown error text");
          else
            this.errorTexts.Add(errorCode, logTextResult.LogText.TrimEnd('\0'));
        }
        // Identification happens lazily on the first line that gets here, and again on each later
        // line while the type is still Unknown.
        if (this.deviceType == DeviceType.Unknown)
          this.IdentifyDeviceType();
        // On devices without counters every entry gets counter 1.
        if (this.deviceType == DeviceType.WithoutEventTypeCounter)
          eventTypeCounter = 1;
        // Reads the cache again so that a text added above is used. Lines with code 0 find no text
        // and get an empty string.
        if (this.errorTexts.ContainsKey(errorCode))
          logText = this.errorTexts[errorCode];
        if (logText == null)
          logText = string.Empty;
        return new LogbookItemDevice9400(line, errorCode, powerUpTime, timeStampSeconds, timeStampMilliSeconds, eventTypeCounter, logText);
      }
      catch
      {
        // Any exception becomes null, which Read treats as Failed.
        return (LogbookItemDevice9400) null;
      }
    }

    /// <summary>
    /// Writes 0 to code 171 subindex 0, then reads code 167 as a string and counts its
    /// '$'-separated fields. Fewer than 6 fields (e.g. "a$b$c$d$e") means no event counter, and 6
    /// or more means with counter. An error result returns and leaves the type Unknown. A thrown
    /// exception is traced and the next step still runs, but an empty read value returns.
    /// </summary>
    private void IdentifyDeviceType() {
      string code167Value = string.Empty;
      try
      {
        if (this.ParameterCommunication.WriteUInt(this.Device, new CodeId(171, 0), 0U).HasError)
          return;
      }
      catch (Exception ex)
      {
        this.tracing.Exception(ex);
      }
      try
      {
        IResult<ParameterId, string> readResult = this.ParameterCommunication.ReadString(this.Device, new CodeId(167, 0));
        if (readResult.HasError)
          return;
        code167Value = readResult.ResultObject;
      }
      catch (Exception ex)
      {
        this.tracing.Exception(ex);
      }
      try
      {
        if (string.IsNullOrEmpty(code167Value))
          return;
        this.deviceType = code167Value.Split('$').Length < 6 ? LogbookReaderDevice9400.DeviceType.WithoutEventTypeCounter : LogbookReaderDevice9400.DeviceType.WithEventTypeCounter;
      }
      catch (Exception ex)
      {
        this.tracing.Exception(ex);
      }
    }

    /// <summary>
    /// Notifies the observer only when the state actually changes.
    /// </summary>
    private void SetState(LogbookReaderState value, ILogbookReaderObserver observer) {
      if (this.currentState == value)
        return;
      this.currentState = value;
      observer.OnStateChanged(this.currentState, (string) null, (Image) null);
    }
  }
}

/*
 * Represents one logbook entry from a 9400 drive. It keeps the raw fields and a 32-bit error code,
 * which the constructor splits into error, module, instance and reaction ids. Display strings come
 * from resources keyed by those ids. Values and GetValue give the same six strings in the order of
 * LogbookDevice9400.Columns. Equals and GetHashCode compare the error code, counter, seconds and
 * milliseconds, not the line number or id. Each instance takes a sequential Id from a static
 * counter that Reset sets back to zero.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.StrategyLibrary.Device9400.Logbook
{
  internal class LogbookItemDevice9400 : ILogbookItem, IComparable
  {
    /// <summary>
    /// Shared by all instances: each constructor takes the current value and then increments it, so
    /// ids start at 0 after Reset.
    /// </summary>
    private static int nextId;
    private readonly int id;
    private uint lineNumber;
    private readonly uint errorCode;
    private uint powerUpTime;
    private uint timeStampSeconds;
    private ushort timeStampMilliSeconds;
    private byte eventTypeCounter;
    private readonly string text;
    private uint reactionId;
    private uint moduleId;
    private uint errorId;
    private uint instanceId;

    public LogbookItemDevice9400(uint lineNumber, uint errorCode, uint powerUpTime, uint timeStampSeconds, ushort timeStampMilliSeconds, byte eventTypeCounter, string text)
    {
      this.lineNumber = lineNumber;
      this.errorCode = errorCode;
      this.powerUpTime = powerUpTime;
      this.timeStampSeconds = timeStampSeconds;
      this.timeStampMilliSeconds = timeStampMilliSeconds;
      this.eventTypeCounter = eventTypeCounter;
      this.text = text;
      this.id = LogbookItemDevice9400.nextId++;

      // Must run after errorCode is set, because Reaction and ModuleName read the ids it derives.
      this.SplitErrorCode();
    }

    public string Text
    {
      get { return this.text; }
    }

    public ReadOnlyCollection<string> Values
    {
      get
      {
        // The order must match the Columns order of LogbookDevice9400, because callers pair values
        // with columns by position.
        return new ReadOnlyCollection<string>(new List<string>()
        {
          this.Reaction,
          this.Text,
          this.EventTypeCounter.ToString(CultureSettings.RegionalSettings),
          this.OperatingTime,
          this.DateTime,
          this.ModuleName
        });
      }
    }

    public uint? ErrorCode
    {
      // Always has a value here. The reader's end-of-log test still checks HasValue together with
      // zero.
      get { return new uint?(this.errorCode); }
    }

    public string GetValue(string columnName)
    {
      switch (columnName)
      {
        case "Reaction":
          return this.Reaction;
        case "Text":
          return this.Text;
        case "Counter":
          return this.EventTypeCounter.ToString(CultureSettings.RegionalSettings);
        case "PowerUpTime":
          return this.OperatingTime;
        case "Time":
          return this.DateTime;
        case "Module":
          return this.ModuleName;
        default:
          // A column name that is not one of the six keys gives null.
          return (string) null;
      }
    }

    /// <summary>
    /// Returns 0 only when error code, seconds and counter all match, and 1 otherwise, in either
    /// direction. It ignores milliseconds, which Equals does compare.
    /// </summary>
    public int CompareTo(object value)
    {
      LogbookItemDevice9400 logbookItemDevice9400 = value as LogbookItemDevice9400;
      if (logbookItemDevice9400 == null)
        return 1;
      return this.errorCode == logbookItemDevice9400.errorCode && this.timeStampSeconds == logbookItemDevice9400.timeStampSeconds && this.eventTypeCounter == logbookItemDevice9400.eventTypeCounter ? 0 : 1;
    }

    public override string ToString()
    {
      // Writes eight semicolon-separated fields: line number, raw error code, reaction, text,
      // counter, operating time, date and module.
      return string.Format(CultureSettings.RegionalSettings, "{0};{1};{2};{3};{4};{5};{6};{7}", (object) this.lineNumber,
          (object) this.errorCode, this.Reaction, this.text, (object) this.eventTypeCounter,
          this.OperatingTime, this.DateTime, this.ModuleName);
    }

    /// <summary>
    /// Sets the shared counter back to zero, so the next item created gets Id 0.
    /// </summary>
    internal static void Reset()
    {
      LogbookItemDevice9400.nextId = 0;
    }

    public int Id
    {
      get { return this.id; }
    }

    public uint LineNumber
    {
      get { return this.lineNumber; }
      set { this.lineNumber = value; }
    }

    public uint PowerUpTime
    {
      get { return this.powerUpTime; }
      set { this.powerUpTime = value; }
    }

    public uint TimeStampSeconds
    {
      get { return this.timeStampSeconds; }
      set { this.timeStampSeconds = value; }
    }

    public ushort TimeStampMilliSeconds
    {
      get { return this.timeStampMilliSeconds; }
      set { this.timeStampMilliSeconds = value; }
    }

    public byte EventTypeCounter
    {
      get { return this.eventTypeCounter; }
      set { this.eventTypeCounter = value; }
    }

    public string Reaction
    {
      // The key is "Reaction" plus the decimal id (0–7), e.g. "Reaction1".
      // ResourceManager.GetString gives null when no such resource exists.
      get { return Properties.Resources.ResourceManager.GetString("Reaction" + this.reactionId.ToString()); }
    }

    public string OperatingTime
    {
      // Formats seconds as h:mm:ss, and hours do not wrap at 24. Example: 3725 s gives totalMinutes=62,
      // minutes=2, hours=1, seconds=5, which prints as "1:02:05".
      get
      {
        uint totalMinutes = this.powerUpTime / 60U;
        uint minutes = this.powerUpTime % 3600U / 60U;
        uint hours = totalMinutes / 60U;
        uint seconds = this.powerUpTime - (hours * 3600U + minutes * 60U);
        return string.Format(CultureSettings.RegionalSettings, "{0}:{1:00}:{2:00}", (object) hours, (object) minutes, (object) seconds);
      }
    }

    public string DateTime
    {
      get
      {
        // Reads timeStampSeconds as seconds since 1970-01-01 00:00:00 with no time-zone
        // conversion, e.g. 86400 becomes 1970-01-02 00:00:00.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dateTime = dateTime.AddSeconds((double) this.timeStampSeconds);
        return dateTime.ToString(CultureSettings.RegionalSettings);
      }
    }

    public string ModuleName
    {
      get
      {
        // The key uses the module id in lowercase hex, e.g. 65 gives "Module41". When no resource
        // matches, the text is the Module resource followed by the decimal id, e.g. "<Module> 65".
        string key = string.Format(CultureSettings.RegionalSettings, "Module{0:x}", (object) this.moduleId);
        string str = Properties.Resources.ResourceManager.GetString(key);
        if (string.IsNullOrEmpty(str))
          str = string.Format(CultureSettings.RegionalSettings, "{0} {1}", Properties.Resources.Module, (object) this.moduleId);
        return str;
      }
    }

    public uint ReactionId
    {
      get { return this.reactionId; }
    }

    public uint ModuleId
    {
      get { return this.moduleId; }
    }

    public uint ErrorId
    {
      get { return this.errorId; }
    }

    public uint InstanceId
    {
      get { return this.instanceId; }
    }

    /// <summary>
    /// Bit layout: bits 0–15 are the error id, 16–25 the module id, 26–28 the instance id and 29–31
    /// the reaction id. Example: 0x24410012 gives errorId 0x12=18, moduleId 0x041=65, instanceId 1
    /// and reactionId 1.
    /// </summary>
    private void SplitErrorCode()
    {
      // Constants
      uint mask16Bit = 0xFFFF;
      uint mask10Bit = 0x03FF;
      uint mask3Bit = 0x07;
      int shiftModuleId = 16;
      int shiftInstanceId = 26;
      int shiftReactionId = 29;

      this.errorId = this.errorCode & mask16Bit;
      this.moduleId = (this.errorCode >> shiftModuleId) & mask10Bit;
      this.instanceId = (this.errorCode >> shiftInstanceId) & mask3Bit;
      this.reactionId = (this.errorCode >> shiftReactionId) & mask3Bit;
    }

    public override int GetHashCode()
    {
      // Mixes the same four fields that Equals compares. The shifts move the counter and
      // milliseconds away from the low bits.
      return this.errorCode.GetHashCode() ^ (this.eventTypeCounter.GetHashCode() << 8) ^ this.timeStampSeconds.GetHashCode() ^ (this.timeStampMilliSeconds.GetHashCode() << 16);
    }

    public override bool Equals(object obj)
    {
      LogbookItemDevice9400 logbookItemDevice9400 = obj as LogbookItemDevice9400;
      if (logbookItemDevice9400 == null)
        return false;

      // Milliseconds are part of equality, so two lines differing only in milliseconds count as
      // distinct entries in Contains.
      return this.errorCode == logbookItemDevice9400.errorCode
        && this.eventTypeCounter == logbookItemDevice9400.eventTypeCounter
        && this.timeStampSeconds == logbookItemDevice9400.timeStampSeconds
        && this.timeStampMilliSeconds == logbookItemDevice9400.timeStampMilliSeconds;
    }
  }
}

namespace Lanrovel.AddIn.Device8400
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using DorsaVo;
    using Lanrovel.AddIn.Device8400.LogBook;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// One entry of an 8400 logbook as C167 gives it (written for the build: the record layout is in no
    /// file of the add-in; it follows the 8400 strategy library's logbook): byte 0 the index the device
    /// answers for, byte 4 the activity flag, byte 5 the counter, bytes 8-11 the error number (response in
    /// bits 26-29, subject in 16-25, id in 0-15), bytes 12-15 the operating time in seconds, bytes 16-19 a
    /// tick count, then per trace value its source index, a byte, and its value (two bytes). An entry whose
    /// error number is 0 is empty. Entries sort newest first.
    /// </summary>
    public class LogBookEntry8400 : IComparable<LogBookEntry8400>
    {
        private readonly IDevice device;
        private readonly LogBookSetting setting;
        private readonly IParameterManager parameterManager;
        private readonly List<TraceValue> traceValues = new List<TraceValue>();
        private byte[] data = new byte[0];
        private byte activity;
        private byte counter;
        private uint errorNumber;

        public LogBookEntry8400(IDevice device, LogBookSetting setting, LXDErrorList errorList, IParameterManager parameterManager)
        {
            this.device = device;
            this.setting = setting;
            this.ErrorList = errorList;
            this.parameterManager = parameterManager;
        }

        public LogBookEntry8400(LogBookEntry8400 entry)
            : this(entry.device, entry.setting, entry.ErrorList, entry.parameterManager)
        {
            this.Read(entry.data);
            this.Position = entry.Position;
            this.TimeBase = entry.TimeBase;
        }

        public LXDErrorList ErrorList { get; set; }

        public int Position { get; set; }

        public int ResponseIndex { get; private set; } = -1;

        public bool IsEmpty => this.errorNumber == 0;

        /// <summary>Gets the error number: entries of one error are one entry, counted up by the device.</summary>
        public uint LogEntryId => this.errorNumber;

        public uint Time { get; private set; }

        public uint TimeBase { get; set; }

        public string TimeAsString => GetTimeAsString(this.Time);

        public bool Active => this.activity != 0;

        public int Counter => this.counter;

        public ErrorType ErrorType => (ErrorType)((this.errorNumber >> 26) & 0x0F);

        public bool IsError => this.ErrorType == ErrorType.PulseLock || this.ErrorType == ErrorType.Trouble || this.ErrorType == ErrorType.FastStop;

        public bool IsWarning => this.ErrorType == ErrorType.ArretWarning || this.ErrorType == ErrorType.Warning;

        public bool IsInfo => !this.IsError && !this.IsWarning;

        public string ErrorTypeText => Strings.ResourceManager.GetString("ErrorType" + this.ErrorType, Strings.Culture);

        public uint ErrorSubject => (this.errorNumber >> 16) & 0x3FF;

        public uint ErrorId => this.errorNumber & 0xFFFF;

        /// <summary>Gets the subject and id without the response: the number of the error's text and help.</summary>
        public uint ErrorResourceId => this.errorNumber & 0x03FFFFFF;

        public string ErrorSubjectText => this.FindText(this.ErrorSubject);

        /// <summary>Gets the error's text; user errors (subjects 980 to 987) show their id alone.</summary>
        public string ErrorText => this.ErrorSubject >= 980 && this.ErrorSubject <= 987 ? this.ErrorId.ToString(CultureInfo.InvariantCulture) : this.FindText(this.ErrorResourceId);

        public string ErrorNumberDecimal => string.Format(CultureSettings.RegionalSettings, "{0:d2}.{1:d4}.{2:d5}", (uint)this.ErrorType, this.ErrorSubject, this.ErrorId);

        public int TraceItemCount => this.traceValues.Count;

        /// <summary>Gives hours, minutes and seconds of an operating time in seconds: 3725 gives "00001.02.05".</summary>
        public static string GetTimeAsString(uint seconds)
        {
            return string.Format(CultureSettings.RegionalSettings, "{0:d5}.{1:d2}.{2:d2}", seconds / 3600, (seconds / 60) % 60, seconds % 60);
        }

        public void Read(byte[] entryData)
        {
            this.traceValues.Clear();
            this.data = entryData ?? new byte[0];
            if (this.data.Length < 20)
            {
                this.errorNumber = 0;
                return;
            }

            this.ResponseIndex = this.data[0];
            this.activity = this.data[4];
            this.counter = this.data[5];
            this.errorNumber = BitConverter.ToUInt32(this.data, 8);
            this.Time = BitConverter.ToUInt32(this.data, 12);
            var offset = 20;
            foreach (var type in this.setting?.TraceItemTypes ?? new List<LogBookSetting.TraceItemType>())
            {
                for (var i = 0; i < type.Count && offset + 4 <= this.data.Length; i++, offset += 4)
                {
                    var isBool = type.GetType() == "Bool";
                    this.traceValues.Add(new TraceValue { Source = this.data[offset], Code = type.Code, SubCode = i + 1, IsBool = isBool, Value = isBool ? this.data[offset + 2] : BitConverter.ToUInt16(this.data, offset + 2) });
                }
            }
        }

        public bool ContainsSameData(LogBookEntry8400 entry)
        {
            return entry.counter == this.counter && entry.activity == this.activity && entry.Time == this.Time;
        }

        /// <summary>Gets whether the trace value is recorded (its source index is not 0).</summary>
        public bool TraceItemExist(int index) => index < this.traceValues.Count && this.traceValues[index].Source != 0;

        /// <summary>Gets the name of the code that selects the trace value's source, e.g. C00164:001.</summary>
        public string TraceItemName(int index)
        {
            if (index >= this.traceValues.Count)
            {
                return " - ";
            }

            var item = this.traceValues[index];
            var parameter = this.device == null ? null : this.parameterManager?.GetParameter(this.device, new CodeId(item.Code, item.SubCode));
            return parameter?.DisplayName ?? string.Format(CultureInfo.InvariantCulture, "C{0:d5}:{1:d3}", item.Code, item.SubCode);
        }

        /// <summary>Gets a digital value as true or false, a normed one in percent (16384 is 100 %).</summary>
        public string TraceItemValue(int index)
        {
            if (index >= this.traceValues.Count)
            {
                return "-";
            }

            var item = this.traceValues[index];
            return item.IsBool ? ((item.Value & 0xFF) != 0).ToString(CultureSettings.RegionalSettings) : ((short)item.Value * 100 / 16384).ToString(CultureSettings.RegionalSettings) + " %";
        }

        public string TraceItemValueHex(int index) => index < this.traceValues.Count ? string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", this.traceValues[index].Value) : "-";

        public int CompareTo(LogBookEntry8400 other) => other.Time.CompareTo(this.Time);

        private string FindText(uint number)
        {
            foreach (var error in this.ErrorList?.Errors ?? new List<LXDError>())
            {
                if (error != null && error.Number == number)
                {
                    return error.CDATA.ToString();
                }
            }

            return Strings.Unknown;
        }

        private struct TraceValue
        {
            public int Source;
            public int Code;
            public int SubCode;
            public bool IsBool;
            public ushort Value;
        }
    }
}

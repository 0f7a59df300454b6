/*
 * Holds the state every oscillogram shares. SampleRate is the time between values in nanoseconds,
 * TimeBase the time of one division; the value count and the maximum time base are derived from
 * them. The cursor methods read the recorded value at each cursor index from the channel with the
 * given number, yielding null where there is none. The difference or RMS between the cursors is
 * chosen by the global settings. Announced setters raise PropertyChanged by property name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Base of the oscillograms: the channels, the recording settings (sample rate and time base in
    /// nanoseconds, ten divisions of the time base a recording), the view settings and the cursors.
    /// </summary>
    internal abstract class OscillogramBase : IOscillogram
    {
        /// <summary>Divisions of the time axis; a recording spans ten time bases.</summary>
        private const int TimeDivisions = 10;

        /// <summary>
        /// Shared by all instances to create times and cursor results as double numbers.
        /// </summary>
        private static readonly INumberSet TimeNumberSet = new DoubleNumberSet();

        private IChannelCollection _channels;
        private ITrigger _trigger;
        private ulong _sampleRate;
        private ulong _timeBase;
        private double _position;
        private int _cursor1Index;
        private int _cursor2Index;
        private bool _isCursorVisible;

        /// <summary>
        /// Channels goes through the property so the list and its channels get this oscillogram as
        /// parent. The trigger is set through the field, unannounced. uint.MaxValue as the cap
        /// leaves the value count uncapped in practice.
        /// </summary>
        protected OscillogramBase(IChannelCollection channels)
        {
            Channels = channels;
            _trigger = new ForcedTrigger();
            ValueCountMax = uint.MaxValue;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual IOscillogramList ParentList { get; set; }

        public IChannelCollection Channels
        {
            get { return _channels; }
            set
            {
                _channels = value;
                if (_channels != null)
                {
                    _channels.ParentOscillogram = this;
                }
                OnPropertyChanged(nameof(Channels));
            }
        }

        public ulong SampleRate
        {
            get { return _sampleRate; }
            set
            {
                _sampleRate = value;
                OnPropertyChanged(nameof(SampleRate));
            }
        }

        public ulong TimeBase
        {
            get { return _timeBase; }
            set
            {
                _timeBase = value;
                OnPropertyChanged(nameof(TimeBase));
            }
        }

        public ITrigger Trigger
        {
            get { return _trigger; }
            set
            {
                _trigger = value;
                OnPropertyChanged(nameof(Trigger));
            }
        }

        public ulong TimeBaseMax
        {
            // Largest time base whose recording fits the cap; with a cap of 1001 values and 1000
            // ns between values, (1001 - 1) * 1000 / 10 = 100000. A zero cap gives 0.
            get { return ValueCountMax == 0 ? 0 : (ValueCountMax - 1) * SampleRate / TimeDivisions; }
        }

        public uint ValueCount
        {
            // Ten divisions plus the starting value: time base 100000 at 1000 ns gives 100000 * 10
            // / 1000 + 1 = 1001, capped at ValueCountMax. A sample rate of 0 gives 0 instead of
            // dividing by zero.
            get { return SampleRate == 0 ? 0 : (uint)System.Math.Min(TimeBase * TimeDivisions / SampleRate + 1, ValueCountMax); }
        }

        /// <summary>
        /// Not announced, nor is any change of the derived values above.
        /// </summary>
        public uint ValueCountMax { get; set; }

        public bool IsUploaded { get; set; }

        public DateTime UploadTime { get; set; }

        public double Position
        {
            get { return _position; }
            set
            {
                _position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        public ulong ViewTimeBase { get; set; }

        /// <summary>The user's comments; a new oscillogram has none.</summary>
        public string Comments { get; set; } = string.Empty;

        public bool IsZoomingActive { get; set; }

        public double ZoomXMin { get; set; }

        public double ZoomXMax { get; set; }

        public double ZoomYMin { get; set; }

        public double ZoomYMax { get; set; }

        public bool IsCursorVisible
        {
            get { return _isCursorVisible; }
            set
            {
                _isCursorVisible = value;
                OnPropertyChanged(nameof(IsCursorVisible));
            }
        }

        public IChannel CursorChannel { get; set; }

        public int Cursor1Index
        {
            get { return _cursor1Index; }
            set
            {
                _cursor1Index = value;
                OnPropertyChanged(nameof(Cursor1Index));
            }
        }

        public int Cursor2Index
        {
            get { return _cursor2Index; }
            set
            {
                _cursor2Index = value;
                OnPropertyChanged(nameof(Cursor2Index));
            }
        }

        public uint CheckSum { get; set; }

        public uint MaxChannelNumber
        {
            // Highest channel number, or 0 with no list or no channels.
            get { return Channels == null || !Channels.Any() ? 0 : Channels.Max(channel => channel.Number); }
        }

        public IDeviceIdentificationData DeviceIdentificationData { get; set; }

        public INumber GetCursor1Y(uint channelNumber)
        {
            // Null when no channel has the number, it has no values, or the cursor is outside
            // them.
            return GetValue(channelNumber, Cursor1Index);
        }

        public INumber GetCursor2Y(uint channelNumber)
        {
            return GetValue(channelNumber, Cursor2Index);
        }

        public bool GetCursor1Valid(uint channelNumber)
        {
            // True exactly when the matching Y value is not null.
            return GetValue(channelNumber, Cursor1Index) != null;
        }

        public bool GetCursor2Valid(uint channelNumber)
        {
            return GetValue(channelNumber, Cursor2Index) != null;
        }

        /// <summary>The time of cursor 1 from the start of the recording, in milliseconds.</summary>
        public INumber GetCursor1X()
        {
            // Index times nanoseconds per value, divided by 1000000, gives milliseconds: index 500
            // at 2000 ns is 1 ms. A negative index gives a negative time.
            return TimeNumberSet.CreateNumber(Cursor1Index * (double)SampleRate / 1000000.0);
        }

        public INumber GetCursor2X()
        {
            return TimeNumberSet.CreateNumber(Cursor2Index * (double)SampleRate / 1000000.0);
        }

        public string GetCursorXUnit()
        {
            // Matches the millisecond scaling of the cursor X values.
            return "ms";
        }

        /// <summary>The difference of the channel's values at cursor 2 and cursor 1.</summary>
        public INumber DeltaY(IToolBase toolBase, IChannel channel)
        {
            // Values are looked up by the channel's number in this oscillogram, not read from the
            // instance passed; with 2.5 at cursor 1 and 4 at cursor 2 the result is 1.5.
            var y1 = GetValue(channel.Number, Cursor1Index);
            var y2 = GetValue(channel.Number, Cursor2Index);
            return y1 == null || y2 == null ? null : TimeNumberSet.CreateNumber(y2.ToDouble() - y1.ToDouble());
        }

        /// <summary>The root mean square of the channel's values from cursor 1 to cursor 2.</summary>
        public INumber RootMeanSquare(IToolBase toolBase, IChannel channel)
        {
            var values = channel.RecordedValues;
            if (values == null || values.Count == 0)
            {
                return null;
            }
            // The cursor order does not matter, and the range is clamped to the values. Cursors 8
            // and 2 on five values cover indices 2 to 4; the values 1, 2, 2 give sqrt(9 / 3),
            // about 1.732.
            var first = System.Math.Max(0, System.Math.Min(Cursor1Index, Cursor2Index));
            var last = System.Math.Min(values.Count - 1, System.Math.Max(Cursor1Index, Cursor2Index));
            if (first > last)
            {
                // Both cursors beyond the last value, or both negative, leave an empty range.
                return null;
            }
            var sum = 0.0;
            for (var index = first; index <= last; index++)
            {
                var value = values[index].Value.ToDouble();
                sum += value * value;
            }
            return TimeNumberSet.CreateNumber(System.Math.Sqrt(sum / (last - first + 1)));
        }

        /// <summary>Delta Y or RMS, as the global tool settings choose.</summary>
        public INumber SummarizeChannel(IToolBase toolBase, IChannel channel)
        {
            // Any selection other than RMS gives the difference.
            return GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.RootMeanSquare
                ? RootMeanSquare(toolBase, channel)
                : DeltaY(toolBase, channel);
        }

        /// <summary>Puts cursor 1 at the first value and cursor 2 at the last.</summary>
        public void InitializeCursorPositions()
        {
            // Uses the longest recorded series; DefaultIfEmpty keeps Max from throwing on an empty
            // list. Both cursor setters announce their change.
            var count = Channels == null ? 0 : Channels.Select(channel => channel.RecordedValues?.Count ?? 0).DefaultIfEmpty(0).Max();
            Cursor1Index = 0;
            // With no values, both cursors sit at 0.
            Cursor2Index = System.Math.Max(0, count - 1);
        }

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private INumber GetValue(uint channelNumber, int index)
        {
            // The first channel with that number is used.
            var channel = Channels?.FirstOrDefault(c => c.Number == channelNumber);
            var values = channel?.RecordedValues;
            return values == null || index < 0 || index >= values.Count ? null : values[index].Value;
        }
    }
}

/*
 * Holds one channel's signal source, values and display settings, raising PropertyChanged on each
 * announced setter. The SignalSource setter moves its subscription from the old source to the new
 * one. Changes inside the current source are therefore relayed, and those of a replaced source are
 * not. Clone gives a shallow copy with no listeners and its own copy of the source.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Implementations.Model.Data;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A channel of an oscillogram: its signal source, the recorded values and how it is shown.
    /// A change of a property is announced by its name; a change inside the signal source as
    /// "SignalSource." and the source's property.
    /// </summary>
    internal class Channel : IChannel
    {
        /// <summary>The colours the channels get by their number.</summary>
        private static readonly System.Drawing.Color[] DefaultColors =
        {
            System.Drawing.Color.Yellow, System.Drawing.Color.Cyan, System.Drawing.Color.Magenta, System.Drawing.Color.Lime, System.Drawing.Color.Orange, System.Drawing.Color.DodgerBlue, System.Drawing.Color.Red, System.Drawing.Color.White
        };

        /// <summary>
        /// Subscribed to only while it is the channel's source.
        /// </summary>
        private ISignalSource _signalSource;
        /// <summary>
        /// Starts empty, so readers get a collection until someone sets null.
        /// </summary>
        private ReadOnlyCollection<IRecordedValue> _recordedValues = new ReadOnlyCollection<IRecordedValue>(new List<IRecordedValue>());
        private string _unit;
        private int _color;
        /// <summary>
        /// A new channel is shown.
        /// </summary>
        private bool _isVisible = true;
        private bool _isInverted;
        private bool _isAutoScaled;
        private INumber _offset;
        private INumber _position;
        private INumber _div;

        public Channel(uint number)
            : this(number, null)
        {
        }

        public Channel(uint number, ISignalSource signalSource)
        {
            Number = number;
            // Uses Number, set just before; the field is written directly, so no change is
            // announced.
            _color = DefaultColor;
            // One unit a division at the zero line until the views or autoscale set them.
            Div = new DoubleNumber(1);
            Offset = new DoubleNumber(0);
            Position = new DoubleNumber(0);
            // Set through the property last, so the channel subscribes to the source's changes.
            SignalSource = signalSource;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Not announced; changing it changes DefaultColor but leaves Color as it is.
        /// </summary>
        public uint Number { get; set; }

        public int Color
        {
            get { return _color; }
            set { _color = value; OnPropertyChanged(nameof(Color)); }
        }

        public int DefaultColor
        {
            // Cycles through the eight colours by number: channel 9 gives 9 % 8 = 1, Cyan.
            get { return DefaultColors[Number % DefaultColors.Length].ToArgb(); }
        }

        public ISignalSource SignalSource
        {
            get { return _signalSource; }
            set
            {
                if (_signalSource != null)
                {
                    // Unhooking the old source stops its later changes from being relayed as this
                    // channel's.
                    _signalSource.PropertyChanged -= SignalSourcePropertyChanged;
                }
                _signalSource = value;
                if (_signalSource != null)
                {
                    _signalSource.PropertyChanged += SignalSourcePropertyChanged;
                }
                OnPropertyChanged(nameof(SignalSource));
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; OnPropertyChanged(nameof(IsVisible)); }
        }

        public bool IsInverted
        {
            get { return _isInverted; }
            set { _isInverted = value; OnPropertyChanged(nameof(IsInverted)); }
        }

        public bool IsAutoScaled
        {
            get { return _isAutoScaled; }
            set { _isAutoScaled = value; OnPropertyChanged(nameof(IsAutoScaled)); }
        }

        public ReadOnlyCollection<IRecordedValue> RecordedValues
        {
            get { return _recordedValues; }
            set { _recordedValues = value; OnPropertyChanged(nameof(RecordedValues)); }
        }

        /// <summary>
        /// Not announced.
        /// </summary>
        public uint SampleRate { get; set; }

        /// <summary>The channel's own unit, else the unit of a scaled signal source.</summary>
        public string Unit
        {
            // Falls back only when the source implements IScaled; setting null brings the fallback
            // back.
            get { return _unit ?? (SignalSource as IScaled)?.Unit; }
            set { _unit = value; OnPropertyChanged(nameof(Unit)); }
        }

        public INumber Offset
        {
            get { return _offset; }
            set { _offset = value; OnPropertyChanged(nameof(Offset)); }
        }

        public INumber Position
        {
            get { return _position; }
            set { _position = value; OnPropertyChanged(nameof(Position)); }
        }

        public INumber Div
        {
            get { return _div; }
            set { _div = value; OnPropertyChanged(nameof(Div)); }
        }

        public IOscillogram ParentOscillogram { get; set; }

        public IChannel Clone()
        {
            // Shallow copy: the number objects, the recorded values collection and the parent
            // oscillogram are shared with the original.
            var clone = (Channel)MemberwiseClone();
            // The copy starts without listeners, so the original's subscribers do not hear it.
            clone.PropertyChanged = null;
            // Cleared first so the setter below neither unhooks from the original's source nor
            // keeps it, and subscribes only to the copied source.
            clone._signalSource = null;
            clone.SignalSource = SignalSource?.Clone();
            return clone;
        }

        private void SignalSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A source raising "Unit" is relayed as "SignalSource.Unit", which ChannelList does
            // not treat as a new source.
            OnPropertyChanged(nameof(SignalSource) + "." + e.PropertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

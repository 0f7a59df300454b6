using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Defines a logical channel which defines the parameters of an oscillogram curve.
    /// </summary>
    public interface IChannel : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns the curve number.
        /// </summary>
        uint Number { get; set; }

        /// <summary>
        /// Gets/sets the curve colour.
        /// </summary>
        int Color { get; set; }

        /// <summary>
        /// Colour assigned at creation; used when Color is reset.
        /// </summary>
        int DefaultColor { get; }

        /// <summary>
        /// Gets/sets the signal source.
        /// </summary>
        ISignalSource SignalSource { get; set; }

        /// <summary>
        /// Gets/sets an indication whether drawing of curve is activated.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets/sets an indication whether the signal is inverted.
        /// </summary>
        bool IsInverted { get; set; }

        /// <summary>
        /// Gets/sets an indication whether the curve is auto-scaled.
        /// </summary>
        bool IsAutoScaled { get; set; }

        /// <summary>
        /// Returns the sampled values.
        /// </summary>
        ReadOnlyCollection<IRecordedValue> RecordedValues { get; set; }

        /// <summary>
        /// Gets/sets a sample rate.
        /// </summary>
        uint SampleRate { get; set; }

        /// <summary>
        /// Gets/sets the unit.
        /// </summary>
        string Unit { get; set; }

        /// <summary>
        /// Gets/sets the Y-axis offset.
        /// </summary>
        INumber Offset { get; set; }

        /// <summary>
        /// Gets/sets the y-axis position.
        /// </summary>
        INumber Position { get; set; }

        /// <summary>
        /// Gets/sets the y-axis scale value.
        /// </summary>
        INumber Div { get; set; }

        /// <summary>
        /// Returns a new channel with the same settings, so it can be edited without changing this
        /// one.
        /// </summary>
        IChannel Clone();

        /// <summary>
        /// The oscillogram this channel belongs to; settable so the channel can be moved between
        /// oscillograms.
        /// </summary>
        IOscillogram ParentOscillogram { get; set; }
    }
}

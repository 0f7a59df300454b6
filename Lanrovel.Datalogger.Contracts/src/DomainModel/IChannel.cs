/*
 * Contract for one channel drawn as a curve: its number, variable, visibility, colour, Y scaling,
 * curve points, cursor values and device status. Scaling values come as an intern form that can be
 * set and a user form that can only be read. The Y division can also be set by slider index or by
 * user value. Two events report changes to user limits and to cursor values, and both use the
 * model's PropertyChangedEventArgs.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;

    /// <summary>
    ///  Holds the channel configuration data
    /// </summary>
    public interface IChannel
    {
        /// <summary>
        /// PropertyChangedEventArgs here resolves to the type in the enclosing
        /// Lanrovel.Datalogger.Contracts.Model namespace, not to the System.ComponentModel class,
        /// because no using directive brings that namespace in.
        /// </summary>
        event EventHandler<PropertyChangedEventArgs> UserLimitsChanged;

        event EventHandler<PropertyChangedEventArgs> CursorValuesChanged;

        /// <summary>
        /// A short, matching the field type XmlVariable uses for its channel number.
        /// </summary>
        short ChannelNumber { get; }

        IVariable Variable
        {
            get;
        }

        bool Visible
        {
            get;
            set;
        }

        bool HasCurvePoints
        {
            get;
        }
        /// <summary>
        /// use only for drawing curves not for manipulation
        /// </summary>
        CurvePoints CurvePointCollection
        {
            // A CurvePoints holds its own Y minimum and maximum, so assigning a new collection
            // also brings in that collection's extremes.
            get;
            set;
        }

        /// <summary>
        /// Used to modify curve points of sampling value matrix
        /// use only when cursor is active
        /// </summary>
        CurvePoints ModifiedCurvePointCollection
        {
            get;
            set;
        }

        Color CurveColor
        {
            get;
            set;
        }

        bool CurveInverse
        {
            get;
            set;
        }

        /// <summary>
        /// The single divergence on y axis in intern value
        /// </summary>
        double DivYInternValue
        {
            get;
            set;
        }

        double DivYUserValue
        {
            get;
        }

        double YScalePosition
        {
            get;
            set;
        }

        double UserDecimalPosition
        {
            get;
        }

        double OffsetYInternValue
        {
            get;
            set;
        }

        double OffsetYUserValue
        {
            get;
        }

        double OffsetYUserScaled
        {
            get;
        }

        int MaximumDivYSliderIndex
        {
            get;
        }

        int ActualDivYSliderIndex
        {
            get;
        }

        ReadOnlyCollection<double> PossibleDivYSliderValues
        {
            get;
        }

        ReadOnlyCollection<object> GetOriginalCurveYValues
        {
            get;
        }

        /// <summary>
        /// Nullable so a channel can report a cursor line with no value; SetCursorValues takes the
        /// line and ruler values as nullable doubles, matching this getter and RulerValue.
        /// </summary>
        double? LineValue
        {
            get;
        }

        double? RulerValue
        {
            get;
        }

        /// <summary>
        /// Typed as DeviceStatus, so reading it gives None, Offline, Deleted or ReadError rather
        /// than an error code.
        /// </summary>
        DeviceStatus Error
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable like the same-named fields of XmlVariable, so an unset range stays distinct
        /// from 0.
        /// </summary>
        double? ActualRangeMin
        {
            get;
            set;
        }

        double? ActualRangeMax
        {
            get;
            set;
        }

        double GetOriginalCurveYValue(int index);

        double GetCurveXValueByIndex(int index);

        bool GetCurveValueOkByIndex(int index);

        double GetUserCurveYValueByIndex(int index);

        bool SetDivYSliderInternValue(int index);

        void VariableUserLimitsChanged();

        void SetDivYSliderUserValue(double sliderValue);

        ReadOnlyCollection<object> SortedGetOriginalCurveYValues { get; }

        void SetCursorValues(double? lineValue, double? rulerValue);
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using TrendViewer3.Net20;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Wrapper class for TrendViewer Scale
    /// </summary>
    public class TrendYScale : IComparable
    {
        private CTVYScale scaleY = null;
        /// <summary>
        /// The channel and curve lists are filled by separate methods, and nothing here keeps them
        /// the same length.
        /// </summary>
        List<IChannel> channelAssociated = null;
        List<TrendCurve> curveAssociated = null;

        /// <summary>
        /// Wrapper class for TrendViewer Scale
        /// </summary>
        /// <param name="scaleY">Y scale instance</param>
        /// <param name="channel">The channel</param>
        /// <param name="curve">The curve</param>
        public TrendYScale(CTVYScale scaleY, IChannel channel, CTVCurve curve)
        {
            // A scale always starts with one channel and one curve. RangeMin, RangeMax and
            // DefaultAfterComma read element 0 without checking, and this keeps the channel list
            // from being empty.
            this.scaleY = scaleY;
            channelAssociated = new System.Collections.Generic.List<IChannel>();
            curveAssociated = new List<TrendCurve>();
            channelAssociated.Add(channel);
            curveAssociated.Add(new TrendCurve(curve, channel));
        }

        /// <summary>
        /// Returns true if scale has only binary channels, otherwise false
        /// </summary>
        public bool IsBinaryScale
        {
            get
            {
                // A single non-binary channel makes the whole scale linear.
                foreach (var item in channelAssociated)
                {
                    if (!Utility.IsBinaryChannel(item))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true if multiple channels are associated with the scale
        /// </summary>
        public bool HasMultipleCurves
        {
            get
            {
                // Counts associated channels, not curves.
                if (channelAssociated.Count > 1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Y scale object of chart viewer
        /// </summary>
        public CTVYScale AssociatedYScale
        {
            get { return scaleY; }
        }

        /// <summary>
        /// The associated channels on the scale
        /// </summary>
        public ReadOnlyCollection<IChannel> AssociatedChannels
        {
            // Read-only view over the live list: later additions show through, but callers cannot
            // add through it.
            get { return channelAssociated.AsReadOnly(); }
        }

        /// <summary>
        /// The associated curves on the scale
        /// </summary>
        public ReadOnlyCollection<TrendCurve> AssociatedCurves
        {
            get { return curveAssociated.AsReadOnly(); }
        }

        /// <summary>
        /// The minimum range value among the the associated channels
        /// </summary>
        public double RangeMin
        {
            get
            {
                // Lowest configured user minimum wins. For example, channels with minima -10 and 0
                // give -10.
                double min = channelAssociated[0].Variable.UserMinValue;
                if (channelAssociated.Count > 1)
                {
                    double tmpMin = 0.0;
                    for (int i = 1; i < channelAssociated.Count; i++)
                    {
                        tmpMin = channelAssociated[i].Variable.UserMinValue;
                        if (tmpMin < min)
                        {
                            min = tmpMin;
                        }
                    }
                }
                return min;
            }
        }

        /// <summary>
        /// The maximum range value among the the associated channels
        /// </summary>
        public double RangeMax
        {
            get
            {
                // Highest configured user maximum wins. For example, maxima 5 and 100 give 100.
                double max = channelAssociated[0].Variable.UserMaxValue;
                if (channelAssociated.Count > 1)
                {
                    double tmpMax = 0.0;
                    for (int i = 1; i < channelAssociated.Count; i++)
                    {
                        tmpMax = channelAssociated[i].Variable.UserMaxValue;
                        if (tmpMax > max)
                        {
                            max = tmpMax;
                        }
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Gets the default after comma value of channels associated with scale
        /// </summary>
        public int DefaultAfterComma
        {
            get
            {
                // The most digits after the comma wins, so the finest channel sets the precision.
                // For example, 1 and 3 give 3.
                int tmpDefAfterComma = channelAssociated[0].Variable.DefaultAfterComma;
                if (channelAssociated.Count > 1)
                {
                    int defAfterComma = 0;
                    for (int i = 1; i < channelAssociated.Count; i++)
                    {
                        defAfterComma = channelAssociated[i].Variable.DefaultAfterComma;
                        if (defAfterComma > tmpDefAfterComma)
                        {
                            tmpDefAfterComma = defAfterComma;
                        }
                    }
                }
                return tmpDefAfterComma;
            }
        }

        /// <summary>
        /// Minimum value of recorded data
        /// </summary>
        public double DataRangeMin
        {
            get
            {
                bool hasCurvePoints = false;
                double? dataMinRange = null;
                foreach (var item in channelAssociated)
                {
                    if (item.HasCurvePoints)
                    {
                        hasCurvePoints = true;
                        // The curve minimum is converted from internal to user units before
                        // comparing, so channels with different transforms compare on one scale.
                        double tmpMin = item.Variable.TransformInternInUser(Convert.ToDouble(item.CurvePointCollection.MinimumCurveYValue, CultureInfo.InvariantCulture));
                        // The null check seeds the running minimum with the first channel that has
                        // points.
                        if ((dataMinRange == null) || (tmpMin < dataMinRange.Value))
                        {
                            dataMinRange = tmpMin;
                        }
                    }
                }
                // If no channel has recorded points, the configured range is used instead, so an
                // empty recording still yields a range.
                if (hasCurvePoints)
                {
                    return dataMinRange.Value;
                }
                else
                {
                    return RangeMin;
                }
            }
        }

        /// <summary>
        /// Maximum value of recorded data
        /// </summary>
        public double DataRangeMax
        {
            get
            {
                bool hasCurvePoints = false;
                double? dataMaxRange = null;
                foreach (var item in channelAssociated)
                {
                    if (item.HasCurvePoints)
                    {
                        hasCurvePoints = true;
                        // Converted to user units before comparing, as for the minimum.
                        double tmpMax = item.Variable.TransformInternInUser(Convert.ToDouble(item.CurvePointCollection.MaximumCurveYValue, CultureInfo.InvariantCulture));
                        if ((dataMaxRange == null) || (tmpMax > dataMaxRange.Value))
                        {
                            dataMaxRange = tmpMax;
                        }
                    }
                }
                // Falls back to the configured maximum when nothing is recorded.
                if (hasCurvePoints)
                {
                    return dataMaxRange.Value;
                }
                else
                {
                    return RangeMax;
                }
            }
        }

        /// <summary>
        /// Returns true if associated curves of the Y scale have curve points, otherwise false
        /// </summary>
        public bool HasCurvePoints
        {
            get
            {
                // Returns true as soon as any channel has points.
                foreach (var item in AssociatedChannels)
                {
                    if (item.HasCurvePoints)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Adds another channel with the same Y scale
        /// </summary>
        /// <param name="channel"></param>
        public void AddAssociatedChannel(IChannel channel)
        {
            // Adds no curve; call AddAssociatedCurve separately to record the matching curve.
            channelAssociated.Add(channel);
        }

        /// <summary>
        /// Adds another Y scale
        /// </summary>
        /// <param name="curve">curve</param>
        /// <param name="channel">chanel</param>
        public void AddAssociatedCurve(CTVCurve curve, IChannel channel)
        {
            curveAssociated.Add(new TrendCurve(curve, channel));
        }

        /// <summary>
        /// Compare this Y Scale with other Y scale and sort it
        /// </summary>
        /// <param name="obj">Y scale instance</param>
        /// <returns>Sorting value</returns>
        public int CompareTo(object obj)
        {
            // Ordering and equality depend only on the chart scale Index. Two wrappers with the
            // same Index compare equal even if they hold different channels.
            return this.AssociatedYScale.Index.CompareTo((obj as TrendYScale).AssociatedYScale.Index);
        }

        /// <summary>
        /// Operator overloading for ==
        /// </summary>
        /// <param name="left">left term</param>
        /// <param name="right">right term</param>
        /// <returns>ture if equal otherwise false</returns>
        public static bool operator ==(TrendYScale left, TrendYScale right)
        {
            // The casts to object stop this check from calling this operator again.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
        }

        /// <summary>
        /// Operator overloading for !=
        /// </summary>
        /// <param name="left">left term</param>
        /// <param name="right">right term</param>
        /// <returns>ture if not equal otherwise false</returns>
        public static bool operator !=(TrendYScale left, TrendYScale right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Operator overloading for less than
        /// </summary>
        /// <param name="left">left term</param>
        /// <param name="right">right term</param>
        /// <returns>ture if left is less than right else false</returns>
        public static bool operator <(TrendYScale left, TrendYScale right)
        {
            return TrendYScale.Compare(left, right) < 0;
        }

        /// <summary>
        /// Operator overloading for greater than
        /// </summary>
        /// <param name="left">left term</param>
        /// <param name="right">right term</param>
        /// <returns>ture if left is greater than right else false</returns>
        public static bool operator >(TrendYScale left, TrendYScale right)
        {
            return TrendYScale.Compare(left, right) > 0;
        }

        /// <summary>
        /// Implements the equality comparison method
        /// </summary>
        /// <param name="left">left term</param>
        /// <param name="right">right term</param>
        /// <returns>0 if both objects are same</returns>
        public static int Compare(TrendYScale left, TrendYScale right)
        {
            // Null sorts before any instance, and two nulls compare equal.
            if ((object)left == (object)right)
                return 0;
            else if ((object)left == null)
                return -1;
            else
                return left.CompareTo(right);
        }

        /// <summary>
        /// Implements the equality comparison method
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>True if both objects are equal</returns>
        public override bool Equals(object obj)
        {
            TrendYScale y = obj as TrendYScale;
            if ((object)y == null)
                return false;
            // Equal exactly when both scales share the same Index.
            return (this.CompareTo(y) == 0);
        }

        /// <summary>
        /// implemented to convey that the CompareTo method determines equality
        /// </summary>
        /// <returns>hash value of the scale Index</returns>
        public override int GetHashCode()
        {
            return this.AssociatedYScale.Index.GetHashCode();
        }
    }
}

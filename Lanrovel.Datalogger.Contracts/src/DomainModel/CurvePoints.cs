/*
 * Collects the points of one curve and tracks the smallest and largest Y value as points are
 * added. Each Y value is converted to the type given to the constructor, using the invariant
 * culture, and compared through IComparable, so min and max are held as that type boxed in object.
 * Clear empties the points and drops both extremes, so the next AddCurvePoint sets them again from
 * scratch.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;

    public class CurvePoints
    {
        private Collection<CurvePoint> curvePoints;
        /// <summary>
        /// Both extremes start null and change only in AddCurvePoint and Clear, not when the
        /// CurvePoint setter swaps in a different collection.
        /// </summary>
        private object maxCurveYValue;
        private object minCurveYValue;
        private Type variableDataType;

        public Collection<CurvePoint> CurvePoint
        {
            get
            {
                return this.curvePoints;
            }

            set
            {
                this.curvePoints = value;
            }
        }

        public CurvePoints(Type varDataType)
        {
            this.variableDataType = varDataType;
            this.curvePoints = new Collection<CurvePoint>();

            this.maxCurveYValue = null;
            this.minCurveYValue = null;
        }

        public int Count
        {
            get
            {
                return this.curvePoints.Count;
            }
        }

        public CurvePoint this[int index]
        {
            get
            {
                // An index past the end returns null instead of throwing, while a negative index
                // still reaches the collection, which throws.
                if (index > this.curvePoints.Count - 1)
                {
                    return null;
                }

                return this.curvePoints[index];
            }
        }

        public object MinimumCurveYValue
        {
            get
            {
                return this.minCurveYValue;
            }
        }

        public object MaximumCurveYValue
        {
            get
            {
                return this.maxCurveYValue;
            }
        }

        public void AddCurvePoint(CurvePoint curvePoint)
        {
            this.curvePoints.Add(curvePoint);

            // The point is already in the collection at this step, so if the conversion throws,
            // the point stays while min and max are left unchanged.
            object objValue = Convert.ChangeType(curvePoint.ValueY, this.variableDataType, CultureInfo.InvariantCulture);

            // Update Max.
            if (this.maxCurveYValue == null || this.minCurveYValue == null)
            {
                // The first point after construction or Clear sets both extremes. For example,
                // adding Y values 3, 7 and 1 gives min and max 3, then max 7, then min 1.
                this.maxCurveYValue = objValue;
                this.minCurveYValue = objValue;
            }
            else
            {
                // Only strict comparisons replace an extreme, so a value equal to the current max
                // or min leaves it unchanged.
                IComparable cobjValue = (IComparable)objValue;

                if (((IComparable)this.maxCurveYValue).CompareTo(cobjValue) < 0)
                {
                    this.maxCurveYValue = objValue;
                }

                if (((IComparable)this.minCurveYValue).CompareTo(cobjValue) > 0)
                {
                    this.minCurveYValue = objValue;
                }
            }
        }

        /// <summary>
        /// Removes the points and resets min and max, so the next point sets them again.
        /// </summary>
        public void Clear()
        {
            this.curvePoints.Clear();
            this.maxCurveYValue = null;
            this.minCurveYValue = null;
        }
    }
}

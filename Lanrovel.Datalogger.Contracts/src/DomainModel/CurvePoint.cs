/*
 * Holds one curve sample: untyped X and Y values plus a validity flag, all set only in the
 * constructor and exposed read-only.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class CurvePoint
    {
        private object valueX;
        /// <summary>
        /// CurvePoints.AddCurvePoint converts this to its variable data type and throws if it
        /// can't, so an unconvertible Y fails there, not here.
        /// </summary>
        private object valueY;
        private bool valueOk;

        #region Constructor

        /// <summary>
        /// Marks the point as valid by passing true for valueOk.
        /// </summary>
        public CurvePoint(object valueX, object valueY)
            : this(valueX, valueY, true)
        {
        }

        public CurvePoint(object valueX, object valueY, bool valueOk)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueOk = valueOk;
        }

        #endregion

        #region Properties

        public object ValueX
        {
            get
            {
                return this.valueX;
            }
        }

        public object ValueY
        {
            get
            {
                return this.valueY;
            }
        }

        public bool ValueOk
        {
            get
            {
                return this.valueOk;
            }
        }

        #endregion
    }
}

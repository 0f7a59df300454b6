using System.Collections.Generic;

namespace Lanrovel.Datalogger.Core.HelperClasses
{
    /// <summary>
    /// Counts number of linear and binary scales
    /// </summary>
    public class ScaleCount
    {
        private List<TrendYScale> listScales;
        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, so every count reflects later
        /// changes to that list.
        /// </summary>
        internal ScaleCount(List<TrendYScale> listScales)
        {
            this.listScales = listScales;
        }

        /// <summary>
        /// Implicit conversion operator, scaleCount to int
        /// </summary>
        /// <param name="scaleCount"></param>
        /// <returns></returns>
        public static implicit operator int(ScaleCount scaleCount)
        {
            // Same value as ToValue, so a ScaleCount can be used wherever an int is expected.
            return scaleCount.listScales.Count;
        }

        /// <summary>
        /// Returns count value
        /// </summary>
        /// <returns></returns>
        public int ToValue()
        {
            return this.listScales.Count;
        }

        /// <summary>
        /// Returns number of linear scales
        /// </summary>
        public int LinearScale
        {
            // Each scale is either binary or not, so LinearScale plus BinaryScale always equals
            // the total count.
            get
            {
                int linearScales = 0;
                foreach (var item in listScales)
                {
                    if (!item.IsBinaryScale)
                    {
                        linearScales++;
                    }
                }
                return linearScales;
            }
        }

        /// <summary>
        /// Returns number of binary scales
        /// </summary>
        public int BinaryScale
        {
            get
            {
                int binaryScales = 0;
                foreach (var item in listScales)
                {
                    if (item.IsBinaryScale)
                    {
                        binaryScales++;
                    }
                }
                return binaryScales;
            }
        }
    }
}

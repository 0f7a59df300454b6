/*
 * Preview of a GDC file that can hold several numbered parameter sets; sets are appended through
 * Add and exposed only as an enumeration.
 */
using System.Collections.Generic;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    internal class ParameterFileInfoGdc : ParameterFileInfoBase
    {
        public IEnumerable<ParameterSetGdc> ParameterSets => this.parameterSets;

        private readonly List<ParameterSetGdc> parameterSets = new List<ParameterSetGdc>();

        public void Add(ParameterSetGdc parameterSetGdc)
        {
            this.parameterSets.Add(parameterSetGdc);
        }

        /// <summary>
        /// Sums the value counts of every added set, so with no sets the total is zero.
        /// </summary>
        public override int ParameterValueCount
        {
            get
            {
                int count = 0;
                foreach (ParameterSetGdc parameterSetGdc in ParameterSets)
                {
                    count += parameterSetGdc.ParameterValueCount;
                }
                return count;
            }
        }
    }
}

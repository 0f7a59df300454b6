/*
 * One numbered parameter set from a GDC file, mapping each parameter id to its raw value; the
 * count is the number of entries.
 */
using Lanrovel.Model.Parameter;
using System.Collections.Generic;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    internal class ParameterSetGdc
    {
        public ParameterSetGdc(int number)
        {
            Number = number;
        }

        public int Number { get; private set; }

        public Dictionary<ParameterId, object> Values = new Dictionary<ParameterId, object>();

        public int ParameterValueCount => Values.Count;
    }
}

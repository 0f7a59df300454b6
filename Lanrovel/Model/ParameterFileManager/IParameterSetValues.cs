using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Model.ParameterFileManager
{
    /// <summary>
    /// The values of one parameter set of a file, evaluated for a device.
    /// </summary>
    public interface IParameterSetValues
    {
        int Number { get; }

        ReadOnlyCollection<IParameterValue> ParameterValues { get; }

        ReadOnlyCollection<IParameterValue> ValidParameterValues { get; }

        ReadOnlyCollection<IParameterValue> InvalidParameterValues { get; }

        IDictionary<ParameterId, object> UnknownParameterValues { get; }

        ReadOnlyCollection<object> AllImportedParameters { get; }
    }
}

/*
 * Holds one parameter set built from a safety option description. The set can be created, reset or
 * removed, and its checksum and values can be read. Values can be set singly or in bulk and looked
 * up by parameter. A candidate value can be verified as a string, object or parameter value, and a
 * display status is reported for each parameter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface ISafetyParameterManager
    {
        OperationResult CreateParameterset(ISafetyOptionDescription description);

        bool HasParameterset { get; }

        /// <summary>
        /// Reset the parameter set to the default values
        /// </summary>
        OperationResult ResetParameterset();

        void RemoveParameterset();

        Checksum ParametersetChecksum { get; }

        /// <summary>
        /// Get all parameter values.
        /// </summary>
        ReadOnlyCollection<IParameterValue> ParameterValues { get; }

        void SetParameterValue(IParameterValue value);

        void SetParameterValues(IEnumerable<IParameterValue> values);

        IParameterValue GetParameterValue(ISafetyParameter parameter);

        bool VerifyParameterValue(ISafetyParameter parameter, string value);
        bool VerifyParameterValue(ISafetyParameter parameter, object value);
        bool VerifyParameterValue(ISafetyParameter parameter, IParameterValue parameterValue);

        ParameterDisplayState GetParameterDisplayStatus(ISafetyParameter parameter);
    }
}

/*
 * Holds the result of a load without allowing changes: the constructor sets the parameter values
 * and both safety option versions once, and they are then exposed through getters with private
 * setters.
 */
using System;
using System.Collections.ObjectModel;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.ParametersetManager
{
    internal class ParametersetDump : IParametersetDump
    {
        public ParametersetDump(ReadOnlyCollection<IParameterValue> parameterValues,
            Version safetyOptionVersion, Version safetyOptionInternalVersion)
        {
            ParameterValues = parameterValues;
            SafetyOptionVersion = safetyOptionVersion;
            SafetyOptionInternalVersion = safetyOptionInternalVersion;
        }

        public ReadOnlyCollection<IParameterValue> ParameterValues { get; private set; }
        public Version SafetyOptionVersion { get; private set; }
        public Version SafetyOptionInternalVersion { get; private set; }
    }
}

/*
 * Declares an internal contract that turns a parameter and one of its values into a list of
 * values.
 */
using System.Collections.Generic;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.Parameter.Dependencies
{
    internal interface IDependency
    {
        List<IParameterValue> Execute(ParameterBase parameter, IParameterValue parameterValue);
    }
}

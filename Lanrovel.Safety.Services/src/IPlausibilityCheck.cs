/*
 * Checks parameter values for plausibility, either returning the errors or starting a check that
 * returns nothing.
 */
using System.Collections.Generic;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IPlausibilityCheck
    {
        OperationResult<PlausibilityErrorCollection> CheckPlausibility(IEnumerable<IParameterValue> parameterValues);

        void StartPlausibilityCheck(IEnumerable<IParameterValue> parameterValues);
    }
}

using System.Collections.Generic;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// The grid layout of a compare list, which also pairs a value with its reference.
    /// </summary>
    public interface IParameterCompareListController
    {
        IParameterValue FindPartner(IParameterValue parameterValue, IEnumerable<IParameterValue> referenceValues);
    }
}

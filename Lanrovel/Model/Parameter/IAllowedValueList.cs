using System.Collections.Generic;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// A value chosen from a list of allowed values with texts.
    /// </summary>
    public interface IAllowedValueList : IParameterOption
    {
        IDictionary<IParameterValue, string> AllowedValues { get; }

        int StringLength { get; }
    }
}

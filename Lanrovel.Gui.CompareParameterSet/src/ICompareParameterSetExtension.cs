using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// A device add-in's function strategy that gives its own compare list for index parameters.
    /// </summary>
    public interface ICompareParameterSetExtension : IFunctionStrategy
    {
        IParameterCompareListController GetParameterCompareListController();
    }
}

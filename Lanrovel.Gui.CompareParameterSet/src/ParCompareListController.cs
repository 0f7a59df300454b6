using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// The compare list of devices whose parameters are shown with their address and display
    /// code (the add-ins of the i500 and i400 give it): the index list, with the compare page
    /// showing the address and display code beside it.
    /// </summary>
    public class ParCompareListController : IndexCompareListController, IFunctionStrategy
    {
        public object Context { get; set; }
    }
}

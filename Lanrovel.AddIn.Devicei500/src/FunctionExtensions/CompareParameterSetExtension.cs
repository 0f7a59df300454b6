/*
 * Hands out a fresh ParCompareListController each time a parameter compare list controller is
 * requested.
 */
namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using Lanrovel.Gui.CompareParameterSet;

    public class CompareParameterSetExtension : ICompareParameterSetExtension
    {
        public object Context { get; set; }

        public IParameterCompareListController GetParameterCompareListController()
        {
            return new ParCompareListController();
        }
    }
}

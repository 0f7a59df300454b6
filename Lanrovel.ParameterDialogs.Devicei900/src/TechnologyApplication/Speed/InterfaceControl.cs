/*
 * Supplies the common interface control base with fixed settings for speed control: a numeric id,
 * two text keys, a 100x100 image, and the integers 22 through 27.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Common;

    public class InterfaceControl : Common.InterfaceControl
    {
        #region Constructors and Destructors

        public InterfaceControl()
            : base(20528, "PdIdTechnologyApplicationSpeedControl", "PdIdSpeedSignalFlow", Resource.ic_ta_speed_control_100x100, new System.Collections.Generic.List<int>{ 22, 23, 24, 25, 26, 27 })
        {
        }

        #endregion
    }
}

/*
 * Dialog page with no logic of its own; its designer controls bind parameters I4007:1–3 and I6078
 * to parameterMonitorComponent.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CurrentMonitoringForOverload
{
    using Lanrovel.Gui.ParameterDialogs;

    public partial class CurrentMonitoringForOverload : ParameterDialogBase
    {
        #region Constructor

        #region Public Constructors

        public CurrentMonitoringForOverload()
        {
            this.InitializeComponent();
        }

        #endregion

        #endregion
    }
}

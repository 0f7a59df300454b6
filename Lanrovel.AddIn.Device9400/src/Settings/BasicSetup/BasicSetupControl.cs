/*
 * A ParameterDialogBase page whose parameter controls and expandable panels are built by
 * InitializeComponent.
 */
#region Using directives

using System;
using Lanrovel.Gui.ParameterDialogs;

#endregion

namespace Lanrovel.AddIn.Device9400.Settings.BasicSetup
{
    [CLSCompliant(false)]
    public partial class BasicSetupControl : ParameterDialogBase {
        public BasicSetupControl() {
            // Creates every ParameterControl, sets its ParameterId and binds it to
            // parameterMonitorComponent before the page is used.
            InitializeComponent();
        }
    }
}

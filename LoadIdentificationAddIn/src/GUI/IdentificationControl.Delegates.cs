/*
 * Declares private delegate types for the partial IdentificationControl class: two that take one
 * bool, and two callbacks whose parameters are a sender plus FinishedEventArgs or
 * ProgressReportEventArgs.
 */
using System.Resources;

using ZedGraph;

using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Model.ProjectManager;
using System.Security.Policy;
using System.Windows.Forms.VisualStyles;

namespace LoadIdentificationAddIn.GUI
{
    public partial class IdentificationControl : System.Windows.Forms.UserControl, Lanrovel.Model.AddInManagement.IAddInControl
    {
        #region Members

        /// <summary>
        /// Both invokers take one bool. Because they are separate delegate types, an instance of
        /// one cannot be assigned to the other even though their signatures match.
        /// </summary>
        delegate void AxisChoiceOnOffInvoker(bool OnOff);
        /// <summary>
        /// It is declared without an access modifier, so as a nested type it is private to
        /// IdentificationControl, like the callbacks below.
        /// </summary>
        delegate void ExcitationChoiceOnOffInvoker(bool OnOff);

        /// <summary>
        /// Delegates, um IdentFinished abzuarbeiten...
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private delegate void OnIdentFinishedCallback(object sender, FinishedEventArgs e);

        /// <summary>
        /// Delegates, um IdentProgressChanged abzuarbeiten...
        /// </summary>
        /// <param name="e"></param>
        /// <param name="sender"></param>
        private delegate void OnIdentProgressChangedCallback(object sender, ProgressReportEventArgs e);

        #endregion

    }
}

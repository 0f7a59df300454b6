/*
 * Serves as a navigation page among the motion parameter dialogs. Initialize passes the device and
 * container to the base class, sets up the shared navigation control under the id "PdIdMotion",
 * and stores a dialog id in the Tag of each of the three link labels. The designer routes every
 * link label's click to one handler, which passes that Tag to the container's NavigateTo, so a
 * label can only navigate after Initialize has run.
 */
#region Using

using System.Windows.Forms;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;

#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.MotionCiAAdvanced
{
    /// <summary>
    /// Main Navigation Dialog for Motion setting of ciA402 Motion
    /// </summary>
    public partial class MotionControl : ParameterDialogBase
    {
        #region construction

        /// <summary>
        /// Constructor
        /// </summary>
        public MotionControl()
        {
            InitializeComponent();
        }

        #endregion construction

        #region Dialog operation

        /// <summary>
        /// Initialise dialog
        /// </summary>
        /// <param name="device"></param>
        /// <param name="description"></param>
        /// <param name="container"></param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Initialize navigationControl
            navigationControl1.Initialize(device, container, "PdIdMotion", new Defines().GetMainDialogs(device));

            // The Tag holds the id passed to NavigateTo on click, and the same id supplies the
            // visible text, so both must be changed together when a target is changed; a label
            // left without a Tag does nothing when clicked.
            linkLabelHoming.Tag = "PdIdHoming";
            linkLabelHoming.Text = Defines.GetDisplayName("PdIdHoming");

            linkLabelLimits.Tag = "PdIdLimits";
            linkLabelLimits.Text = Defines.GetDisplayName("PdIdLimits");

            linkLabelPositionController.Tag = "PdIdMotionPositionController";
            linkLabelPositionController.Text = Defines.GetDisplayName("PdIdMotionPositionController");

        }

        #endregion Dialog operation

        #region Events

        /// <summary>
        /// Event handler for linklables click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicks with no sender, a sender that is not a LinkLabel, or a label without a Tag
            // are ignored rather than raising an exception.
            if (sender == null) return;

            LinkLabel linklabel = sender as LinkLabel;
            if (linklabel == null) return;
            if (linklabel.Tag == null) return;

            this.ParameterDialogContainer.NavigateTo(linklabel.Tag.ToString());

        }

        #endregion Events
    }
}

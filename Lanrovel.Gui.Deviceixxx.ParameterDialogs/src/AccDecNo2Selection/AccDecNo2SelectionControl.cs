/*
 * Shows the ACC/DEC#2 selection parameter dialog: the designer part builds the static labels, the
 * diagram picture, three parameter controls and three LED controls, all bound to the shared
 * parameterMonitorComponent. Initialize then overwrites several label texts with names looked up
 * for the connected device through Defines, using the IndexId fields at the end of the class. The
 * link handlers send the dialog container to other dialogs by their string id. The constructor
 * must run before Initialize, because Initialize writes to controls that only exist after
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AccDecNo2Selection
{
    /// <summary>
    /// User control representing ACC/DEC#2 Selection
    /// </summary>
    public partial class AccDecNo2SelectionControl : ParameterDialogBase
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AccDecNo2SelectionControl()
        {
            // Creates the child controls and applies the resource texts, which Initialize later
            // reads and replaces.
            InitializeComponent();
        }
        #endregion

        #region Method

        /// <summary>
        /// Will be called after creation of the user control, before adding it to the parameter dialog container 
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base call comes first; the link handlers below use ParameterDialogContainer,
            // which this control never assigns itself.
            base.Initialize(device, description, container);

            //linkLabel for Acceleration by deceleration and frequencies
            linkLabelAccelerationDecelerationAndFrequencyLimits.Text = Defines.GetDisplayName("PdIdAccelerationDecelerationAndFrequencyLimits");

            //Strings for Example
            labelExample1.Text = string.Format(CultureSettings.RegionalSettings, labelExample1.Text, Defines.GetParameterDisplayName(device, Pd_MinimumFrequencyLimitation), Defines.GetParameterDisplayName(device, Pd_MaximumFrequencyLimitation));
            // The label texts loaded by the designer serve as format strings, so each label's
            // placeholders {0} and {1} take the two parameter display names passed here. The same
            // applies to labelExample1 above.
            labelExample2.Text = string.Format(CultureSettings.RegionalSettings, labelExample2.Text, Defines.GetParameterDisplayName(device, Pd_AccelerationTime), Defines.GetParameterDisplayName(device, Pd_DecelerationTime));

            //DiagramLabels
            parameterDialogLabelFrequencyOutput.Text = Defines.GetParameterDisplayName(device, Pd_MonitorFrequencyOutput);
            // The numbers 50, 53 and 71 are values of Pd_RampOutputValue, and each diagram label
            // shows the device's name for its value. The input and output labels are not set here
            // and keep their resource text.
            parameterDialogLabelRunning.Text = Defines.GetParameterValueName(device, Pd_RampOutputValue, 50);
            parameterDialogLabelStopActive.Text = Defines.GetParameterValueName(device, Pd_RampOutputValue, 53);
            parameterDialogLabelActualSpeedEqual0.Text = Defines.GetParameterValueName(device, Pd_RampOutputValue, 71);
        }
        #endregion

        #region LinkLabels Navigate to other Dialog
        //--------------------------------------------------------------------
        /// <summary>
        /// link to Acceleration/Deceleration Dialog
        /// </summary>
        private void linkLabelAccelerationDecelerationAndFrequencyLimits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same dialog id that supplied this link's text in Initialize.
            ParameterDialogContainer.NavigateTo("PdIdAccelerationDecelerationAndFrequencyLimits");
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// link to Function Input/Output Dialog
        /// </summary>
        private void parameterControl_2631_001_LinkClicked(object sender, EventArgs e)
        {
            // The designer attaches this handler to parameterControl_2631_002's LinkClicked event.
            ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// link to Function Input/Output Dialog
        /// </summary>
        private void parameterControl_2631_008_LinkClicked(object sender, EventArgs e)
        {
            // Goes to the same dialog as the other two parameter-control links.
            ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        //--------------------------------------------------------------------
        /// <summary>
        /// link to Function Input/Output Dialog
        /// </summary>
        private void parameterControl_2631_039_LinkClicked(object sender, EventArgs e)
        {
            // Handles parameterControl_2631_039 and goes to the same function and I/O setup
            // dialog.
            ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }
        #endregion

        #region Parameter ID's

        //--------------------------------------------------------------------
        private static readonly IndexId Pd_MinimumFrequencyLimitation = new IndexId(10519, 0);
        //--------------------------------------------------------------------
        private static readonly IndexId Pd_MaximumFrequencyLimitation = new IndexId(10520, 0);
        //--------------------------------------------------------------------
        private static readonly IndexId Pd_AccelerationTime = new IndexId(10521, 0);
        //--------------------------------------------------------------------
        private static readonly IndexId Pd_DecelerationTime = new IndexId(10522, 0);
        //--------------------------------------------------------------------
        private static readonly IndexId Pd_RampOutputValue = new IndexId(9780, 2);
        //--------------------------------------------------------------------
        private static readonly IndexId Pd_MonitorFrequencyOutput = new IndexId(11741, 0);
        #endregion
    }
}

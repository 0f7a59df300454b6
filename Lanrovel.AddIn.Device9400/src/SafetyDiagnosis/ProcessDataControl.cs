/*
 * Shows a block of safety process-data parameter displays for one device, all fed by one parameter
 * monitor component. Initialize binds that monitor to the device and shows or hides each group
 * heading label depending on whether the device defines the parameters under it; the parameter
 * displays themselves are not hidden here. StartControl and StopControl only start and stop the
 * monitor, which the owning control calls when this tab is selected or left.
 */
using System.Windows.Forms;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    public partial class ProcessDataControl : UserControl, IDiagnosisMonitorControl
    {
        /// <summary>
        /// Shared, immutable identifiers, used only for the existence checks in Initialize.
        /// </summary>
        private static readonly CodeId ParameterCode15388_0 = new CodeId(15388, 0);
        private static readonly CodeId ParameterCode15381_0 = new CodeId(15381, 0);
        private static readonly CodeId ParameterCode15382_0 = new CodeId(15382, 0);
        private static readonly CodeId ParameterCode15822_0 = new CodeId(15822, 0);
        private static readonly CodeId ParameterCode15821_0 = new CodeId(15821, 0);
        private static readonly CodeId ParameterCode15344_1 = new CodeId(15344, 1);
        private static readonly CodeId ParameterCode15344_2 = new CodeId(15344, 2);
        private static readonly CodeId ParameterCode15312_0 = new CodeId(15312, 0);
        private static readonly CodeId ParameterCode15204_0 = new CodeId(15204, 0);

        public ProcessDataControl()
        {
            InitializeComponent();
        }

        public void Initialize(IDevice device)
        {
            parameterMonitorComponent.Initialize(device);

            // A heading shows if any one of its parameters exists. For example, a device defining
            // only C15381:0 still gets labelPdss, while one defining none of the three hides it.
            if (Defines.ExistsParameter(device, ParameterCode15388_0) ||
                Defines.ExistsParameter(device, ParameterCode15381_0) ||
                Defines.ExistsParameter(device, ParameterCode15382_0)
            )
            {
                labelPdss.Visible = true;
            }
            else
            {
                labelPdss.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterCode15822_0) ||
                Defines.ExistsParameter(device, ParameterCode15821_0)
            )
            {
                labelSs1Ss2.Visible = true;
            }
            else
            {
                labelSs1Ss2.Visible = false;
            }

            // The two subindexes of 15344 are checked separately, so the positive and negative
            // labels can differ for the same device.
            if (Defines.ExistsParameter(device, ParameterCode15344_1))
            {
                labelSdiPos.Visible = true;
            }
            else
            {
                labelSdiPos.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterCode15344_2))
            {
                labelSdiNeg.Visible = true;
            }
            else
            {
                labelSdiNeg.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterCode15312_0))
            {
                labelSos.Visible = true;
            }
            else
            {
                labelSos.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterCode15204_0))
            {
                labelSli.Visible = true;
            }
            else
            {
                labelSli.Visible = false;
            }
        }

        public Control DiagnosisMonitorControl
        {
            get { return this; }
        }

        /// <summary>
        /// Starts only the monitor. The designer binds every parameter display to it, so all of
        /// them refresh together.
        /// </summary>
        public void StartControl()
        {
            parameterMonitorComponent.Start();
        }

        public void StopControl()
        {
            parameterMonitorComponent.Stop();
        }
    }
}

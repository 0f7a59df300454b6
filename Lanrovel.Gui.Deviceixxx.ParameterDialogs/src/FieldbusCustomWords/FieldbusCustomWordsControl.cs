/*
 * Shows a device's fieldbus custom word parameters, bit LEDs and invert-bit controls, all bound to
 * one shared parameter monitor component. After the constructor builds the controls, Initialize
 * must run: it binds that monitor to the device, stores the dialog container, fills labels with
 * the device's parameter display names, and prepares a link to another dialog page. Clicking the
 * link asks the stored container to navigate to the page id kept in the link's Tag.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords
{
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using System.Windows.Forms;

    public partial class FieldbusCustomWordsControl : UserControl
    {
        /// <summary>
        /// Used twice: to look up the link's display text and as the navigation target.
        /// </summary>
        private const string DigitalOutputsPageId = "PdIdDigitalOutputAndRelayOutputConfiguration";

        public FieldbusCustomWordsControl()
        {
            InitializeComponent();
        }

        public void Initialize(IDevice device, IParameterDialogContainer parameterDialogContainer)
        {
            this.myDevice = device;
            // Every designer-created control references this one monitor, so binding it here
            // connects all of them to the device at once.
            this.parameterMonitorComponent.Initialize(this.myDevice);
            // Stored for the link handler, which calls NavigateTo on it, so Initialize must run
            // before any click.
            this.ParameterDialogContainer = parameterDialogContainer;

            // Labels 7 to 24 take, in order, the names of 400A:1, 2634:10 through 2634:25, and
            // 400A:2.
            this.parameterDialogLabel7.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId400ASub1);
            this.parameterDialogLabel8.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub10);
            this.parameterDialogLabel9.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub11);
            this.parameterDialogLabel10.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub12);
            this.parameterDialogLabel11.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub13);
            this.parameterDialogLabel12.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub14);
            this.parameterDialogLabel13.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub15);
            this.parameterDialogLabel14.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub16);
            this.parameterDialogLabel15.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub17);
            this.parameterDialogLabel16.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub18);
            this.parameterDialogLabel17.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub19);
            this.parameterDialogLabel18.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub20);
            this.parameterDialogLabel19.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub21);
            this.parameterDialogLabel20.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub22);
            this.parameterDialogLabel21.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub23);
            this.parameterDialogLabel22.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub24);
            this.parameterDialogLabel23.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId2634Sub25);
            this.parameterDialogLabel24.Text = Defines.GetParameterDisplayNameAfterColon(this.myDevice, ParameterId400ASub2);

            // Only this label's visibility follows whether the device has parameter 0x4008 sub 5.
            this.parameterDialogLabelCustomControlWord5.Visible = Defines.ExistsParameter(device, new IndexId(0x4008, 5));

            this.linkLabelDigitalOutputs.Text = Defines.GetDisplayName(DigitalOutputsPageId);
            this.linkLabelDigitalOutputs.Tag = DigitalOutputsPageId;
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel linkLabel = sender as LinkLabel;
            // Returns without navigating when the sender is not a LinkLabel or has no Tag.
            if (linkLabel == null || linkLabel.Tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }
    }
}

/*
 * Shows the diagnostic values of one drive axis: read-only parameter displays, trends,
 * thermometers, status LEDs and an error code with its text, all fed by one shared parameter
 * monitor. Initialize binds that monitor to a device, hands the LEDs their parameter and checks
 * once whether parameter 0x284F, shifted by the monitor offset, exists. That check sets
 * supportsErrorCodes, which decides whether the 0x603F handler or the 0x284F handler fills the
 * error fields, and which of their controls are visible. Start and Stop switch monitoring on and
 * off. The remaining handlers react to monitor results and open the device help topic for error
 * codes.
 */
using Lanrovel.Engineering;
using Lanrovel.AddIn.DeviceI700.Properties;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ServiceDataUpload;
using DorsaVo;
using Unity;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.AddIn.DeviceI700
{
    public partial class DiagnosisAxisControl : UserControl
    {
        #region Dependency-injection

        /// <summary>
        /// Lazily injected service; GetParameter and CheckParameterI0x284F read it through this
        /// property, not the field.
        /// </summary>
        [Dependency]
        [Browsable(false)]
        public IIndexParameterManager IndexParameterManager
        {
            get
            {
                // Asks SystemManager to inject services into this instance only while the field is
                // still null and the system is initialized; otherwise the field is returned as it
                // is, which may be null.
                if (SystemManager.IsInitialized && (indexParameterManager == null))
                {
                    SystemManager.InjectServices(this);
                }
                return indexParameterManager;
            }
            set
            {
                indexParameterManager = value;
            }
        }

        /// <summary>
        /// Same lazy injection as IndexParameterManager; ShowErrorText uses it to fetch the device
        /// description that holds the error texts.
        /// </summary>
        [Dependency]
        [Browsable(false)]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (SystemManager.IsInitialized && (lxdDescriptionManager == null))
                {
                    SystemManager.InjectServices(this);
                }
                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }

        #endregion Dependency-injection

        /// <summary>
        /// Backing fields for the two injected properties.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        private ILxdDescriptionManager lxdDescriptionManager;

        /// <summary>
        /// Stays null until Initialize; the help handlers return early while it is null.
        /// </summary>
        private IDevice device = null;
        /// <summary>
        /// Starts as true and is overwritten by Initialize; exactly one of the 0x603F and 0x284F
        /// handlers acts on it, the other returns at once.
        /// </summary>
        private bool supportsErrorCodes = true;
        /// <summary>
        /// Help topic passed to the device help provider by every help handler.
        /// </summary>
        private const int ErrorCodesTopicId = 904000;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosisAxisControl"/> class.
        /// </summary>
        public DiagnosisAxisControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the host properties.
        /// </summary>
        internal void Initialize(IDevice context)
        {
            this.device = context;
            // The monitor is bound to the device first, so the parameter controls wired to it in
            // the designer can resolve their ids against it.
            parameterMonitorComponent.Initialize(this.device);
            parameteMultiplicationControlTorqueValue.Initialize();
            parameterMultiplicationControlTargetTorque.Initialize();

            // Resolves "I0x6041" to index 0x6041 plus the current offset, subindex 0; the result
            // may be null, and all nine LEDs share it.
            IParameter ledControlParameter = this.GetParameter(parameterValueComponentI0x6041.ParameterId);

            ledControlWarningActive.Initialize(ledControlParameter);
            ledControlNotReadyToSwitchOn.Initialize(ledControlParameter);
            ledControlSwitchedOnDisabled.Initialize(ledControlParameter);
            ledControlReadyToSwitchOn.Initialize(ledControlParameter);
            ledControlSwitchedOn.Initialize(ledControlParameter);
            ledControlOperationEnabled.Initialize(ledControlParameter);
            ledControlQuickStopActive.Initialize(ledControlParameter);
            ledControlSafeTorqueOff.Initialize(ledControlParameter);
            ledControlFault.Initialize(ledControlParameter);

            // Also switches the visibility of the error code fields and the 0x603F display, so it
            // must run after the designer has created those controls.
            this.supportsErrorCodes = this.CheckParameterI0x284F();
        }

        /// <summary>
        /// Starts the monitoring.
        /// </summary>
        internal void Start()
        {
            this.parameterMonitorComponent.Start();
        }

        /// <summary>
        /// Stops the monitoring.
        /// </summary>
        internal void Stop()
        {
            this.parameterMonitorComponent.Stop();
        }

        /// <summary>
        /// GetParameter and CheckParameterI0x284F add this offset to every index while Initialize
        /// runs, so it must be set before Initialize for them to use it.
        /// </summary>
        public void SetOffset(int value)
        {
            this.parameterMonitorComponent.Offset = value;
        }

        void parameterValueComponentI0x6041_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The LEDs only show a value that came from the device and is verified; an error, a
            // missing value or an offline value turns every LED off.
            if ((e.ParameterResult != null) &&
            (!e.ParameterResult.HasError) &&
            (e.ParameterResult.ParameterValue != null) &&
            (e.ParameterResult.ParameterValue.IsVerified) &&
            (e.ParameterResult.ParameterValue.Value != null) &&
            (e.ParameterResult.DataSource == ParameterValueDataSource.Device))
            {
                // Example: 0x0027 gives 0x27 under mask 0x6F, so only Operation Enabled lights;
                // bit 0x8000 clear also lights Safe Torque Off. The masks match the BitExpression
                // strings in the designer.
                UInt16 value = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                this.ledControlWarningActive.LedState = ((value & 0x0080) == 0x0080);
                this.ledControlNotReadyToSwitchOn.LedState = ((value & 0x4F) == 0x0000);
                this.ledControlSwitchedOnDisabled.LedState = ((value & 0x4F) == 0x0040);
                this.ledControlReadyToSwitchOn.LedState = ((value & 0x6F) == 0x0021);
                this.ledControlSwitchedOn.LedState = ((value & 0x6F) == 0x0023);
                this.ledControlOperationEnabled.LedState = ((value & 0x6F) == 0x0027);
                this.ledControlQuickStopActive.LedState = ((value & 0x6F) == 0x0007);
                this.ledControlSafeTorqueOff.LedState = ((value & 0x8000) == 0x0000);
                this.ledControlFault.LedState = ((value & 0x4F) == 0x0008);
            }
            else
            {
                this.ledControlWarningActive.LedState = false;
                this.ledControlNotReadyToSwitchOn.LedState = false;
                this.ledControlSwitchedOnDisabled.LedState = false;
                this.ledControlReadyToSwitchOn.LedState = false;
                this.ledControlSwitchedOn.LedState = false;
                this.ledControlOperationEnabled.LedState = false;
                this.ledControlQuickStopActive.LedState = false;
                this.ledControlSafeTorqueOff.LedState = false;
                this.ledControlFault.LedState = false;
            }
        }

        /// <summary>
        /// Liest einen Parameter aus der lokalen Parameterliste.
        /// </summary>
        /// <param name="parameterId"></param>
        /// <returns>Der Parameter.</returns>
        private IParameter GetParameter(string parameterId)
        {
            // Null or empty ids resolve to null, as do ids that do not start with "I".
            if (string.IsNullOrEmpty(parameterId))
            {
                return null;
            }

            IParameter parameter = null;

            // Upper-casing turns "0x" into "0X", which is why the index part is lower-cased again
            // before the prefix is removed.
            parameterId = parameterId.Trim().ToUpperInvariant();

            if (parameterId.StartsWith("I", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // Example: "I0x2D81:1" becomes "I0X2D81:1" and splits into "", "0X2D81" and
                    // "1"; the leading empty entry is why the index is at position 1.
                    string[] indexSubindex = parameterId.Split(new char[] { 'I', ':' });
                    // The index is parsed as hexadecimal; "0X2D81" becomes "2d81", which is 11649.
                    int index = Int32.Parse(indexSubindex[1].ToLowerInvariant().Replace("0x", ""), System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture);

                    int subIndex = 0;
                    if (indexSubindex.Length > 2)
                    {
                        // The subindex is parsed as decimal, so "1" gives 1; with no colon the
                        // subindex stays 0.
                        subIndex = Int32.Parse(indexSubindex[2], CultureInfo.InvariantCulture);
                    }

                    // The monitor offset shifts only the index, not the subindex.
                    parameter = IndexParameterManager.GetIndexParameter(device, index + parameterMonitorComponent.Offset, subIndex);
                }
                catch
                {
                    // Any failure, whether a parse error or an exception from the manager, yields
                    // null instead of throwing.
                    parameter = null;
                }
            }

            return parameter;
        }

        private bool CheckParameterI0x284F()
        {
            try
            {
                // A missing 0x284F shows the 0x603F display in place of the error code fields;
                // otherwise the error code fields are shown and 0x603F is hidden.
                if (IndexParameterManager.GetIndexParameter(this.device, 0x284F + parameterMonitorComponent.Offset, 0) == null)
                {
                    this.lblErrorCode.Visible = false;
                    this.txtErrorCode.Visible = false;
                    this.parameterControlI0x603F.Visible = true;
                    return false;
                }
                else
                {
                    this.lblErrorCode.Visible = true;
                    this.txtErrorCode.Visible = true;
                    this.parameterControlI0x603F.Visible = false;
                    return true;
                }
            }
            catch
            {
                // On an exception visibility is left unchanged and the control falls back to the
                // 0x603F path.
                return false;
            }
        }

        private String ShowErrorText(UInt16 textId)
        {
            // Looks up the text for the code in the device description of the current device.
            String description = GetErrorMessage(this.LxdDescriptionManager.GetLxd(this.device), textId);

            // cut of error code. We want it only once.
            if (description.StartsWith("%s:", StringComparison.OrdinalIgnoreCase))
            {
                // Every "%s:" placeholder is replaced by a space and the result trimmed, so only
                // the description remains.
                description = description.Replace("%s:", " ").Trim();
            }

            // A code without a matching entry ends up here and is shown as the localized unknown
            // text.
            if (string.IsNullOrEmpty(description))
            {
                description = Resources.Unknown;
            }

            return description;
        }

        private static string GetErrorMessage(LXDDevice lxdDevice, ushort id)
        {
            // Linear search; the first entry whose number equals the id wins, and no match returns
            // an empty string.
            foreach (LXDError item in lxdDevice.ErrorList.Errors)
            {
                if (item.Number == id)
                {
                    return item.GetLocalizedCDATA(CultureInfo.CurrentUICulture);
                }
            }
            return String.Empty;
        }

        private void parameterValueComponentI0x603F_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only active when the device has no 0x284F; then this handler alone fills the
            // description.
            if (this.supportsErrorCodes)
            {
                return;
            }

            // No result at all clears the text and marks it with the offline color.
            if (e.ParameterResult == null)
            {
                this.txtErrorDescription.Text = String.Empty;
                this.txtErrorDescription.BackColor = Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
                return;
            }

            if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                // The value is converted to a 16-bit code and turned into text through
                // ShowErrorText.
                var troubleCode = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                this.txtErrorDescription.Text = ShowErrorText(troubleCode);
            }
            else
            {
                this.txtErrorDescription.Text = String.Empty;
                this.txtErrorDescription.BackColor = Lanrovel.GuiToolbox.Colors.ReadError;
                return;
            }

            // Only reached after a successful read; the color tells device values from offline
            // ones.
            this.txtErrorDescription.BackColor = (e.ParameterResult.DataSource == ParameterValueDataSource.Device) ? Lanrovel.GuiToolbox.Colors.DeviceReadOnlyValue : Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
        }

        private void parameterValueComponentI0x284F_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only active when the device has 0x284F; otherwise the 0x603F handler fills the
            // description.
            if (!this.supportsErrorCodes)
            {
                return;
            }

            // A missing result or offline data clears both fields and gives both the offline
            // color.
            if (e.ParameterResult == null || e.ParameterResult.DataSource == ParameterValueDataSource.Offline)
            {
                this.txtErrorCode.Text = String.Empty;
                this.txtErrorDescription.Text = String.Empty;
                this.txtErrorCode.BackColor = Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
                this.txtErrorDescription.BackColor = Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
                return;
            }

            // The value must be a byte array, which the service data upload turns into a logbook
            // item.
            if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null && e.ParameterResult.ParameterValue.Value is byte[])
            {
                IServiceDataUpload serviceDataUpload = Lanrovel.Engineering.SystemManager.GetService<IServiceDataUpload>();

                var byteArray = e.ParameterResult.ParameterValue.Value as byte[];
                ILogbookItem item = serviceDataUpload.ConvertToLogbookItem(byteArray, this.device);
                if (item != null)
                {
                    // The code comes from the item's "CiA402ErroCode" value and the description
                    // from its text; a null item clears both.
                    this.txtErrorCode.Text = item.GetValue("CiA402ErroCode");
                    this.txtErrorDescription.Text = item.Text;
                }
                else
                {
                    this.txtErrorCode.Text = String.Empty;
                    this.txtErrorDescription.Text = String.Empty;
                }
            }
            else
            {
                // A read error clears only the description, leaves the code text unchanged and
                // colors both fields as read errors.
                this.txtErrorDescription.Text = String.Empty;
                this.txtErrorDescription.BackColor = Lanrovel.GuiToolbox.Colors.ReadError;
                this.txtErrorCode.BackColor = Lanrovel.GuiToolbox.Colors.ReadError;
                return;
            }

            // Both fields get the device color for device data and the offline color otherwise.
            this.txtErrorDescription.BackColor = (e.ParameterResult.DataSource == ParameterValueDataSource.Device) ? Lanrovel.GuiToolbox.Colors.DeviceReadOnlyValue : Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
            this.txtErrorCode.BackColor = (e.ParameterResult.DataSource == ParameterValueDataSource.Device) ? Lanrovel.GuiToolbox.Colors.DeviceReadOnlyValue : Lanrovel.GuiToolbox.Colors.OfflineReadOnlyValue;
        }

        private void txtErrorDescription_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Wired to both the description label and its text box; unlike the other help handlers
            // it does not check whether the error code field is visible.
            IHelpChmFiles helpChmFiles = Lanrovel.Engineering.SystemManager.GetService<IHelpChmFiles>();
            IHelpProviderFactory helpProviderFactory = Lanrovel.Engineering.SystemManager.GetService<IHelpProviderFactory>();

            // Without either help service or a device nothing is shown.
            if (helpChmFiles == null || helpProviderFactory == null || device == null)
            {
                return;
            }

            IHelpProvider helpProvider = helpProviderFactory.GetDeviceHelpProvider(this.device, ErrorCodesTopicId);
            helpChmFiles.ShowHelp(helpProvider);
        }

        private void txtErrorCode_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help is shown only when no modifier key is held.
            if (ModifierKeys != Keys.None)
            {
                return;
            }

            // The error code field is visible only on devices with 0x284F, so help opens only
            // there.
            if (this.txtErrorCode.Visible)
            {
                IHelpChmFiles helpChmFiles = Lanrovel.Engineering.SystemManager.GetService<IHelpChmFiles>();
                IHelpProviderFactory helpProviderFactory = Lanrovel.Engineering.SystemManager.GetService<IHelpProviderFactory>();

                if (helpChmFiles == null || helpProviderFactory == null || device == null)
                {
                    return;
                }

                IHelpProvider helpProvider = helpProviderFactory.GetDeviceHelpProvider(this.device, ErrorCodesTopicId);
                helpChmFiles.ShowHelp(helpProvider);
            }
        }

        private void parameterControlI0x603F_ShowParameterEditor(object sender, ParameterEditorEventArgs e)
        {
            // Opening the editor of the 0x603F display shows the error code help instead, but only
            // while the error code field is visible.
            if (this.txtErrorCode.Visible)
            {
                IHelpChmFiles helpChmFiles = Lanrovel.Engineering.SystemManager.GetService<IHelpChmFiles>();
                IHelpProviderFactory helpProviderFactory = Lanrovel.Engineering.SystemManager.GetService<IHelpProviderFactory>();

                if (helpChmFiles == null || helpProviderFactory == null || device == null)
                {
                    return;
                }

                IHelpProvider helpProvider = helpProviderFactory.GetDeviceHelpProvider(this.device, ErrorCodesTopicId);
                helpChmFiles.ShowHelp(helpProvider);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The button opens the same help topic, again only while the error code field is
            // visible.
            if (this.txtErrorCode.Visible)
            {
                IHelpChmFiles helpChmFiles = Lanrovel.Engineering.SystemManager.GetService<IHelpChmFiles>();
                IHelpProviderFactory helpProviderFactory = Lanrovel.Engineering.SystemManager.GetService<IHelpProviderFactory>();

                if (helpChmFiles == null || helpProviderFactory == null || device == null)
                {
                    return;
                }

                IHelpProvider helpProvider = helpProviderFactory.GetDeviceHelpProvider(this.device, ErrorCodesTopicId);
                helpChmFiles.ShowHelp(helpProvider);
            }
        }
    }
}

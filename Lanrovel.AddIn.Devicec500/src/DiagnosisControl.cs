using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.AddIn.Devicec500.DiagnosticDialogs;
#if MISSING_DIALOGS
using Lanrovel.AddIn.Devicec500.DiagnosticDialogs.FieldbusControls;
#endif
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.View;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using LanrovelDocumentPackage;
using DorsaVo;

// MISSING_DIALOGS, never defined, leaves out the calls of the diagnosis forms that no part holds (see README).

namespace Lanrovel.AddIn.Devicec500
{
    [HelpDialogReferenceName("HI_00000001")]
    [HelpContextType(HelpTargetContext.Global)]
    public class DiagnosisControl : DiagnosisMainControl
    {
        private readonly ResetErrorCommand resetErrorCommand = new ResetErrorCommand();

        private readonly ITracing tracing;

        /// <summary>
        /// -1 means no verified value yet. Real readings are expected to be non-negative, which
        /// RefreshLedState relies on.
        /// </summary>
        private int val0x2012Sub2 = -1;
        private int val0x2013Sub2 = -1;
        private static ILxdDescriptionManager LxdDescriptionManager;
        private static IDescriptionManager DescriptionManager;
        private IContainer components;
        private ParameterMonitorComponent parameterMonitorComponent1;
        private Panel panel1;
        private ThermometerControl thermometerControl1;
        private ParameterControl parameterControlx5810Sub5;
        private ParameterControl parameterControlx5810Sub4;
        private ParameterControl parameterControlx5810Sub3;
        private ParameterControl parameterControlx5810Sub2;
        private ParameterControl parameterControlx5810Sub1;
        private ParameterControl parameterControlx5810Sub6;
        private Button buttonDeviceErrorInformation;
        private Label labelDeviceErrorInformation;
        private TextBox textBoxDeviceErrorInformation;
        private ParameterValueComponent parameterValueComponent0x2010Sub5;
        private BackgroundWorker backgroundWorkerResetError;
        private PictureBox pictureBoxWarningCredit;
        private LedControl ledControlSdCardAvailable;
        private ParameterControl parameterControl0x2013Sub2;
        private ParameterControl parameterControl0x2012Sub2;
        private ParameterValueComponent parameterValueComponent0x2012Sub2;
        private ParameterValueComponent parameterValueComponent0x2013Sub2;

        public DiagnosisControl()
        {
            InitializeComponent();
            tracing = SystemManager.GetTracing(this);
        }

        private IDevice Device { get; set; }

        public override Control AddInControl => this;

        /// <summary>
        /// Live values are polled only while the control is visible. The monitor is stopped again
        /// in OnHideAddInControl.
        /// </summary>
        public override void OnShowAddInControl()
        {
            parameterMonitorComponent1.Start();
            base.OnShowAddInControl();
        }

        public override void OnHideAddInControl()
        {
            parameterMonitorComponent1.Stop();
            base.OnHideAddInControl();
        }

        public void Initialize(IAddInControlDescription addInControlDescription, IDevice device)
        {
            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);
            AddInControlDescription = addInControlDescription;
            parameterMonitorComponent1.Initialize(device);
            Device = device;
            IOTerminalVisible = false;
            FieldBusDiagnosisVisible = false;
            // The connection manager is a shared service, so this subscription keeps the control
            // alive until Dispose removes it.
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
            LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            DescriptionManager = SystemManager.GetService<IDescriptionManager>();
            // 8208 is 0x2010. It is the same index whose subindex 5 the error value component
            // watches. Sub 0 is used only to take the display name for the label.
            var errorTxtParameter =
                SystemManager.GetService<IParameterManager>() // Get parameter manager
                .GetParameter(device, new IndexId(8208, 0)); // Request parameter by specifier
            // Without this parameter the label keeps the text from the resources.
            if (errorTxtParameter != null)
            {
                labelDeviceErrorInformation.Text = errorTxtParameter.DisplayName;
            }

            UpdateButtons();
        }

        /// <summary>
        /// Updates the buttons visible state.
        /// </summary>
        private void UpdateButtons()
        {
            // The logbook reads from the device, so it is enabled only while online. Any other
            // connection state disables it.
            if (SystemManager.GetService<IConnectionManager>().GetConnectionState(Device) == ConnectionState.Online)
            {
                LogbookEnabled = true;
            }
            else
            {
                LogbookEnabled = false;
            }
            
            FieldBusDiagnosisVisible = true;
            DeviceIdentificationVisible = true;
            TimersAndCountersVisible = true;
        }

        /// <summary>
        /// The event fires for every device, so only changes for this control's device update the
        /// buttons.
        /// </summary>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Reference comparison: the event must carry the same IDevice instance passed to
            // Initialize.
            if (deviceEventArgs.Device == Device)
            {
                UpdateButtons();
            }
        }

        private void OnLogbookClick()
        {
            var window = new LogbookWindow(Device);
            // LogbookWindow is a WPF window, so its owner is taken from the WinForms main form to
            // keep it modal above the tool.
            WindowInteropProvider.SetOwnerFromMainForm(window);
            window.ShowDialog();
        }

        private void OnFieldBusClicked()
        {
#if MISSING_DIALOGS
            using (var networkDiagnosisForm = new NetworkDiagnosisForm())
            {
                FormLayout.InitializeCloseDialog(networkDiagnosisForm, true);
                networkDiagnosisForm.Initialize(Device);
                networkDiagnosisForm.Text = tsFieldBus.Text;

                networkDiagnosisForm.ShowDialog(this);
            }
#endif
        }

        private void OnDeviceIdentificationClick()
        {
            using (var deviceIdentificationForm = new DeviceIdentificationForm())
            {
                FormLayout.InitializeCloseDialog(deviceIdentificationForm, true);
                deviceIdentificationForm.Initialize(Device);
                deviceIdentificationForm.Text = tsDeviceIdentification.Text;

                deviceIdentificationForm.ShowDialog(this);
            }
        }

        private void OnTimersAndCountersClicked()
        {
#if MISSING_DIALOGS
            using (var timerAndCountersForm = new TimerAndCountersForm())
            {
                FormLayout.InitializeCloseDialog(timerAndCountersForm, true);
                timerAndCountersForm.Initialize(Device);
                timerAndCountersForm.Text = tsTimersAndCounters.Text;

                timerAndCountersForm.ShowDialog(this);
            }
#endif
        }

        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            switch (option)
            {
                case DiagnosisOption.Logbook:
                    OnLogbookClick();
                    break;
                case DiagnosisOption.FieldBus:
                    OnFieldBusClicked();
                    break;
                case DiagnosisOption.DeviceIdentification:
                    OnDeviceIdentificationClick();
                    break;
                case DiagnosisOption.TimersAndCounters:
                    OnTimersAndCountersClicked();
                    break;
            }
        }

        private void OnResetErrorClick()
        {
        }

        private void backgroundWorkerResetError_DoWork(object sender, DoWorkEventArgs e)
        {
            // Exceptions are traced and swallowed here, so RunWorkerCompleted never receives an
            // error for a failed reset.
            try
            {
                tracing.Debug("Reset error");
                resetErrorCommand.Execute(Device);
            }
            catch (Exception ex)
            {
                tracing.Exception("Reset error failed", ex);
            }
        }

        private void backgroundWorkerResetError_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void parameterValueComponent0x2010Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Stays "unknown event" whenever the value is missing, unverified, or has no text in
            // the device description. A read error therefore also ends with this text on the red
            // background.
            string text = Strings.UnknownEvent;
            if (e.ParameterResult.HasError)
            {
                textBoxDeviceErrorInformation.BackColor = Colors.ReadError;
                textBoxDeviceErrorInformation.Text = string.Empty;
            }
            else
            {
                // The value came from the device, so it keeps its text and is only coloured as a
                // read-only device value. Other sources clear the box first.
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Device) textBoxDeviceErrorInformation.BackColor = Colors.DeviceReadOnlyValue;
                else
                {
                    textBoxDeviceErrorInformation.BackColor = SystemColors.Control;
                    textBoxDeviceErrorInformation.Text = string.Empty;
                }
            }

            if (e.ParameterResult != null && !e.ParameterResult.HasError)
            {
                if (e.ParameterResult.ParameterValue != null)
                {
                    if (e.ParameterResult.ParameterValue.IsVerified)
                    {
                        if (e.ParameterResult.ParameterValue.Value != null)
                        {
                            // The value splits into two 16-bit halves through GetErrorCode. For
                            // example, 0x00030005 gives the key "Err_3.5".
                            uint errFromLxd = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);

                            string valueText = GetErrorText(Device, errFromLxd);
                            if (!string.IsNullOrEmpty(valueText))
                                text = valueText;
                        }
                    }
                }
            }

            textBoxDeviceErrorInformation.Text = text;
        }

        /// <summary>
        /// Shows the warning picture when the value of 2012:2 is below that of 2013:2. For example,
        /// 40 against 50 shows it and 50 against 50 hides it. While either value is -1 (unknown),
        /// the picture keeps its previous visibility.
        /// </summary>
        private void RefreshLedState()
        {
            if (val0x2012Sub2 >= 0 && val0x2013Sub2 >= 0)
            {
                if (val0x2012Sub2 < val0x2013Sub2)
                {
                    pictureBoxWarningCredit.Visible = true;
                }
                else
                {
                    pictureBoxWarningCredit.Visible = false;
                }
            }
        }

        private void parameterValueComponent0x2012Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Missing values and read errors keep the last known value, so the warning does not
            // flicker on a single failed read.
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            // An unverified value resets to unknown and freezes the warning until a verified
            // reading arrives again.
            if (e.ParameterResult.ParameterValue.IsVerified)
                val0x2012Sub2 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            else
                val0x2012Sub2 = -1;

            RefreshLedState();
        }

        private void parameterValueComponent0x2013Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (e.ParameterResult.ParameterValue.IsVerified)
                val0x2013Sub2 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            else
                val0x2013Sub2 = -1;

            RefreshLedState();
        }

        /// <summary>
        /// Gets the error text.
        /// </summary>
        public static string GetErrorText(IDevice device, uint value)
        {
            string errorText = null;
            string errCode = GetErrorCode(value);
            LDP ldp = GetLdpForDevice(device);

            // Both description managers are static and are set only in Initialize. Until some
            // instance has been initialized, GetLdpForDevice returns null and this method yields
            // null.
            if (ldp != null)
            {
                LXDDevice lxd = LxdDescriptionManager.GetLxd(device);

                Dictionary<CultureInfo, LXD> _cultureLxdDictionary = GetCultureLxdDictionary(ldp);

                if (lxd.ErrorList != null)
                {
                    if (lxd.ErrorList.Errors.Count > 0)
                    {
                        if (lxd.ErrorList.Errors.Any(o => o.RID == errCode))
                        {
                            LXDError error = (lxd.ErrorList.Errors.FirstOrDefault(o => o.RID == errCode));
                            string cData = error.CDATA;
                            string cDataDe = GetLocalisedStringFromDictionary(_cultureLxdDictionary, LXD.CiDeDe, error.RID);
                            string cDataFr = GetLocalisedStringFromDictionary(_cultureLxdDictionary, LXD.CiFrFr, error.RID);

                            if (CultureSettings.Language.TwoLetterISOLanguageName == "en")
                            {
                                // Replace removes every "%s:" in the text, not only the leading
                                // one, and Trim then drops the space after it.
                                if (cData.StartsWith("%s:"))
                                {
                                    errorText = cData.Replace("%s:", "").Trim();
                                }
                                else
                                {
                                    errorText = cData;
                                }
                            }

                            if (CultureSettings.Language.TwoLetterISOLanguageName == "de")
                            {

                                if (cDataDe.StartsWith("%s:"))
                                {
                                    errorText = cDataDe.Replace("%s:", "").Trim();
                                }
                                else
                                {
                                    errorText = cDataDe;
                                }
                            }
                            if (CultureSettings.Language.TwoLetterISOLanguageName == "fr")
                            {

                                if (cDataFr.StartsWith("%s:"))
                                {
                                    errorText = cDataFr.Replace("%s:", "").Trim();
                                }
                                else
                                {
                                    errorText = cDataFr;
                                }
                            }

                            // Reached for non-en/de/fr languages as well as for missing
                            // translations. GetLocalisedStringFromDictionary returns empty rather
                            // than null, so missing text lands here.
                            if (string.IsNullOrEmpty(errorText))
                            {
                                // Fallback default culture...
                                if (cData.StartsWith("%s:"))
                                {
                                    errorText = cData.Replace("%s:", "").Trim();
                                }
                                else
                                {
                                    errorText = cData;
                                }
                            }
                        }
                    }
                }
            }
            return errorText;
        }

        /// <summary>
        /// Gets the localised string from dictionary.
        /// </summary>
        private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
        {
            string retval = string.Empty;

            if (cultureLxdDictionary.ContainsKey(culture))
            {
                retval = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
            }

            // A culture with no string table, or a null lookup result, becomes an empty string.
            // Callers can then test with IsNullOrEmpty and call StartsWith without a null check.
            return retval ?? string.Empty;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public static string GetErrorCode(uint value)
        {
            byte[] errHex = BitConverter.GetBytes(value);
            // Bytes 2..3 hold the upper half of the value on a little-endian host.
            Int16 index = BitConverter.ToInt16(errHex, 2);
            Int16 error = BitConverter.ToInt16(errHex, 0);
            return string.Format(CultureInfo.InvariantCulture, "Err_{0}.{1}", index, error);
        }

        /// <summary>
        /// Gets the LDP for device.
        /// </summary>
        private static LDP GetLdpForDevice(IDevice device)
        {
            LDP ldp = null;
            if (DescriptionManager != null)
            {
                if (LxdDescriptionManager != null)
                {
                    var deviceDescription = DescriptionManager.GetDescription(device);
                    ldp = LxdDescriptionManager.GetLdp(deviceDescription);
                }
            }

            return ldp;
        }

        /// <summary>
        /// Gets the culture LXD dictionary from ldp
        /// </summary>
        private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp)
        {
            Dictionary<CultureInfo, LXD> cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();

            string mainDocumentName = ldp.GetMainDocumentNames()[0];

            foreach (CultureInfo cultureInfo in ldp.GetCulturesOfStringTables(mainDocumentName))
            {
                LXD lxd = ldp.GetLXD(mainDocumentName,
                    new List<CultureInfo>() { cultureInfo });

                cultureLxdDictionary.Add(cultureInfo, lxd);
            }
            return cultureLxdDictionary;
        }

        /// <summary>
        /// Maps a device error value to the TID of its LXD error entry. Returns 0 when there is no
        /// LXD, no error list, or no matching RID. An unmatched RID leaves errToSearch as
        /// "Err_x.y", and a non-numeric TID also fails TryParse, so both give 0.
        /// </summary>
        public static int GetErrorTermStoreId(IDevice device, uint value)
        {
            int tid = 0;
            var lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            string errToSearch = GetErrorCode(value);
            if (lxd == null)
            {
                return 0;
            }
            if (lxd.ErrorList == null)
            {
                return 0;
            }
            if (lxd.ErrorList.Errors == null || lxd.ErrorList.Errors.Count == 0)
            {
                return 0;
            }
            foreach (var loopObj in lxd.ErrorList.Errors)
            {
                if (errToSearch == loopObj.RID)
                {
                    errToSearch = loopObj.TID;
                    break;
                }
            }
            if (!Int32.TryParse(errToSearch, out tid))
            {
                tid = 0;
            }

            return tid;
        }
        /// <summary>
        /// Handles the Click event of the buttonDeviceErrorInformation control.
        /// </summary>
        private void buttonDeviceErrorInformation_Click(object sender, EventArgs e)
        {
#if MISSING_DIALOGS
            var errorDetails = new ErrorDetailsForm();

            errorDetails.Initialize(Device);

            errorDetails.ShowDialog(this);
#endif
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Unsubscribes from the shared connection manager. Without this, the service would
                // keep calling into a disposed control.
                SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.AddIn.Devicec500.DiagnosisControl));
            this.parameterMonitorComponent1 = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBoxWarningCredit = new System.Windows.Forms.PictureBox();
            this.ledControlSdCardAvailable = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonDeviceErrorInformation = new System.Windows.Forms.Button();
            this.labelDeviceErrorInformation = new System.Windows.Forms.Label();
            this.textBoxDeviceErrorInformation = new System.Windows.Forms.TextBox();
            this.parameterControlx5810Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.thermometerControl1 = new Lanrovel.Gui.ParameterToolbox.ThermometerControl();
            this.parameterControlx5810Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlx5810Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlx5810Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlx5810Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlx5810Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x2010Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.backgroundWorkerResetError = new System.ComponentModel.BackgroundWorker();
            this.parameterValueComponent0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.pictureBoxWarningCredit);
            this.panel1.Controls.Add(this.ledControlSdCardAvailable);
            this.panel1.Controls.Add(this.parameterControl0x2013Sub2);
            this.panel1.Controls.Add(this.parameterControl0x2012Sub2);
            this.panel1.Controls.Add(this.buttonDeviceErrorInformation);
            this.panel1.Controls.Add(this.labelDeviceErrorInformation);
            this.panel1.Controls.Add(this.textBoxDeviceErrorInformation);
            this.panel1.Controls.Add(this.parameterControlx5810Sub6);
            this.panel1.Controls.Add(this.thermometerControl1);
            this.panel1.Controls.Add(this.parameterControlx5810Sub5);
            this.panel1.Controls.Add(this.parameterControlx5810Sub4);
            this.panel1.Controls.Add(this.parameterControlx5810Sub3);
            this.panel1.Controls.Add(this.parameterControlx5810Sub2);
            this.panel1.Controls.Add(this.parameterControlx5810Sub1);
            this.panel1.Name = "panel1";
            // 
            // pictureBoxWarningCredit
            // 
            resources.ApplyResources(this.pictureBoxWarningCredit, "pictureBoxWarningCredit");
            this.pictureBoxWarningCredit.Name = "pictureBoxWarningCredit";
            this.pictureBoxWarningCredit.TabStop = false;
            // 
            // ledControlSdCardAvailable
            // 
            this.ledControlSdCardAvailable.BitExpression = null;
            resources.ApplyResources(this.ledControlSdCardAvailable, "ledControlSdCardAvailable");
            this.ledControlSdCardAvailable.Name = "ledControlSdCardAvailable";
            this.ledControlSdCardAvailable.ParameterId = "I2012:1";
            this.ledControlSdCardAvailable.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControl0x2013Sub2
            // 
            this.parameterControl0x2013Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2013Sub2, "parameterControl0x2013Sub2");
            this.parameterControl0x2013Sub2.Name = "parameterControl0x2013Sub2";
            this.parameterControl0x2013Sub2.ParameterId = "I2013:2";
            this.parameterControl0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControl0x2012Sub2
            // 
            this.parameterControl0x2012Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2012Sub2, "parameterControl0x2012Sub2");
            this.parameterControl0x2012Sub2.Name = "parameterControl0x2012Sub2";
            this.parameterControl0x2012Sub2.ParameterId = "I2012:2";
            this.parameterControl0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // buttonDeviceErrorInformation
            // 
            resources.ApplyResources(this.buttonDeviceErrorInformation, "buttonDeviceErrorInformation");
            this.buttonDeviceErrorInformation.Name = "buttonDeviceErrorInformation";
            this.buttonDeviceErrorInformation.UseVisualStyleBackColor = true;
            this.buttonDeviceErrorInformation.Click += new System.EventHandler(this.buttonDeviceErrorInformation_Click);
            // 
            // labelDeviceErrorInformation
            // 
            resources.ApplyResources(this.labelDeviceErrorInformation, "labelDeviceErrorInformation");
            this.labelDeviceErrorInformation.Name = "labelDeviceErrorInformation";
            // 
            // textBoxDeviceErrorInformation
            // 
            resources.ApplyResources(this.textBoxDeviceErrorInformation, "textBoxDeviceErrorInformation");
            this.textBoxDeviceErrorInformation.Name = "textBoxDeviceErrorInformation";
            this.textBoxDeviceErrorInformation.ReadOnly = true;
            // 
            // parameterControlx5810Sub6
            // 
            this.parameterControlx5810Sub6.AllowEdit = false;
            this.parameterControlx5810Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub6, "parameterControlx5810Sub6");
            this.parameterControlx5810Sub6.Name = "parameterControlx5810Sub6";
            this.parameterControlx5810Sub6.ParameterId = "I5810:6";
            this.parameterControlx5810Sub6.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // thermometerControl1
            // 
            resources.ApplyResources(this.thermometerControl1, "thermometerControl1");
            this.thermometerControl1.Name = "thermometerControl1";
            this.thermometerControl1.ParameterId = "I2539:3";
            this.thermometerControl1.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControlx5810Sub5
            // 
            this.parameterControlx5810Sub5.AllowEdit = false;
            this.parameterControlx5810Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub5, "parameterControlx5810Sub5");
            this.parameterControlx5810Sub5.Name = "parameterControlx5810Sub5";
            this.parameterControlx5810Sub5.ParameterId = "I5810:5";
            this.parameterControlx5810Sub5.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControlx5810Sub4
            // 
            this.parameterControlx5810Sub4.AllowEdit = false;
            this.parameterControlx5810Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub4, "parameterControlx5810Sub4");
            this.parameterControlx5810Sub4.Name = "parameterControlx5810Sub4";
            this.parameterControlx5810Sub4.ParameterId = "I5810:4";
            this.parameterControlx5810Sub4.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControlx5810Sub3
            // 
            this.parameterControlx5810Sub3.AllowEdit = false;
            this.parameterControlx5810Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub3, "parameterControlx5810Sub3");
            this.parameterControlx5810Sub3.Name = "parameterControlx5810Sub3";
            this.parameterControlx5810Sub3.ParameterId = "I5810:3";
            this.parameterControlx5810Sub3.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControlx5810Sub2
            // 
            this.parameterControlx5810Sub2.AllowEdit = false;
            this.parameterControlx5810Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub2, "parameterControlx5810Sub2");
            this.parameterControlx5810Sub2.Name = "parameterControlx5810Sub2";
            this.parameterControlx5810Sub2.ParameterId = "I5810:2";
            this.parameterControlx5810Sub2.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterControlx5810Sub1
            // 
            this.parameterControlx5810Sub1.AllowEdit = false;
            this.parameterControlx5810Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Scaled;
            resources.ApplyResources(this.parameterControlx5810Sub1, "parameterControlx5810Sub1");
            this.parameterControlx5810Sub1.Name = "parameterControlx5810Sub1";
            this.parameterControlx5810Sub1.ParameterId = "I5810:1";
            this.parameterControlx5810Sub1.ParameterMonitor = this.parameterMonitorComponent1;
            // 
            // parameterValueComponent0x2010Sub5
            // 
            this.parameterValueComponent0x2010Sub5.ParameterId = "I0x2010:5";
            this.parameterValueComponent0x2010Sub5.ParameterMonitor = this.parameterMonitorComponent1;
            this.parameterValueComponent0x2010Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2010Sub5_ParameterResultNotified);
            // 
            // backgroundWorkerResetError
            // 
            this.backgroundWorkerResetError.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerResetError_DoWork);
            this.backgroundWorkerResetError.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerResetError_RunWorkerCompleted);
            // 
            // parameterValueComponent0x2012Sub2
            // 
            this.parameterValueComponent0x2012Sub2.ParameterId = "I2012:2";
            this.parameterValueComponent0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent1;
            this.parameterValueComponent0x2012Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2012Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2013Sub2
            // 
            this.parameterValueComponent0x2013Sub2.ParameterId = "I2013:2";
            this.parameterValueComponent0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent1;
            this.parameterValueComponent0x2013Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2013Sub2_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "DiagnosisControl";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

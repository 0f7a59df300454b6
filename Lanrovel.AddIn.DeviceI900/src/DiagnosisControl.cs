using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using LanrovelDocumentPackage;
using Lanrovel.AddIn.DeviceI900.DiagnosticDialogs;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.View;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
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
using DorsaVo;
using Defines = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines;
using DeviceIdentificationForm = Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.DiagnosticDialogs.DeviceIdentificationForm;
using LogbookReader = Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using ParameterDataType = Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader.ParameterDataType;
using Size = System.Drawing.Size;
using SystemColors = System.Drawing.SystemColors;

// MISSING_DIALOGS, never defined, leaves out the forms no part holds.
namespace Lanrovel.AddIn.DeviceI900
{
    /// <summary>
    /// Control for device-specific diagnosis in I900 plug-in.
    /// </summary>
    [HelpDialogReferenceName("HI_00000001")]
    [HelpContextType(HelpTargetContext.Plc)]
    public class DiagnosisControl : DiagnosisMainControl
    {
        private readonly ITracing tracing;
        private bool parameter_0x5810_1Exists;
        private static ILxdDescriptionManager LxdDescriptionManager;
        private static IDescriptionManager DescriptionManager;
        private bool placeholderAvailable;
        private uint parameterValue0x2010Sub7;
        private long parameterValue0x2010Sub7Previous = -1;
        private bool retryFileRead;

        public LogbookReader.DataEventMonitor DataEventMonitor { get; private set; }

        /// <summary>
        /// Provides access to the interface for the parameter manager.
        /// </summary>
        private IParameterManager ParameterManager { get; set; }

        private string ApplicationName { get; set; }

        /// <summary>
        /// Constructor of the diagnosis control.
        /// </summary>
        public DiagnosisControl()
        {
            // These toolbar items belong to the base control, so they already exist before
            // InitializeComponent runs.
            tsFieldBus.Text = Strings.tsFieldBusText;
            tsFieldBus.ToolTipText = Strings.tsFieldBusToolTipText;
            InitializeComponent();
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets the control rendered on the tab page.
        /// </summary>
        public override Control AddInControl
        {
            get { return this; }
        }

        /// <summary>
        /// Is called when the add-in control has become visible since it was either newly loaded or became visible after it has been hidden.
        /// </summary>
        public override void OnShowAddInControl()
        {
            // Live values are polled only while the tab is visible, and OnHideAddInControl stops
            // the polling again.
            parameterMonitor.Start();
            base.OnShowAddInControl();
        }

        /// <summary>
        /// Is called when the add-in control it has been hidden.
        /// </summary>
        public override void OnHideAddInControl()
        {
            parameterMonitor.Stop();
            base.OnHideAddInControl();
        }

        private void OnFieldBusClicked()
        {
#if MISSING_DIALOGS
            using (var dialog = new NetworkDiagnosisForm())
            {
                FormLayout.InitializeCloseDialog(dialog, true);
                dialog.Initialize(Device);
                dialog.Text = Strings.tsCommunicationText;
                dialog.ShowDialog(this);
            }
#endif
        }

        /// <summary>
        /// Called when button is clicked to open diagnostic dialog for IO-Terminal
        /// </summary>
        private void OnIOTerminalClicked()
        {
            using (var dialog = new IoDiagnosisForm())
            {
                FormLayout.InitializeCloseDialog(dialog).BringToFront();
                dialog.Initialize(Device);
                dialog.Text = tsIOdiagnosis.Text;
                dialog.ShowDialog(this);
            }
        }
        
        private IDevice Device { get; set; }

        /// <summary>
        /// Is called to initialize the diagnosis control.
        /// </summary>
        /// <param name="controlDescription">Defines i.e. an internal unique name and the text to be displayed in the tab.</param>
        /// <param name="device">Reference to the device the control acts on.</param>
        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            ParameterManager = SystemManager.GetService<IParameterManager>();
            // Picks the four display parameters for devices with or without a technology
            // application. The 0x5030, 0x5040 and 0x5050 checks below may then override
            // parameter_23 again, so this order matters.
            if (Lanrovel.ParameterDialogs.Devicei900.Defines.ExistsTechnologyApplication(device))
            {
                parameter_23.ParameterId = @"I0x2010:5";
                parameter_24.ParameterId = @"I0x500A:91";
                parameter_25.ParameterId = @"I0x500A:14";
                parameter_26.ParameterId = @"I0x500A:10";
            }
            else
            {
                parameter_23.ParameterId = @"I0x603F:0";
                parameter_24.ParameterId = @"I0x6061:0";
                parameter_25.ParameterId = @"I0x6062:0";
                parameter_26.ParameterId = @"I0x6064:0";
            }
            // The first family found, tested in order, supplies the status word for parameter_21
            // and the warning LED. Devices with none of them fall back to 0x6041.
            if (Defines.ExistsParameter(device, new IndexId(0x5030, 110)))
            {
                parameter_21.ParameterId = @"I0x5030:110";
                parameter_23.ParameterId = @"I0x5030:114";
                ledWarningActive_22.ParameterId = @"I0x5030:110";
            }
            else if (Defines.ExistsParameter(device, new IndexId(0x5040, 110)))
            {
                parameter_21.ParameterId = @"I5040:110";
                parameter_23.ParameterId = @"I0x5040:114";
                ledWarningActive_22.ParameterId = @"I5040:110";
            }
            else if (Defines.ExistsParameter(device, new IndexId(0x5050, 110)))
            {
                parameter_21.ParameterId = @"I0x5050:110";
                parameter_23.ParameterId = @"I0x5050:114";
                ledWarningActive_22.ParameterId = @"I0x5050:110";
            }
            else
            {
                parameter_21.ParameterId = @"I0x6041:0";
                ledWarningActive_22.ParameterId = @"I0x6041:0";
            }

            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            AddInControlDescription = controlDescription;
            Device = device;

            parameterMonitor.Initialize(device);
            parameter_multi1.Initialize();
            parameter_multi2.Initialize();
            // Subscribes to a service-wide event. Dispose removes the handler, so it does not keep
            // this control alive.
            SystemManager.GetService<IConnectionManager>().ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;

            // Stored in static fields that the static text lookups read. Every instance overwrites
            // them with the same services.
            LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            DescriptionManager = SystemManager.GetService<IDescriptionManager>();
            // Checks whether 0x5810:1 (22544) exists on this device. The handler for 0x1018:2 uses
            // the result to decide whether to show it.
            if (ParameterManager.GetParameter(Device, new IndexId(22544, 1)) != null)
            {
                parameter_0x5810_1Exists = true;
            }
            else
            {
                parameter_0x5810_1Exists = false;
            }

            IParameter deviceErrorInformationParameter = ParameterManager.GetParameter(Device, new IndexId((UInt16)0x2010, 0));
            if (deviceErrorInformationParameter != null)
            {
                labelDeviceErrorInformation.Text = deviceErrorInformationParameter.DisplayName;
            }

            // Decides once, at initialization, which of the two event handlers (0x2010:5 or
            // 0x2010:7) fills the error text box.
            placeholderAvailable = SubstituteEventTextPlaceholder.CheckPlaceholderFeature(device);
            UpdateButtons();
#if MISSING_DIALOGS
            InitializeCustomPage(device);
#endif
        }

        
        /// <summary>
        /// Changes the visibility of the buttons depending on the device state.
        /// </summary>
        private void UpdateButtons()
        {
            ConnectionState connectionState = SystemManager.GetService<IConnectionManager>().GetConnectionState(Device);

            // Logbook button enabling
            if (connectionState == ConnectionState.ConnectedOnline)
            {
                LogbookEnabled = true;
            }
            else if (connectionState == ConnectionState.ConnectedOffline)
            {
                LogbookEnabled = false;
            }
            else
            {
                LogbookEnabled = false;
            }

            // Field bus, IO diagnosis, Device identification, Timers and counters buttons enabling
            FieldBusDiagnosisVisible = true;
            IOTerminalVisible = true;
            DeviceIdentificationVisible = true;
            TimersAndCountersVisible = true;

            // TA diagnosis (if applicable)
            TechnologyApplicationVisible = false;

            // Reads 0x4000 from the device each time the buttons are updated. An empty name hides
            // the technology application button, and the click handler also requires the name.
            ApplicationName = GetTechnologyApplicationName();
            if (!string.IsNullOrEmpty(ApplicationName))
            {
                TechnologyApplicationVisible = true;
            }

            // SafetyDiagnosisVisible is only ever set to true here, never reset, so it stays on
            // once a device with 0x2132 has been seen.
            if (Defines.ExistsParameter(Device, new IndexId((UInt16)0x2132, 0)))
            {
                SafetyDiagnosisVisible = true;
            }
        }

        private bool CheckTechnologyApplicationExists()
        {
            if (Defines.ExistsParameter(Device, new IndexId(0x5030, 200)) || Defines.ExistsParameter(Device, new IndexId(0x5030, 204))
                || Defines.ExistsParameter(Device, new IndexId(0x5040, 200)) || Defines.ExistsParameter(Device, new IndexId(0x5040, 206))
                || Defines.ExistsParameter(Device, new IndexId(0x5050, 200)) || Defines.ExistsParameter(Device, new IndexId(0x5050, 220)))
            {
                return true;
            }

            return false;

        }

        private string GetTechnologyApplicationName()
        {
            string result = string.Empty;
            if (CheckTechnologyApplicationExists())
            {
                IParameter parameterApplicationName = ParameterManager.GetParameter(Device, new IndexId(0x4000, 0));

                if (parameterApplicationName != null)
                {
                    var applicationNameRead = ParameterManager.Read(parameterApplicationName);
                    if ((applicationNameRead != null) && !applicationNameRead.HasError && applicationNameRead.ParameterValue != null)
                    {
                        result = GetFormattedTabName(applicationNameRead.ParameterValue.ValueText);
                        Int32 numberOfApplications = Convert.ToInt32(applicationNameRead.ParameterValue.Value);
                        return result;
                    }
                }
            }
            return result;
        }

        private string GetFormattedTabName(string parameterValueValueText)
        {
            // Cuts off a trailing "[...]" suffix. A '[' at position 0 leaves the text unchanged,
            // because index must be greater than 0.
            int index = parameterValueValueText.IndexOf('[');
            if (index > 0)
            {
                return parameterValueValueText.Substring(0, index);
            }
            else
            {
                return parameterValueValueText;
            }
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // The event fires for every device, so only changes for this control's device are
            // handled.
            if (deviceEventArgs.Device == Device)
            {
                UpdateButtons();
            }
        }

        /// <summary>
        /// Called when button is clicked to open the Logbook dialog.
        /// </summary>
        private void OnLogbookClick()
        {
            Window window = new LogbookWindow(Device);
            WindowInteropProvider.SetOwnerFromMainForm(window);
            window.ShowDialog();
        }

        /// <summary>
        /// Called when button is clicked to open diagnostic dialog for Timers and Counters
        /// </summary>
        private void OnTimersAndCountersClicked()
        {
#if MISSING_DIALOGS
            using (var dialog = new TimerAndCountersForm())
            {
                FormLayout.InitializeCloseDialog(dialog, true);
                dialog.Initialize(this.Device);
                dialog.ShowDialog(this);
            }
#endif
        }

        /// <summary>
        /// Called when button is clicked to open diagnostic dialog for Device Identification
        /// </summary>
        private void OnDeviceIdentificationClicked()
        {
            using (var dialog = new DeviceIdentificationForm())
            {
                FormLayout.InitializeCloseDialog(dialog, true);
                dialog.Initialize(this.Device);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Called when button is clicked to open diagnostic dialog for TA Diagnosis
        /// </summary>
        private void OnTechnologyApplicationClicked()
        {
            if (!string.IsNullOrEmpty(ApplicationName))
            {
#if MISSING_DIALOGS
                using (var dialog = new TADiagnosisForm())
                {
                    FormLayout.InitializeCloseDialog(dialog);
                    dialog.Initialize(this.Device);
                    dialog.ShowDialog(this);
                }
#endif
            }
        }

        private void OnSafetyDiagnosisClicked()
        {
#if MISSING_DIALOGS
            using (var dialog = new SafetyForm())
            {
                Screen currentScreen = Screen.FromControl(this);
                FormLayout.InitializeCloseDialog(dialog, true);
                // Sets the dialog to the full screen height minus 50 pixels, keeping the width
                // from the designer.
                dialog.Size = new Size(dialog.Width, currentScreen.Bounds.Height - 50);
                dialog.Initialize(this.Device);
                dialog.Text = tsSafetyDiagnosis.Text;
                dialog.ShowDialog(this);
            }
#endif
        }

        #region overrides

        /// <summary>
        /// Is called when the user has clicked on one of the diagnosis buttons.
        /// </summary>
        /// <param name="option">Defines the button which has been clicked.</param>
        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            switch (option)
            {
                case DiagnosisOption.Logbook:
                    if (LogbookEnabled == true)
                    {
                        OnLogbookClick();
                    }
                    break;

                case DiagnosisOption.Communication:
                    OnFieldBusClicked();
                    break;

                case DiagnosisOption.IoTerminalDiagnosis:
                    OnIOTerminalClicked();
                    break;

                case DiagnosisOption.TechnologyApplication:
                    OnTechnologyApplicationClicked();
                    break;

                case DiagnosisOption.TimersAndCounters:
                    OnTimersAndCountersClicked();
                    break;

                case DiagnosisOption.DeviceIdentification:
                    OnDeviceIdentificationClicked();
                    break;

                case DiagnosisOption.SafetyDiagnosis:
                    OnSafetyDiagnosisClicked();
                    break;
            }
        }

        #endregion

        #region device status

        private void ParameterValue_0X6041ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Reads e.ParameterResult before the null check further down, so that check never
            // protects this line.
            if(e.ParameterResult.HasError)
            {
                textBoxState.BackColor = Colors.ReadError;
                textBoxState.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.DriveSystem)
            {   // device is not connected => colored display
                textBoxState.BackColor = Colors.DeviceReadOnlyValue;
            }
            else // connected or on request
            {
                textBoxState.BackColor = SystemColors.Control;
                textBoxState.Text = string.Empty;
            }
            if ((e.ParameterResult != null) && (!e.ParameterResult.HasError) 
                && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.IsVerified) 
                && (e.ParameterResult.ParameterValue.Value != null))
            {
                // Status word bits. Bit 15 clear lights the safe-torque-off LED. The state is
                // decoded with mask 0x6F for some states and 0x4F for others, and the order of the
                // tests matters. For example, 0x0237 & 0x6F = 0x27 gives OperationEnabled.
                int value = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                ledSafeTorqueOff.LedState = ((value & 0x8000) == 0);
                ledDeviceState.LedState = true;
                if ((value & 0x006F) == 0x0023)
                {
                    ledDeviceState.LedColor = LedColorStyle.Red;
                    textBoxState.Text = Strings.SwitchedOn;
                }
                else if ((value & 0x006F) == 0x0027)
                {
                    ledDeviceState.LedColor = LedColorStyle.Red;
                    textBoxState.Text = Strings.OperationEnabled;
                }
                else if ((value & 0x006F) == 0x0021)
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = Strings.ReadyToSwitchOn;
                }
                else if ((value & 0x004F) == 0x0000)
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = Strings.NotReadyToSwitchOn;
                }
                else if ((value & 0x004F) == 0x0040)
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = Strings.SwitchOnDisabled;
                }
                else if ((value & 0x006F) == 0x0007)
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = Strings.QuickStopActive;
                }
                else if ((value & 0x004F) == 0x0008)
                {
                    ledDeviceState.LedColor = LedColorStyle.Yellow;
                    textBoxState.Text = Strings.FaultActive;
                }
                else
                {
                    ledDeviceState.LedColor = LedColorStyle.Red;
                    ledDeviceState.LedState = false;
                    textBoxState.Text = Strings.Unknown;
                }
            }
            else
            {
                // If the value is unusable, all three status LEDs are switched off. The state text
                // keeps whatever the first block set.
                ledDeviceState.LedState = false;
                ledSafeTorqueOff.LedState = false;
                ledWarningActive_22.LedState = false;
            }
        }

        /// <summary>
        /// Is called when a new value for 0x1018 -> 0x02--Device ID has been received from controller.
        /// </summary>
        /// <param name="sender">The object which has sent the value.</param>
        /// <param name="e">The new value.</param>
        private void parameterValue_0x1018_2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!e.ParameterResult.HasError)
            {
                IParameterValue value = e.ParameterResult.ParameterValue;
                try
                {
                    if (value.IsVerified)
                    {
                        // A TA number of 0 is treated as out of range and hides 0x5810:1.
                        // Otherwise 0x5810:1 is shown only if the device has it (22544 = 0x5810).
                        uint tanNumber = SystemManager.GetService<IProductCode>().GetTANumberFromProductCode(((UInt32)value.Value));
                        if (tanNumber == 0)
                        {
                            // TAN not in valid range
                            parameter_0x5810_1.Visible = false;
                        }
                        else if (ParameterManager.GetParameter(Device, new IndexId(22544, 1)) != null)
                        {
                            parameter_0x5810_1.Visible = parameter_0x5810_1Exists ? true : false;
                        }
                        else
                        {
                            parameter_0x5810_1.Visible = false;
                        }
                    }
                    else
                    {
                        // An unverified product code still shows 0x5810:1 when the device has it,
                        // but never hides it.
                        if (parameter_0x5810_1Exists)
                        {
                            parameter_0x5810_1.Visible = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    tracing.Exception(exception);
                }
            }
        }

        #endregion device status

        #region device Error Info

        public string GetParameterValueName(IDevice device, ParameterId parameterId, UInt32 value)
        {
            string valueName = null;

            if (parameterId == null)
            {
                return null;
            }

            var paramMgr = SystemManager.GetService<IParameterManager>();
            if (paramMgr == null)
            {
                return null;
            }

            IParameter param = paramMgr.GetParameter(device, parameterId);
            if (param == null)
            {
                return null;
            }

            var allowedVals = param.Option as IAllowedValueList;
            if (allowedVals == null)
            {
                return null;
            }

            // Compares through the text of DeviceValue, so entries whose values are not unsigned
            // integers are skipped. The first match wins, and null is returned if none matches.
            foreach (KeyValuePair<IParameterValue, string> item in allowedVals.AllowedValues)
            {
                UInt32 valueInt;
                if (UInt32.TryParse(item.Key.DeviceValue.ToString(), out valueInt) && (valueInt == value))
                {
                    valueName = item.Value;
                    break;
                }
            }

            return valueName;
        }

        /// <summary>
        /// Only runs when placeholders are not supported. It shows the plain event text for
        /// 0x2010:5, and the 0x2010:7 handler takes over otherwise.
        /// </summary>
        private void parameterValueComponent0x2010Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (placeholderAvailable)
            {
                return;
            }

            // Shown whenever the value is missing, unverified, or has no text in the description.
            string eventName = Strings.UnknownEvent;

            if (e.ParameterResult.HasError)
            {
                textBoxDeviceErrorInformation.BackColor = Colors.ReadError;
                textBoxDeviceErrorInformation.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.DriveSystem)
            {   // device is not connected => colored display
                textBoxDeviceErrorInformation.BackColor = Colors.DeviceReadOnlyValue;
            }
            else // connected or on request
            {
                textBoxDeviceErrorInformation.BackColor = SystemColors.Control;
                textBoxDeviceErrorInformation.Text = string.Empty;
            }

            if ((e.ParameterResult != null) && (!e.ParameterResult.HasError) 
                && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.IsVerified) 
                && (e.ParameterResult.ParameterValue.Value != null))
            {
                uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                string errText = GetErrorText(Device, value);

                if (!string.IsNullOrEmpty(errText))
                {
                    eventName = errText;
                }
            }

            textBoxDeviceErrorInformation.Text = eventName;
        }

        /// <summary>
        /// Returns the term store ID according to the assigned value of the current error.
        /// </summary>
        /// <param name="device">Reference to the device to be processed.</param>
        /// <param name="value">The assigned value of the current event parameter 2010:05.</param>
        /// <returns>TermStoreID of the current event</returns>
        public static int GetErrorTermStoreId(IDevice device, UInt32 value)
        {
            // Returns 0 whenever there is no description, no error list, no match, or a TID that
            // is not numeric.
            int termStoreId = 0;
            var lxdDesc = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            string code = GetErrorCode(value);

            if (lxdDesc == null)
            {
                return 0;
            }

            if (lxdDesc.ErrorList == null)
            {
                return 0;
            }

            if (lxdDesc.ErrorList.Errors == null || lxdDesc.ErrorList.Errors.Count == 0)
            {
                return 0;
            }

            // Maps the RID "Err_h.l" to its TID. If nothing matches, the code string itself is
            // parsed, which fails, so the method returns 0.
            foreach (var error in lxdDesc.ErrorList.Errors)
            {
                if (code == error.RID)
                {
                    code = error.TID;
                    break;
                }
            }

            if (!int.TryParse(code, out termStoreId))
            {
                termStoreId = 0;
            }

            return termStoreId;
        }

        /// <summary>
        /// Splits the 32-bit value into its high and low 16-bit words, in decimal, to form the key
        /// used as RID in the device description. For example, 0x00020005 gives "Err_2.5" and 0
        /// gives "Err_0.0".
        /// </summary>
        public static string GetErrorCode(UInt32 value)
        {
            var errorBytes = BitConverter.GetBytes(value);
            ushort errorNumberHighWord = BitConverter.ToUInt16(errorBytes, 2);
            ushort errorNumberLowWord = BitConverter.ToUInt16(errorBytes, 0);
            return string.Format(CultureInfo.InvariantCulture, "Err_{0}.{1}", errorNumberHighWord, errorNumberLowWord);
        }

        public static string GetErrorText(IDevice device, UInt32 value)
        {
            string errCode = GetErrorCode(value);
            return GetResult(device, errCode);
        }

        public static string GetErrorText(IDevice device, string errorCode)
        {
            return GetResult(device, errorCode);
        }

        /// <summary>
        /// Looks up the first error entry whose RID matches, and picks the German or French string
        /// table for de or fr and the CDATA text for English. Any other language, or an empty
        /// translation, falls back to the CDATA text. Returns null when the description has no LDP
        /// or no matching entry.
        /// </summary>
        private static string GetResult(IDevice device, string errCode)
        {
            // "Err_0.0" is treated as the start-up event. Its "%s:" prefix is always removed, even
            // when placeholders are supported.
            bool isStartupError = errCode.Equals("Err_0.0");
            bool featureIsAvailable = SubstituteEventTextPlaceholder.CheckPlaceholderFeature(device);
            string result = null;
            // Returns null until Initialize has set the static description managers. Until then
            // every lookup gives null, and callers show their fallback text.
            LDP ldp = GetLdpForDevice(device);

            if (ldp != null)
            {
                var lxdDevice = LxdDescriptionManager.GetLxd(device);
                var cultureLxdDictionary = GetCultureLxdDictionary(ldp);


                // Errors.Count is read without a null check on Errors, unlike in
                // GetErrorTermStoreId.
                if ((lxdDevice.ErrorList != null)
                    && (lxdDevice.ErrorList.Errors.Count > 0)
                    && (lxdDevice.ErrorList.Errors.Any(o => o.RID == errCode)))
                {
                    // It is possible that we will have multiple RIDs that match errCode - filter the ones
                    // we aren't looking for
                    LXDError error = (lxdDevice.ErrorList.Errors.Where(o => o.RID == errCode)).FirstOrDefault();
                    var cdata = error.CDATA;
                    var resultDe = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiDeDe, error.RID);
                    var resultFr = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiFrFr, error.RID);

                    if (CultureSettings.Language.TwoLetterISOLanguageName == "en")
                    {
                        // Without placeholder support, a leading "%s:" would be shown literally,
                        // so it is removed together with the surrounding whitespace. With support,
                        // it is kept so that ReplaceParameters can fill it in.
                        if (cdata.StartsWith("%s:") && (!featureIsAvailable || isStartupError))
                        {
                            result = cdata.Replace("%s:", "").Trim();
                        }
                        else
                        {
                            result = cdata;
                        }
                    }

                    if (CultureSettings.Language.TwoLetterISOLanguageName == "de")
                    {
                        if (resultDe.StartsWith("%s:") && (!featureIsAvailable || isStartupError))
                        {
                            result = resultDe.Replace("%s:", "").Trim();
                        }
                        else
                        {
                            result = resultDe;
                        }
                    }

                    if (CultureSettings.Language.TwoLetterISOLanguageName == "fr")
                    {
                        if (resultFr.StartsWith("%s:") && (!featureIsAvailable || isStartupError))
                        {
                            result = resultFr.Replace("%s:", "").Trim();
                        }
                        else
                        {
                            result = resultFr;
                        }
                    }

                    if (string.IsNullOrEmpty(result))
                    {
                        if (cdata.StartsWith("%s:") && (!featureIsAvailable || isStartupError))
                        {
                            result = cdata.Replace("%s:", "").Trim();
                        }
                        else
                        {
                            result = cdata;
                        }
                    }
                }
            }

            return result;
        }
        
        private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
        {
            string result = string.Empty;

            if (cultureLxdDictionary.ContainsKey(culture))
            {
                result = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
            }

            // Returns an empty string, never null, so that the StartsWith calls in GetResult do
            // not throw on a missing translation.
            return result ?? string.Empty;
        }

        private static LDP GetLdpForDevice(IDevice device)
        {
            if ((DescriptionManager == null) || (LxdDescriptionManager == null))
            {
                return null;
            }
            var description = DescriptionManager.GetDescription(device);
            return LxdDescriptionManager.GetLdp(description);
        }
        
        private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp)
        {
            var cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();

            // Only the first main document is used, and one LXD is built for each culture that has
            // a string table. Duplicate cultures would make Add throw.
            string mainDoc = ldp.GetMainDocumentNames()[0];
            foreach (var cultureInfo in ldp.GetCulturesOfStringTables(mainDoc))
            {
                LXD lxd = ldp.GetLXD(mainDoc, new List<CultureInfo> { cultureInfo });
                cultureLxdDictionary.Add(cultureInfo, lxd);
            }
            return cultureLxdDictionary;
        }

        /// <summary>
        /// This function replaces placeholder in a string with matching parameters from a DataEventMonitor File
        /// </summary>
        /// <param name="text">string with placeholders</param>
        /// <param name="dataEventMonitor">DataEventMonitor File</param>
        /// <param name="device"></param>
        /// <returns>formated string</returns>
        public static string ReplaceParameters(string text, LogbookReader.DataEventMonitor dataEventMonitor, IDevice device)
        {
            // dataEventMonitor and its Parameters must be non-null. The caller only passes a
            // monitor it has checked for null.
            List<LogbookReader.Parameter> parameters = dataEventMonitor.Parameters.ToList();
            char[] formatCharArray = new char[] { 'c', 'd', 'x', 'u', 's', 'f', 'X' };
            int parameterIndex = 0;
            int lastInsertIndex = 0;
            StringBuilder builder = new StringBuilder();


            // search for configured placeholder and if it exists replace it with the value of the corresponding Parameter
            for (int index = text.IndexOf("%", StringComparison.OrdinalIgnoreCase); index >= 0; index = text.IndexOf("%", index + 1, StringComparison.OrdinalIgnoreCase))
            {
                if (index < lastInsertIndex)
                {
                    continue; // second character of a pair already copied, e.g. "%%"
                }

                builder.Append(text.Substring(lastInsertIndex, index - lastInsertIndex));

                string placeholder = null;
                if ((index + 1) < text.Length)
                {
                    // Only c, d, x, u, s, f and X count as placeholders and use up a parameter.
                    // Any other pair, such as "%n" or "%%", is copied as it is and uses no
                    // parameter.
                    if (formatCharArray.Contains(text[index + 1]))
                    {
                        placeholder = text.Substring(index, 2);
                    }
                    else
                    {
                        builder.Append(text.Substring(index, 2)); // no format specifier e.g. %n
                    }
                }
                else
                {
                    builder.Append("%"); // text ends with placeholder but no formatter '%'
                }

                if (placeholder != null)
                {
                    LogbookReader.Parameter parameter = null;
                    // Parameters are taken in order, one for each placeholder. When there are more
                    // placeholders than parameters, the extra ones stay in the text as raw "%d"
                    // and similar.
                    if (parameters.Count > parameterIndex)
                    {
                        parameter = parameters[parameterIndex];
                        ++parameterIndex;
                    }

                    if (parameter != null)
                    {
                        builder.Append(GetString(parameter, text.Substring(index, 2), device, dataEventMonitor));
                    }
                    else
                    {
                        builder.Append(text.Substring(index, 2));
                    }
                }

                // Always skips two characters. After a trailing '%' this points past the end, and
                // the check below then appends nothing.
                lastInsertIndex = index + 2;
            }

            // append rest of the remaining string if it exists
            if (lastInsertIndex < text.Length)
            {
                builder.Append(text.Substring(lastInsertIndex));
            }

            return builder.ToString();

        }

        /// <summary>
        /// Turns one recorded parameter into text according to the format letter. Whenever the
        /// letter and the data type do not form a handled pair, or decoding throws (for example, a
        /// value array that is too short), the placeholder itself is returned.
        /// </summary>
        private static string GetString(LogbookReader.Parameter parameter, string placeHolder, IDevice device, LogbookReader.DataEventMonitor dataEventMonitor)
        {
            var culture = CultureSettings.RegionalSettings;
            if (String.IsNullOrEmpty(placeHolder))
            {
                return placeHolder;
            }

            // remove percent character at the beginning
            char formatSpecifier = '\0';
            if (placeHolder.StartsWith("%"))
            {
                // we need to look at the next character for the rest of the format specifier
                // e.g. some have the form %16c where the number 16 tells us how many bytes are in that string
                // we get the length from the datatype so we just need to look at the character 'c'
                if (placeHolder.Length > 1)
                {
                    formatSpecifier = placeHolder[1];
                }
            }
            else
            {
                formatSpecifier = placeHolder[0];
            }

            // '\0' means that no format letter was found, so the placeholder is returned
            // unchanged.
            if (formatSpecifier == 0)
            {
                return placeHolder;
            }

            try
            {
                // Format string again and replace percent character with corresponding value
                switch (formatSpecifier)
                {
                    // '%c' is converted only for Boolean data. Any other type falls through and
                    // leaves the placeholder in the text.
                    case 'c':
                        if (parameter.DataType == ParameterDataType.Boolean)
                        {
                            var booleanValue = BitConverter.ToBoolean(parameter.Value, 0);
                            return booleanValue.ToString();
                        }

                        break;
                    case 'd':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Integer8:
                                // Value[0] is a byte, so a negative Integer8 prints as its
                                // unsigned value. For example, 0xFF prints 255, not -1.
                                return parameter.Value[0].ToString(culture);
                            case ParameterDataType.Integer16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString(culture);
                            case ParameterDataType.Integer32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString(culture);
                            case ParameterDataType.Integer64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString(culture);
                        }
                        break;
                    case 'u':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString(culture);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString(culture);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString(culture);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString(culture);
                        }
                        break;
                    case 'x':
                        switch (parameter.DataType)
                        {

                            case ParameterDataType.Integer8:
                                // Hex output of a signed type shows the two's complement bits. For
                                // example, Int16 -1 gives "ffff".
                                return parameter.Value[0].ToString("x", culture);
                            case ParameterDataType.Integer16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString("x", culture);
                            case ParameterDataType.Integer32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString("x", culture);
                            case ParameterDataType.Integer64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString("x", culture);
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString("x", culture);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString("x", culture);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString("x", culture);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString("x", culture);
                        }

                        break;
                    case 'X':
                        switch (parameter.DataType)
                        {
                            case ParameterDataType.Integer8:
                                return parameter.Value[0].ToString("X", culture);
                            case ParameterDataType.Integer16:
                                return BitConverter.ToInt16(parameter.Value, 0).ToString("X", culture);
                            case ParameterDataType.Integer32:
                                return BitConverter.ToInt32(parameter.Value, 0).ToString("X", culture);
                            case ParameterDataType.Integer64:
                                return BitConverter.ToInt64(parameter.Value, 0).ToString("X", culture);
                            case ParameterDataType.Unsigned8:
                                return parameter.Value[0].ToString("X", culture);
                            case ParameterDataType.Unsigned16:
                                return BitConverter.ToUInt16(parameter.Value, 0).ToString("X", culture);
                            case ParameterDataType.Unsigned32:
                                return BitConverter.ToUInt32(parameter.Value, 0).ToString("X", culture);
                            case ParameterDataType.Unsigned64:
                                return BitConverter.ToUInt64(parameter.Value, 0).ToString("X", culture);
                        }

                        break;
                    case 's':
                        switch(parameter.DataType)
                        {
                            case ParameterDataType.StringUtf8:
                                return Encoding.UTF8.GetString(parameter.Value);
                            case ParameterDataType.StringAscii:
                                // ASCII strings are fixed-length and padded with NUL characters,
                                // which are trimmed here. UTF-8 strings are not trimmed.
                                return Encoding.ASCII.GetString(parameter.Value).TrimEnd('\0');
                            case ParameterDataType.ErrorNumber:
                            case ParameterDataType.ErrorCode:
                                uint value = BitConverter.ToUInt32(parameter.Value, 0);
                                // ErrorNumber stores only the low word and takes the high word
                                // from the event header. ErrorCode packs both words into one
                                // value. For example, 0x00030012 gives "Err_3.18".
                                uint errorNumberLowWord = parameter.DataType == ParameterDataType.ErrorNumber ? BitConverter.ToUInt32(parameter.Value, 0) : value & 0xFFFF;
                                uint errorNumberHighWord = parameter.DataType == ParameterDataType.ErrorNumber ? dataEventMonitor.EventNumberHighWord : value >> 0x10;
                                var error = string.Format(culture, "Err_{0}.{1}", errorNumberHighWord, errorNumberLowWord);

                                string errorString = GetErrorText(device, error);
                                if (errorString != null)
                                {
                                    return errorString;
                                }
                                else
                                {
                                    // If the code has no entry in the description, the raw
                                    // placeholder is shown rather than an empty string.
                                    return placeHolder;
                                }
                        }

                        break;
                }
            }
            catch
            {
                return placeHolder;
            }


            return placeHolder;
        }

        #endregion device Error Info

        /// <summary>
        /// Only runs when the device supports event-text placeholders; the 0x2010:5 handler covers
        /// the opposite case, so exactly one of the two writes the error text box. The event
        /// monitor file is uploaded only when the value of 0x2010:7 changes, or when the previous
        /// upload or read failed and retryFileRead is still set.
        /// </summary>
        private void parameterValueComponent0x2010Sub7_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!placeholderAvailable)
            {
                return;
            }

            string eventName = Strings.UnknownEvent;

            if (e.ParameterResult.HasError)
            {
                textBoxDeviceErrorInformation.BackColor = Colors.ReadError;
                textBoxDeviceErrorInformation.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.DriveSystem)
            {   // device is not connected => colored display
                textBoxDeviceErrorInformation.BackColor = Colors.DeviceReadOnlyValue;
            }
            else // connected or on request
            {
                textBoxDeviceErrorInformation.BackColor = SystemColors.Control;
                textBoxDeviceErrorInformation.Text = string.Empty;
            }

            if ((e.ParameterResult != null) && (!e.ParameterResult.HasError) 
                && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.IsVerified) 
                && (e.ParameterResult.ParameterValue.Value != null))
            {
                uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                parameterValue0x2010Sub7 = value;

                // The previous value starts at -1, which no uint can equal, so the first verified
                // value always triggers an upload. Comparing as long keeps that sentinel apart
                // from every real uint value.
                if ((long)parameterValue0x2010Sub7 == parameterValue0x2010Sub7Previous && !retryFileRead)
                {
                    return;
                }

                // The previous value is stored before the upload, so a failed upload is retried on
                // the next notification only through retryFileRead, not through a change of value.
                parameterValue0x2010Sub7Previous = value;

                // On success this sets DataEventMonitor and clears retryFileRead. If the upload
                // returns null, the last DataEventMonitor is kept and the text below may come from
                // older event data.
                GetDeviceEventMonitor();

                string texttoDisplay = null;
                if (DataEventMonitor != null)
                {
                    texttoDisplay = GetErrorText(Device, DataEventMonitor.EventNumber);
                }

                if (!string.IsNullOrEmpty(texttoDisplay))
                {
                    // Fills the %-placeholders in the localized event text with the values
                    // recorded in the event monitor file, in the order they appear.
                    eventName = ReplaceParameters(texttoDisplay, DataEventMonitor, Device);
                }
            }

            textBoxDeviceErrorInformation.Text = eventName;
        }

        private void GetDeviceEventMonitor()
        {
            // Set first so that every early return below leaves a retry pending for the next
            // notification of 0x2010:7.
            retryFileRead = true;
            SubstituteEventTextPlaceholder staticFunctions = new SubstituteEventTextPlaceholder();
            var fileData = staticFunctions.UploadDataEventMonitor(this.Device);
            if (fileData == null)
            {
                return;
            }

            var logbookReader = new DataEventMonitorReader(CultureSettings.RegionalSettings);
            bool success = logbookReader.ReadDataEventMonitor(fileData);
            bool checksumValid = logbookReader.CheckChecksum(fileData);

            // Cleared only after a non-null upload, so a bad read or a bad checksum never leaves
            // stale data that looks valid.
            DataEventMonitor = null;
            if (!success || !checksumValid)
            {
                return;
            }

            DataEventMonitor = logbookReader.DataEventMonitor;
            // Cleared only here, after both the read and the checksum have succeeded.
            retryFileRead = false;
        }

        /// <summary>
        /// Releases all resources used by the component.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Removes the handler added in Initialize, since the connection manager would
                // otherwise keep this control reachable.
                SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }

            base.Dispose(disposing);
        }

        private void buttonDeviceErrorInformation_Click(object sender, EventArgs e)
        {
            var form = new ErrorDetailsForm();
            form.Initialize(this.Device);
            form.ShowDialog(this);
        }

        #region Windows Forms-Gestaltung

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelDisplay;
        private ParameterMonitorComponent parameterMonitor;
        private ParameterValueComponent parameterValue_0x6041;
        private ParameterValueComponent parameterValue_0x1018_2;
        private ParameterControl parameter_0x2DA2_002;
        private ParameterControl parameter_0x2DA2_001;
        private System.Windows.Forms.TextBox textBoxState;
        private ParameterControl parameter_0x282A_3;
        private ParameterControl parameter_0x282B_2;
        private ParameterMultiplicationControl parameter_multi2;
        private ParameterMultiplicationControl parameter_multi1;
        private TrendControl trend_0x2D4F;
        private TrendControl trend_0x2D40_7;
        private ThermometerControl thermometer_0x2D84_1;
        private ParameterControl parameter_0x282A_2;
        private ParameterControl parameter_0x282A_1;
        private ParameterControl parameter_23;
        private ParameterControl parameter_26;
        private ParameterControl parameter_25;
        private ParameterControl parameter_0x282B_1;
        private ParameterControl parameter_0x2C00;
        private ParameterControl parameter_24;
        private ParameterControl parameter_0x606C;
        private ParameterControl parameter_0x2DD3Sub1;
        private ParameterControl parameter_0x6044;
        private ParameterControl parameter_0x2DD3_1;
        private ParameterControl parameter_21;
        private ParameterControl parameter_0x6079;
        private LedControl ledWarningActive_22;
        private LedControl ledSafeTorqueOff;
        private LedControl ledDeviceState;
        private ThermometerControl thermometer_0x2D49_5;
        private ParameterControl parameter_0x2D82;
        private ParameterControl parameter_0x2DDE;
        private ParameterControl parameter_0x2DD1_005;
        private ParameterControl parameter_0x4001;
        private ParameterControl parameter_0x5810_1;
        private ParameterControl parameter_0x2539Sub1;
        private System.Windows.Forms.Label labelDeviceErrorInformation;
        private System.Windows.Forms.TextBox textBoxDeviceErrorInformation;
        private ParameterValueComponent parameterValueComponent0x2010Sub5;
        private System.Windows.Forms.Button buttonDeviceErrorInformation;
        private ParameterControl parameterControl0x2013Sub1;
        private ParameterValueComponent parameterValueComponent0x2010Sub7;

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisControl));
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.parameterControl0x2013Sub1 = new ParameterControl();
            this.parameterMonitor = new ParameterMonitorComponent(this.components);
            this.buttonDeviceErrorInformation = new System.Windows.Forms.Button();
            this.labelDeviceErrorInformation = new System.Windows.Forms.Label();
            this.textBoxDeviceErrorInformation = new System.Windows.Forms.TextBox();
            this.parameter_0x2539Sub1 = new ParameterControl();
            this.parameter_0x5810_1 = new ParameterControl();
            this.parameter_0x4001 = new ParameterControl();
            this.parameter_0x2DDE = new ParameterControl();
            this.parameter_0x2DD1_005 = new ParameterControl();
            this.parameter_0x2D82 = new ParameterControl();
            this.thermometer_0x2D49_5 = new ThermometerControl();
            this.parameter_0x2DA2_002 = new ParameterControl();
            this.parameter_0x2DA2_001 = new ParameterControl();
            this.textBoxState = new System.Windows.Forms.TextBox();
            this.parameter_0x282A_3 = new ParameterControl();
            this.parameter_0x282B_2 = new ParameterControl();
            this.parameter_multi2 = new ParameterMultiplicationControl();
            this.parameter_multi1 = new ParameterMultiplicationControl();
            this.trend_0x2D4F = new TrendControl();
            this.trend_0x2D40_7 = new TrendControl();
            this.thermometer_0x2D84_1 = new ThermometerControl();
            this.parameter_0x282A_2 = new ParameterControl();
            this.parameter_0x282A_1 = new ParameterControl();
            this.parameter_23 = new ParameterControl();
            this.parameter_26 = new ParameterControl();
            this.parameter_25 = new ParameterControl();
            this.parameter_0x282B_1 = new ParameterControl();
            this.parameter_0x2C00 = new ParameterControl();
            this.parameter_24 = new ParameterControl();
            this.parameter_0x606C = new ParameterControl();
            this.parameter_0x2DD3Sub1 = new ParameterControl();
            this.parameter_0x6044 = new ParameterControl();
            this.parameter_0x2DD3_1 = new ParameterControl();
            this.parameter_21 = new ParameterControl();
            this.parameter_0x6079 = new ParameterControl();
            this.ledWarningActive_22 = new LedControl();
            this.ledSafeTorqueOff = new LedControl();
            this.ledDeviceState = new LedControl();
            this.parameterValue_0x6041 = new ParameterValueComponent(this.components);
            this.parameterValue_0x1018_2 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x2010Sub5 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x2010Sub7 = new ParameterValueComponent(this.components);
            this.panelDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.Controls.Add(this.parameterControl0x2013Sub1);
            this.panelDisplay.Controls.Add(this.buttonDeviceErrorInformation);
            this.panelDisplay.Controls.Add(this.labelDeviceErrorInformation);
            this.panelDisplay.Controls.Add(this.textBoxDeviceErrorInformation);
            this.panelDisplay.Controls.Add(this.parameter_0x2539Sub1);
            this.panelDisplay.Controls.Add(this.parameter_0x5810_1);
            this.panelDisplay.Controls.Add(this.parameter_0x4001);
            this.panelDisplay.Controls.Add(this.parameter_0x2DDE);
            this.panelDisplay.Controls.Add(this.parameter_0x2DD1_005);
            this.panelDisplay.Controls.Add(this.parameter_0x2D82);
            this.panelDisplay.Controls.Add(this.thermometer_0x2D49_5);
            this.panelDisplay.Controls.Add(this.parameter_0x2DA2_002);
            this.panelDisplay.Controls.Add(this.parameter_0x2DA2_001);
            this.panelDisplay.Controls.Add(this.textBoxState);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_3);
            this.panelDisplay.Controls.Add(this.parameter_0x282B_2);
            this.panelDisplay.Controls.Add(this.parameter_multi2);
            this.panelDisplay.Controls.Add(this.parameter_multi1);
            this.panelDisplay.Controls.Add(this.trend_0x2D4F);
            this.panelDisplay.Controls.Add(this.trend_0x2D40_7);
            this.panelDisplay.Controls.Add(this.thermometer_0x2D84_1);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_2);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_1);
            this.panelDisplay.Controls.Add(this.parameter_23);
            this.panelDisplay.Controls.Add(this.parameter_26);
            this.panelDisplay.Controls.Add(this.parameter_25);
            this.panelDisplay.Controls.Add(this.parameter_0x282B_1);
            this.panelDisplay.Controls.Add(this.parameter_0x2C00);
            this.panelDisplay.Controls.Add(this.parameter_24);
            this.panelDisplay.Controls.Add(this.parameter_0x606C);
            this.panelDisplay.Controls.Add(this.parameter_0x2DD3Sub1);
            this.panelDisplay.Controls.Add(this.parameter_0x6044);
            this.panelDisplay.Controls.Add(this.parameter_0x2DD3_1);
            this.panelDisplay.Controls.Add(this.parameter_21);
            this.panelDisplay.Controls.Add(this.parameter_0x6079);
            this.panelDisplay.Controls.Add(this.ledWarningActive_22);
            this.panelDisplay.Controls.Add(this.ledSafeTorqueOff);
            this.panelDisplay.Controls.Add(this.ledDeviceState);
            this.panelDisplay.Name = "panelDisplay";
            // 
            // parameterControl0x2013Sub1
            // 
            this.parameterControl0x2013Sub1.AllowEdit = false;
            this.parameterControl0x2013Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2013Sub1, "parameterControl0x2013Sub1");
            this.parameterControl0x2013Sub1.Name = "parameterControl0x2013Sub1";
            this.parameterControl0x2013Sub1.ParameterId = "I0x2013:1";
            this.parameterControl0x2013Sub1.ParameterMonitor = this.parameterMonitor;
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
            // parameter_0x2539Sub1
            // 
            resources.ApplyResources(this.parameter_0x2539Sub1, "parameter_0x2539Sub1");
            this.parameter_0x2539Sub1.Name = "parameter_0x2539Sub1";
            this.parameter_0x2539Sub1.ParameterId = "I0x2539:1";
            this.parameter_0x2539Sub1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x5810_1
            // 
            this.parameter_0x5810_1.AllowEdit = false;
            this.parameter_0x5810_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x5810_1, "parameter_0x5810_1");
            this.parameter_0x5810_1.Name = "parameter_0x5810_1";
            this.parameter_0x5810_1.ParameterId = "I0x5810:1";
            this.parameter_0x5810_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x4001
            // 
            this.parameter_0x4001.AllowEdit = false;
            this.parameter_0x4001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x4001, "parameter_0x4001");
            this.parameter_0x4001.Name = "parameter_0x4001";
            this.parameter_0x4001.ParameterId = "I0x4001";
            this.parameter_0x4001.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DDE
            // 
            resources.ApplyResources(this.parameter_0x2DDE, "parameter_0x2DDE");
            this.parameter_0x2DDE.Name = "parameter_0x2DDE";
            this.parameter_0x2DDE.ParameterId = "I0x2DDE";
            this.parameter_0x2DDE.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DD1_005
            // 
            resources.ApplyResources(this.parameter_0x2DD1_005, "parameter_0x2DD1_005");
            this.parameter_0x2DD1_005.Name = "parameter_0x2DD1_005";
            this.parameter_0x2DD1_005.ParameterId = "I0x2DD1:5";
            this.parameter_0x2DD1_005.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2D82
            // 
            resources.ApplyResources(this.parameter_0x2D82, "parameter_0x2D82");
            this.parameter_0x2D82.Name = "parameter_0x2D82";
            this.parameter_0x2D82.ParameterId = "I0x2D82";
            this.parameter_0x2D82.ParameterMonitor = this.parameterMonitor;
            // 
            // thermometer_0x2D49_5
            // 
            resources.ApplyResources(this.thermometer_0x2D49_5, "thermometer_0x2D49_5");
            this.thermometer_0x2D49_5.Name = "thermometer_0x2D49_5";
            this.thermometer_0x2D49_5.ParameterId = "I0x2D49:5";
            this.thermometer_0x2D49_5.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DA2_002
            // 
            resources.ApplyResources(this.parameter_0x2DA2_002, "parameter_0x2DA2_002");
            this.parameter_0x2DA2_002.Name = "parameter_0x2DA2_002";
            this.parameter_0x2DA2_002.ParameterId = "I0x2DA2:2";
            this.parameter_0x2DA2_002.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DA2_001
            // 
            resources.ApplyResources(this.parameter_0x2DA2_001, "parameter_0x2DA2_001");
            this.parameter_0x2DA2_001.Name = "parameter_0x2DA2_001";
            this.parameter_0x2DA2_001.ParameterId = "I0x2DA2:1";
            this.parameter_0x2DA2_001.ParameterMonitor = this.parameterMonitor;
            // 
            // textBoxState
            // 
            resources.ApplyResources(this.textBoxState, "textBoxState");
            this.textBoxState.Name = "textBoxState";
            this.textBoxState.ReadOnly = true;
            // 
            // parameter_0x282A_3
            // 
            this.parameter_0x282A_3.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_3, "parameter_0x282A_3");
            this.parameter_0x282A_3.Name = "parameter_0x282A_3";
            this.parameter_0x282A_3.ParameterId = "I0x282A:3";
            this.parameter_0x282A_3.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_3.ShowBitTexts = true;
            // 
            // parameter_0x282B_2
            // 
            this.parameter_0x282B_2.AllowEdit = false;
            this.parameter_0x282B_2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x282B_2, "parameter_0x282B_2");
            this.parameter_0x282B_2.Name = "parameter_0x282B_2";
            this.parameter_0x282B_2.ParameterId = "I0x282B:2";
            this.parameter_0x282B_2.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_multi2
            // 
            this.parameter_multi2.AllowEdit = false;
            this.parameter_multi2.BaseParameterId = "I0x6076:0";
            this.parameter_multi2.CodeParameterManager = null;
            this.parameter_multi2.IndexParameterManager = null;
            resources.ApplyResources(this.parameter_multi2, "parameter_multi2");
            this.parameter_multi2.Name = "parameter_multi2";
            this.parameter_multi2.ParameterMonitor = this.parameterMonitor;
            this.parameter_multi2.PercentParameterId = "I0x6077:0";
            // 
            // parameter_multi1
            // 
            this.parameter_multi1.AllowEdit = false;
            this.parameter_multi1.BaseParameterId = "I0x6076:0";
            this.parameter_multi1.CodeParameterManager = null;
            this.parameter_multi1.IndexParameterManager = null;
            resources.ApplyResources(this.parameter_multi1, "parameter_multi1");
            this.parameter_multi1.Name = "parameter_multi1";
            this.parameter_multi1.ParameterMonitor = this.parameterMonitor;
            this.parameter_multi1.PercentParameterId = "I0x6074:0";
            // 
            // trend_0x2D4F
            // 
            resources.ApplyResources(this.trend_0x2D4F, "trend_0x2D4F");
            this.trend_0x2D4F.Name = "trend_0x2D4F";
            this.trend_0x2D4F.ParameterId = "I0x2D4F";
            this.trend_0x2D4F.ParameterMonitor = this.parameterMonitor;
            // 
            // trend_0x2D40_7
            // 
            resources.ApplyResources(this.trend_0x2D40_7, "trend_0x2D40_7");
            this.trend_0x2D40_7.Name = "trend_0x2D40_7";
            this.trend_0x2D40_7.ParameterId = "I0x2D40:7";
            this.trend_0x2D40_7.ParameterMonitor = this.parameterMonitor;
            // 
            // thermometer_0x2D84_1
            // 
            resources.ApplyResources(this.thermometer_0x2D84_1, "thermometer_0x2D84_1");
            this.thermometer_0x2D84_1.Name = "thermometer_0x2D84_1";
            this.thermometer_0x2D84_1.ParameterId = "I0x2D84:1";
            this.thermometer_0x2D84_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x282A_2
            // 
            this.parameter_0x282A_2.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_2, "parameter_0x282A_2");
            this.parameter_0x282A_2.Name = "parameter_0x282A_2";
            this.parameter_0x282A_2.ParameterId = "I0x282A:2";
            this.parameter_0x282A_2.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_2.ShowBitTexts = true;
            // 
            // parameter_0x282A_1
            // 
            this.parameter_0x282A_1.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_1, "parameter_0x282A_1");
            this.parameter_0x282A_1.Name = "parameter_0x282A_1";
            this.parameter_0x282A_1.ParameterId = "I0x282A:1";
            this.parameter_0x282A_1.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_1.ShowBitTexts = true;
            // 
            // parameter_23
            // 
            this.parameter_23.AllowEdit = false;
            this.parameter_23.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_23, "parameter_23");
            this.parameter_23.Name = "parameter_23";
            this.parameter_23.ParameterId = "I0x603F";
            this.parameter_23.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_26
            // 
            resources.ApplyResources(this.parameter_26, "parameter_26");
            this.parameter_26.Name = "parameter_26";
            this.parameter_26.ParameterId = "I0x6064";
            this.parameter_26.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_25
            // 
            resources.ApplyResources(this.parameter_25, "parameter_25");
            this.parameter_25.Name = "parameter_25";
            this.parameter_25.ParameterId = "I0x6062";
            this.parameter_25.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x282B_1
            // 
            this.parameter_0x282B_1.AllowEdit = false;
            this.parameter_0x282B_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x282B_1, "parameter_0x282B_1");
            this.parameter_0x282B_1.Name = "parameter_0x282B_1";
            this.parameter_0x282B_1.ParameterId = "I0x282B:1";
            this.parameter_0x282B_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2C00
            // 
            this.parameter_0x2C00.AllowEdit = false;
            this.parameter_0x2C00.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x2C00, "parameter_0x2C00");
            this.parameter_0x2C00.Name = "parameter_0x2C00";
            this.parameter_0x2C00.ParameterId = "I0x2C00";
            this.parameter_0x2C00.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_24
            // 
            this.parameter_24.AllowEdit = false;
            this.parameter_24.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_24, "parameter_24");
            this.parameter_24.Name = "parameter_24";
            this.parameter_24.ParameterId = "I0x6061";
            this.parameter_24.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x606C
            // 
            resources.ApplyResources(this.parameter_0x606C, "parameter_0x606C");
            this.parameter_0x606C.Name = "parameter_0x606C";
            this.parameter_0x606C.ParameterId = "I0x606C";
            this.parameter_0x606C.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DD3Sub1
            // 
            resources.ApplyResources(this.parameter_0x2DD3Sub1, "parameter_0x2DD3Sub1");
            this.parameter_0x2DD3Sub1.Name = "parameter_0x2DD3Sub1";
            this.parameter_0x2DD3Sub1.ParameterId = "I0x2DD3:1";
            this.parameter_0x2DD3Sub1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x6044
            // 
            resources.ApplyResources(this.parameter_0x6044, "parameter_0x6044");
            this.parameter_0x6044.Name = "parameter_0x6044";
            this.parameter_0x6044.ParameterId = "I0x6044";
            this.parameter_0x6044.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DD3_1
            // 
            resources.ApplyResources(this.parameter_0x2DD3_1, "parameter_0x2DD3_1");
            this.parameter_0x2DD3_1.Name = "parameter_0x2DD3_1";
            this.parameter_0x2DD3_1.ParameterId = "I0x2DD3:1";
            this.parameter_0x2DD3_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_21
            // 
            this.parameter_21.AllowEdit = false;
            this.parameter_21.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_21, "parameter_21");
            this.parameter_21.Name = "parameter_21";
            this.parameter_21.ParameterId = "I0x6041";
            this.parameter_21.ParameterMonitor = this.parameterMonitor;
            this.parameter_21.ShowBitTexts = true;
            // 
            // parameter_0x6079
            // 
            resources.ApplyResources(this.parameter_0x6079, "parameter_0x6079");
            this.parameter_0x6079.Name = "parameter_0x6079";
            this.parameter_0x6079.ParameterId = "I0x6079";
            this.parameter_0x6079.ParameterMonitor = this.parameterMonitor;
            // 
            // ledWarningActive_22
            // 
            this.ledWarningActive_22.BitExpression = "(value & 0x0080) == 0x0080";
            this.ledWarningActive_22.BitIndex = 7;
            resources.ApplyResources(this.ledWarningActive_22, "ledWarningActive_22");
            this.ledWarningActive_22.LedColor = LedColorStyle.Green;
            this.ledWarningActive_22.Name = "ledWarningActive_22";
            this.ledWarningActive_22.ParameterId = "I0x6041";
            this.ledWarningActive_22.ParameterMonitor = this.parameterMonitor;
            // 
            // ledSafeTorqueOff
            // 
            this.ledSafeTorqueOff.BitExpression = "(value & 0x8000) == 0x0000";
            resources.ApplyResources(this.ledSafeTorqueOff, "ledSafeTorqueOff");
            this.ledSafeTorqueOff.LedColor = LedColorStyle.Green;
            this.ledSafeTorqueOff.Name = "ledSafeTorqueOff";
            this.ledSafeTorqueOff.ParameterId = "I0x6041";
            this.ledSafeTorqueOff.ParameterMonitor = this.parameterMonitor;
            // 
            // ledDeviceState
            // 
            this.ledDeviceState.BitExpression = "(value & 0x006F) == 0x0007";
            resources.ApplyResources(this.ledDeviceState, "ledDeviceState");
            this.ledDeviceState.LedColor = LedColorStyle.Green;
            this.ledDeviceState.Name = "ledDeviceState";
            this.ledDeviceState.ParameterId = "I0x6041";
            this.ledDeviceState.ParameterMonitor = this.parameterMonitor;
            // 
            // parameterValue_0x6041
            // 
            this.parameterValue_0x6041.ParameterId = "I0x6041";
            this.parameterValue_0x6041.ParameterMonitor = this.parameterMonitor;
            this.parameterValue_0x6041.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.ParameterValue_0X6041ParameterResultNotified);
            // 
            // parameterValue_0x1018_2
            // 
            this.parameterValue_0x1018_2.ParameterId = "I0x1018:2";
            this.parameterValue_0x1018_2.ParameterMonitor = this.parameterMonitor;
            this.parameterValue_0x1018_2.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValue_0x1018_2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2010Sub5
            // 
            this.parameterValueComponent0x2010Sub5.ParameterId = "I0x2010:5";
            this.parameterValueComponent0x2010Sub5.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x2010Sub5.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x2010Sub5_ParameterResultNotified);
            // 
            // parameterValueComponent0x2010Sub7
            // 
            this.parameterValueComponent0x2010Sub7.ParameterId = "I0x2010:7";
            this.parameterValueComponent0x2010Sub7.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x2010Sub7.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x2010Sub7_ParameterResultNotified);
            // 
            // DiagnosisControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDisplay);
            this.FieldBusDiagnosisVisible = false;
            this.IOTerminalVisible = false;
            this.Name = "DiagnosisControl";
            this.Controls.SetChildIndex(this.panelDisplay, 0);
            this.panelDisplay.ResumeLayout(false);
            this.panelDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Forms-Gestaltung
    }
}

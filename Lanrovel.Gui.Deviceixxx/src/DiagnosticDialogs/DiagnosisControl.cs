#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.DiagnosticDialogs;
using Lanrovel.Gui.Deviceixxx.DiagnosticDialogs.Logbook;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.HelpManager;
using System.Globalization;


#endregion

// MISSING_DIALOGS, never defined, leaves out the calls of the diagnosis forms that no part holds (see README).
namespace Lanrovel.Gui.Deviceixxx.DiagnosticDialogs
{
    /// <summary>
    /// Diagnosis control for the device.
    /// </summary>
    [HelpContextType(HelpTargetContext.Device)]
    [HelpDialogReferenceName("HI_00000001")]
    public partial class DiagnosisControl : DiagnosisMainControl
    {
        #region Fields

        /// <summary>
        /// Device set by Initialize; every dialog and lookup in this control uses it, so Initialize
        /// must run before any button click or connection event.
        /// </summary>
        private IDevice context;
        private readonly ITracing tracing;
        // state of existence of parameters
        private bool parameter_0x2DD3_1_Exists;
        private bool parameter_0x2B0E_Exists;
        private bool parameter_0x6044_Exists;
        private bool parameter_0x2B0F_Exists;
        private bool parameter_0x4050_4_Exists;

        #endregion

        #region Construction/destruction

        /// <summary>
        /// Initializes a new instance of <see cref="DiagnosisControl"/>
        /// </summary>
        public DiagnosisControl()
        {
            InitializeComponent();
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The connection manager outlives this control, so the handler is detached here;
            // otherwise the service would keep a reference to a disposed control and keep calling
            // UpdateButtons on it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
                connectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region IAddInControl Members

        /// <inheritdoc />
        public override Control AddInControl
        {
            get
            {
                return this;
            }
        }

        /// <inheritdoc />
        public override void OnShowAddInControl()
        {
            // The monitor polls only while the panel is shown, so hidden diagnosis pages cause no
            // device traffic.
            parameterMonitor.Start();
            base.OnShowAddInControl();
        }

        /// <inheritdoc />
        public override void OnHideAddInControl()
        {
            parameterMonitor.Stop();
            base.OnHideAddInControl();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="controlDescription">The add-in control description</param>
        /// <param name="device">The selected device</param>
        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            // Set the AddInControlDescription property
            AddInControlDescription = controlDescription;

            // Set the DiagnosisMainControl context
            context = device;

            // Initialize the device parameter monitor component for this control
            parameterMonitor.Initialize(device);

            // The monitor must be initialized with the device first, because these controls read
            // their base and percent parameters through it.
            parameter_multi1.Initialize();
            parameter_multi2.Initialize();

            // Initialize the help provider
            IHelpProviderFactory helpFactory = SystemManager.GetService<IHelpProviderFactory>();
            // Device-specific help is used here; the 0x603F editor asks for a more specific topic
            // later.
            HelpProvider = helpFactory.GetDeviceHelpProvider(device);
            LogbookEnabled = true;

            // Register for connection state changes
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            // The fieldbus button depends on the connected device, so it is re-evaluated on every
            // connection change of this device.
            connectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;

            UpdateButtons();

            // The decimal indexes are the same objects the controls use: 11731 = 0x2DD3, 11022 =
            // 0x2B0E, 24644 = 0x6044, 11023 = 0x2B0F. If the manager is missing, all flags stay
            // false and those controls are never shown.
            IIndexParameterManager indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (indexParameterManager != null)
            {
                parameter_0x2DD3_1_Exists = indexParameterManager.GetIndexParameter(device, 11731, 1)!=null;
                parameter_0x2B0E_Exists = indexParameterManager.GetIndexParameter(device, 11022, 0)!=null;
                parameter_0x6044_Exists = indexParameterManager.GetIndexParameter(device, 24644, 0)!=null;
                parameter_0x2B0F_Exists = indexParameterManager.GetIndexParameter(device, 11023, 0)!=null;
                parameter_0x4050_4_Exists = indexParameterManager.GetIndexParameter(device, 0x4050, 4)!=null;
            }
            // Starts hidden when subindex 4 of 0x4050 does not exist; the 0x4050:4 handler can
            // still show it once a matching value arrives.
            ledFmf.Visible = parameter_0x4050_4_Exists;
            ledFmf.SetToolTipText(DiagnosisDialogs.Strings.FmfTooltip);


            if (Defines.HasSequencer(device)) //state machine
            {
                this.SequencerVisible = true;
            }
            else
            {
                this.SequencerVisible = false;
            }
            
        }

        private void UpdateButtons()
        {
            // NoFieldbus hides the button; every other type shows it, even those without a case in
            // OnFieldBusClicked.
            FieldbusTypes fieldbusType = Defines.GetFieldBusType(context);
            FieldBusDiagnosisVisible = fieldbusType != FieldbusTypes.NoFieldbus;
        }

        /// <summary>
        /// Is used to handle the ConnectionStateChanged event.
        /// </summary>
        /// <param name="sender"> A reference to the object that has fired the event.</param>
        /// <param name="deviceEventArgs"> Information about the event.</param>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Events arrive for every device the connection manager handles; only this control's
            // device is relevant.
            if (deviceEventArgs.Device == context)
            {
                UpdateButtons();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Is called when the Logbook button in the DiagnosisControl is clicked
        /// </summary>
        private void OnLogbookClick()
        {
            using (LogbookForm logbook = new LogbookForm(context))
            {
                logbook.ShowDialog(this);
            }
        }

        /// <summary>
        /// Call the fieldbus diagnosis dialog depending on the fieldbus type of the device
        /// </summary>
        private void OnFieldBusClicked()
        {
#if MISSING_DIALOGS
            // Each case builds its own dialog and disposes it after the modal call returns; types
            // with no case leave the click without effect.
            FieldbusTypes fieldbustype = Defines.GetFieldBusType(context);

            switch(fieldbustype)
            {
                case FieldbusTypes.CanOpen:
                    using (FieldBusCanForm canform = new FieldBusCanForm())
                    {
                        FormLayout.InitializeCloseDialog(canform, true);
                        canform.Initialize(context);
                        canform.ShowDialog(this);
                    }
                    break;
                case FieldbusTypes.Profibus:
                    using (FieldBusProfibusForm profidiagform = new FieldBusProfibusForm())
                    {
                        FormLayout.InitializeCloseDialog(profidiagform, true);
                        profidiagform.Initialize(context);
                        profidiagform.ShowDialog(this);
                    }
                    break;
                case FieldbusTypes.Modbus:
                    using (FieldBusModbusForm form = new FieldBusModbusForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    }
                    break;
                case FieldbusTypes.ProfiNet:
                    using (FieldbusProfiNetForm form = new FieldbusProfiNetForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    }
                    break;
			    case FieldbusTypes.EtherCat: 
                    using (FieldbusEtherCatForm form = new FieldbusEtherCatForm()) 
                    { 
                        FormLayout.InitializeCloseDialog(form, true); 
                        form.Initialize(context); 
                        form.ShowDialog(this); 
                    } 
                    break; 
                case FieldbusTypes.EtherNetIp:
                    using (FieldbusEtherNetIpForm form = new FieldbusEtherNetIpForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    } 
                    break; 
                case FieldbusTypes.ModbusTc:
                    using (FieldBusModbusTcpForm form = new FieldBusModbusTcpForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    } 
                    break;
                case FieldbusTypes.Powerlink:
                    using (FieldBusPowerlinkForm form = new FieldBusPowerlinkForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    }
                    break;
                case FieldbusTypes.BacNet:
                    using (FieldbusBacNetForm form = new FieldbusBacNetForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    } 
                    break; 
                case FieldbusTypes.IoLink:
                    using (FieldbusIoLinkForm form = new FieldbusIoLinkForm())
                    {
                        FormLayout.InitializeCloseDialog(form, true);
                        form.Initialize(context);
                        form.ShowDialog(this);
                    }
                    break;
                default:
                    break;
            }
#endif
        }

        /// <summary>
        /// Call the proper I/O terminal diagnosis form depending on the encoded type of the device
        /// </summary>
        private void OnIOTerminalClicked()
        {
#if MISSING_DIALOGS
            IDeviceDescription devicedescription;
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            // The dialog choice depends on one character of the encoded type; codes of 8
            // characters or fewer skip both checks and get the default 550 form with false.
            devicedescription = descriptionManager.GetDescription(context);

            // character 8 of the encoded type '3' is for I510
            if ((devicedescription.Identity.EncodedType.Length > 8) && devicedescription.Identity.EncodedType[8] == '3')
            {
                using (Devicei510IoForm iOIterminalform = new Devicei510IoForm())
                {
                    FormLayout.InitializeCloseDialog(iOIterminalform);
                    iOIterminalform.Initialize(context);
                    iOIterminalform.ShowDialog(this);
                }
            }
            // character 8 of the encoded type '2'
            else if ((devicedescription.Identity.EncodedType.Length > 8) && devicedescription.Identity.EncodedType[8] == '2')
            {
                using (Devicei550IoForm iOIterminalform = new Devicei550IoForm())
                {
                    FormLayout.InitializeCloseDialog(iOIterminalform);
                    // The 550 form serves two variants; true marks the variant with '2' at
                    // position 8, false all others.
                    iOIterminalform.Initialize(context, true);
                    iOIterminalform.ShowDialog(this);
                }
            }
            else
            {
                using (Devicei550IoForm iOIterminalform = new Devicei550IoForm())
                {
                    FormLayout.InitializeCloseDialog(iOIterminalform);
                    iOIterminalform.Initialize(context, false);
                    iOIterminalform.ShowDialog(this);
                }
            }
#endif
        }

        /// <summary>
        /// Call ProcessController diagnosis form
        /// </summary>
        private void OnProcessControllerClicked()
        {
#if MISSING_DIALOGS
           using (ProcessControllerForm form = new ProcessControllerForm())
            {
               FormLayout.InitializeCloseDialog(form);
               form.Initialize(context);
               form.ShowDialog(this);
            }
#endif
        }

        /// <summary>
        /// Call Sequencer diagnosis form
        /// </summary>
        private void OnSequencerClicked()
        {
#if MISSING_DIALOGS
            using (SequencerForm form = new SequencerForm())
            {
                FormLayout.InitializeCloseDialog(form);
                form.Initialize(context);
                form.ShowDialog(this);
            }
#endif
        }

        /// <summary>
        /// Call device identification dialog
        /// </summary>
        private void OnDeviceIdentificationClicked()
        {
            using (DeviceIdentificationForm form = new DeviceIdentificationForm())
            {
                FormLayout.InitializeCloseDialog(form);
                form.Initialize(context);
                form.ShowDialog(this);
            }

        }

        /// <summary>
        /// Call the Timers and Counters dialog
        /// </summary>
        private void OnTimersAndCountersClicked()
        {
#if MISSING_DIALOGS
            using (TimersAndCountersForm form = new TimersAndCountersForm())
            {
                FormLayout.InitializeCloseDialog(form);
                form.Initialize(context);
                form.ShowDialog(this);
            }
#endif
        }

        /// <summary>
        /// This handler responds to the different diagnosis option button clicks.
        /// </summary>
        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            switch (option)
            {
                case DiagnosisOption.Logbook:
                    OnLogbookClick();
                    break;
                case DiagnosisOption.IO:
                    OnIOTerminalClicked();
                    break;
                case DiagnosisOption.ApplicationController:
                    OnProcessControllerClicked();
                    break;
                case DiagnosisOption.Sequencer:
                    OnSequencerClicked();
                    break;
                case DiagnosisOption.DeviceIdentification:
                    OnDeviceIdentificationClicked();
                    break;
                case DiagnosisOption.FieldBus:
                    OnFieldBusClicked();
                    break;
                case DiagnosisOption.TimersAndCounters:
                    OnTimersAndCountersClicked();
                    break;
                default:
                    break;
            }
        }

        void ParameterValue_0X6041ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                // A failed read blanks the state text so a stale state is not shown next to the
                // error colour.
                textBoxState.BackColor = Colors.ReadError;
                textBoxState.Text = string.Empty;
            }
            else
            {
                if (e.ParameterResult.DataSource == ParameterValueDataSource.Unknown)
                {
                    // For this data source the previous state text is kept, and only the colour
                    // changes.
                    textBoxState.BackColor = Colors.DeviceReadOnlyValue;
                }
                else
                {
                    textBoxState.BackColor = SystemColors.Control;
                    textBoxState.Text = string.Empty;
                }
            }
            // Only a verified, non-null value is decoded; any other result switches all three LEDs
            // off in the else branch.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.IsVerified && e.ParameterResult.ParameterValue.Value != null)
            {
                // ToUInt16 throws an OverflowException for values below 0 or above 65535, so the
                // status word must arrive as an unsigned 16-bit value.
                int value = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                // Bit 15 STO Safe Torque Off (0=STO active, 1=STO inactive)
                // Bit 7 Warnung aktuell 0=Nein, 1=Ja

                // Bit 6 Switch on disabled
                // Bit 5 Quick stop, 0=Ja
                // Bit 4 Enable operation
                // Bit 3 Fehler -  0:Kein Fehler / 1:aktuell Fehler

                // Bit 2 Betriebszustand Operation enabled
                // Bit 1 Betriebszustand Switched on
                // Bit 0 Betriebszustand Ready to switch on
                //All leds is working based on LedState property false:right true:left
                ledSafeTorqueOff.LedState = (value & 0x8000) == 0x0000;
                ledWarningActive.LedState = (value & 0x80) == 0x0080;

                ledDeviceState.LedState = true;
                // The order of the tests matters: the 0x006F checks include bit 5 (quick stop),
                // the 0x004F checks ignore it. For example 0x0237 & 0x006F = 0x0027, which gives
                // Operation enabled, while 0x0007 (bit 5 clear) falls through to Quick stop
                // active.
                if ((value & 0x006F) == 0x0023) //bit 6,5,3,2,1,0            0110 1111:Statusword mask   --- 0010 0011:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = DiagnosisDialogs.Strings.SwitchedOn;
                }
                else if ((value & 0x006F) == 0x0027) //bit 6,5,3,2,1,0         0110 1111:Statusword mask   --- 0010 0111:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    textBoxState.Text = DiagnosisDialogs.Strings.OperationEnabled;
                }
                else if ((value & 0x006F) == 0x0021) //bit 6,5,3,2,1,0           0110 1111:Statusword mask   --- 0010 0001:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Yellow;
                    textBoxState.Text = DiagnosisDialogs.Strings.ReadyToSwitchOn;
                }
                else if ((value & 0x004F) == 0x0000)  //bit 6,3,2,1,0       0100 1111:Statusword mask   --- 0000 0000
                {
                    ledDeviceState.LedColor = LedColorStyle.Yellow;
                    textBoxState.Text = DiagnosisDialogs.Strings.NotReadyToSwitchOn;
                }
                else if ((value & 0x004F) == 0x0040) //bit 6,3,2,1,0        0100 1111:Statusword mask   --- 0100 0000:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Yellow;
                    textBoxState.Text = DiagnosisDialogs.Strings.SwitchOnDisabled;
                }
                else if ((value & 0x006F) == 0x0007) //bit 6,5,3,2,1,0          0110 1111:Statusword mask   --- 0000 0111:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Yellow;
                    textBoxState.Text = DiagnosisDialogs.Strings.QuickStopActive;
                }
                else if ((value & 0x004F) == 0x0008) //bit 6,3,2,1,0        0100 1111:Statusword mask   --- 0000 1000:Statusword Bits
                {
                    ledDeviceState.LedColor = LedColorStyle.Red;
                    textBoxState.Text = DiagnosisDialogs.Strings.FaultActive;
                }
                else
                {
                    // Combinations matched by none of the masks, for example 0x000F, switch the
                    // LED off and show Unknown.
                    ledDeviceState.LedColor = LedColorStyle.Green;
                    ledDeviceState.LedState = false;
                    textBoxState.Text = DiagnosisDialogs.Strings.Unknown;
                }

            }
            else
            {
                ledDeviceState.LedState = false;
                ledSafeTorqueOff.LedState = false;
                ledWarningActive.LedState = false;
            }
        }

        void ParameterValue_0X6061ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Reacts only to results with this data source; for other results the current
            // visibility of the four controls stays as it is.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null && e.ParameterResult.DataSource == ParameterValueDataSource.Unknown)
            {
                // A value of 0 or more shows the 0x2DD3:1 and 0x6044 pair, a negative value the
                // 0x2B0E and 0x2B0F pair; each control is shown only if the device has that
                // parameter.
                if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture) >= 0)
                {
                    parameter_0x2DD3_1.Visible = parameter_0x2DD3_1_Exists;
                    parameter_0x2B0E.Visible = false;
                    parameter_0x6044.Visible = parameter_0x6044_Exists;
                    parameter_0x2B0F.Visible = false;
                }
                else
                {
                    parameter_0x2DD3_1.Visible = false;
                    parameter_0x2B0E.Visible = parameter_0x2B0E_Exists;
                    parameter_0x6044.Visible = false;
                    parameter_0x2B0F.Visible = parameter_0x2B0F_Exists;
                }
            }
        }

        private void parameterValue_0x4050_004_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Any result that does not pass these checks hides the LED, even when the parameter
            // exists.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null && e.ParameterResult.DataSource == ParameterValueDataSource.Unknown)
            {
                ledFmf.Visible = true;
                int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                // Bit 1 is tested before bit 0, so a value of 3 shows red rather than green.
                if ((value & 2) == 2) //fmf activa
                {
                    ledFmf.LedColor = LedColorStyle.Red;
                    ledFmf.LedState = true;
                }
                else if ((value & 1) == 1) //fmf present
                {
                    ledFmf.LedColor = LedColorStyle.Green;
                    ledFmf.LedState = true;
                }
                else
                {
                    ledFmf.LedState = false;
                }
            }
            else
                ledFmf.Visible = false;
        }

        private void parameter_0x603F_ShowParameterEditor(object sender, ParameterEditorEventArgs e)
        {
            IHelpProviderFactory hpFactory;
            IHelpChmFiles cv;
            hpFactory = SystemManager.GetService<IHelpProviderFactory>();
            cv = SystemManager.GetService<IHelpChmFiles>();
            IIndexParameterManager indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (indexParameterManager != null)
            {
                // Stays 0 when the parameter is missing or its read fails, so the help provider
                // gets topic 0 in that case.
                uint dialog = 0;
                // Reads index 24639 (0x603F) subindex 0 synchronously, and its value picks the
                // help topic.
                IIndexParameter parameter_0x6047_1 = indexParameterManager.GetIndexParameter(context, 24639, 0);
                if (parameter_0x6047_1 != null)
                {
                    IParameterResult result_0x6047_1 = indexParameterManager.Read(parameter_0x6047_1);
                    if (!result_0x6047_1.HasError)
                    {
                        // The read happens on the UI thread while the editor is opened, so a slow
                        // connection delays the help window.
                        dialog = Convert.ToUInt32(result_0x6047_1.ParameterValue.Value);
                    }
                }
                cv.ShowHelp(hpFactory.GetDeviceHelpProvider(context, dialog));
            }
            else cv.ShowHelp(hpFactory.GetDeviceHelpProvider(context));
        }

        #endregion
    }
}

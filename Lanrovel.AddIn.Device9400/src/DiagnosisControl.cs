/*
 * Shows a 9400 drive's diagnosis panel, in which nearly every parameter display, LED, trend and
 * thermometer is bound to one shared parameter monitor. Initialize ties the view to a device: it
 * points the monitor at it, sets up the LEDs and help, decides whether the safety diagnosis is
 * offered, and sets the first logbook state. Showing the view starts the monitor and listens for
 * connection changes, and hiding it undoes both. Two value components feed handlers that work out
 * the memory-module LED and the switch-on-inhibit LED. Option buttons open the logbook or a dialog
 * built by Diagnosis9400DialogMaker, and connection events switch the logbook on or off.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.AddIn.Device9400.Logbook;
using Lanrovel.Engineering;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.AddIn.Device9400
{
    /// <summary>
    /// Diagnosis view. Most display controls are bound to the parameter monitor in the designer.
    /// The memory-module LED and the switch-on-inhibit LED have no monitor and are set in code from
    /// their value components.
    /// </summary>
    [HelpContextType(HelpTargetContext.AddInComposition)]
    [HelpDialogReferenceName("HI_00000001")]
    public class DiagnosisControl : DiagnosisMainControl
    {
        #region variables

        /// <summary>
        /// Backing field for ConnectionManager. Read it through the property, which injects
        /// services while it is still null.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Container that owns the monitor and both value components made in InitializeComponent.
        /// Dispose releases it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The single monitor shared by the bound controls. Its Device is the one used for lookups,
        /// the logbook and the option dialogs.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;
        private Panel panelDisplay;
        private ParameterControl parameterControlC53;
        private ParameterControl parameterControlC159;
        private LedControl ledControlC150B6;
        private ParameterControl parameterControl1214;
        private ParameterControl parameterControl179;
        private ParameterControl parameterControlC178;
        private LedControl ledControlC155B14;
        private LedControl ledControlC150B1;
        private LedControl ledControlC150B7;
        private LedControl ledControlC155B5;
        private LedControl ledControlC150B12;
        private LedControl ledControlC155B0;
        private LedControl ledControlC155B4;
        private ParameterControl parameterControlC158;
        private ParameterControl parameterControlC166;
        private ParameterControl parameterControlC2530;
        private ParameterControl parameterControlC183;
        private ParameterControl parameterControlC56;
        private ParameterControl parameterControlC54;
        private ParameterControl parameterControlC52;
        private ParameterControl parameterControlC51;
        private ParameterControl parameterControlC60;
        /// <summary>
        /// Watches C0203:5 through the monitor. Its handlers, not the LED's own binding, decide
        /// ledMemoryModule's state.
        /// </summary>
        private ParameterValueComponent parameterValueComponentMissingMemory;
        /// <summary>
        /// It gets no ParameterMonitor, so only SetMissingMemoryModuleMissingLED changes its state.
        /// </summary>
        private LedControl ledMemoryModule;
        private ParameterControl parameterControlC50S1;
        private ParameterControl parameterControlC774;
        private ParameterControl parameterControlC6;
        private LedControl ledControlC155B10;
        /// <summary>
        /// It also has no monitor. Its BitExpression is worked out in code by SetSwitchOnInhibit.
        /// </summary>
        private LedControl ledControlC150B8_11;
        /// <summary>
        /// Watches C150 and passes each value to SetSwitchOnInhibit.
        /// </summary>
        private ParameterValueComponent parameterValueComponentC150;
        private TrendControl trendControlC66;
        private ThermometerControl thermometerControlC63;
        private TrendControl trendControlC64;
        private ThermometerControl thermometerControlC61;
        private ParameterControl parameterControlC2573;
        private ParameterControl parameterControlC2575;

        #endregion

        #region properties

        /// <summary>
        /// Set by Initialize. Connection events are matched against it with !=.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// The Dependency attribute lets a Unity container set this property.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager
        {
            set => connectionManager = value;
            get
            {
                // If the container has not set this property yet, services are injected on first
                // use.
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }
        }

        /// <summary>
        /// The host shows this control itself as the add-in's view.
        /// </summary>
        public override Control AddInControl => this;

        #endregion

        #region construction

        public DiagnosisControl()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        public override void OnShowAddInControl()
        {
            // Monitoring and the connection handler run only while the control is shown. Hide
            // undoes both, so each show must be paired with a hide or the handler is subscribed
            // twice.
            this.parameterMonitorComponent.Start();
            this.ConnectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
            base.OnShowAddInControl();
        }

        public override void OnHideAddInControl()
        {
            this.parameterMonitorComponent.Stop();
            this.ConnectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            base.OnHideAddInControl();
        }

        /// <summary>
        /// Call this before the view is shown, because the logbook, the option dialogs and the LED
        /// lookups all use the device that the monitor gets here.
        /// </summary>
        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            this.AddInControlDescription = controlDescription;
            this.Device = device;
            // This must run before the LED setup below, because GetParameter resolves against the
            // monitor's device.
            this.parameterMonitorComponent.Initialize(device);

            // Setup LED Controls
            this.ledControlC150B8_11.Initialize(this.GetParameter(this.ledControlC150B8_11.ParameterId));
            // These two LEDs are not attached to the monitor, so they get their parameter here and
            // their state from the value-component handlers.
            this.ledMemoryModule.Initialize(this.GetParameter(this.ledMemoryModule.ParameterId));
            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            // The help provider is chosen per device, so help topics follow the device shown.
            this.HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            var codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
            if (codeParameterManager != null)
            {
                // The template catalog name is read from code 203, subindex 6. A read error, or a
                // missing manager, leaves the safety view setting unchanged.
                var deviceTemplateParameter = codeParameterManager.GetParameter(Device, new CodeId(203, 6));
                var result = codeParameterManager.Read(deviceTemplateParameter);
                if (!result.HasError)
                {
                    // Example: a name starting with "E94AYAF" shows the safety view if both
                    // parameters exist. A name starting with "E94AYAB" leaves the view as it was.
                    var templateCatalogName = result.ParameterValue.Value.ToString();
                    // The safety view needs a matching catalog prefix and both parameters 15900
                    // and 15902 on the device.
                    if (templateCatalogName.StartsWith("E94AYAE") || templateCatalogName.StartsWith("E94AYAF"))
                    {
                        if (Defines.ExistsParameter(Device, new CodeId(15900, 0)) &&
                            Defines.ExistsParameter(Device, new CodeId(15902, 0)))
                        {
                            // Nothing in this class sets it back to false, so this step only ever
                            // turns the view on.
                            SafetyDiagnosisVisible = true;
                        }
                    }
                }
            }

            // This sets only the starting state. ConnectionManagerOnConnectionStateChanged keeps
            // it in step afterwards.
            if (ConnectionManager.GetConnectionState(Device) != ConnectionState.Online)
            {
                // An online device leaves LogbookEnabled at whatever value it already had.
                LogbookEnabled = false;
            }
        }

        #endregion

        #region auxiliary methods

        /// <summary>
        /// A null or empty id yields a null parameter rather than a lookup.
        /// </summary>
        private IParameter GetParameter(string parameterId)
        {
            if (string.IsNullOrEmpty(parameterId))
            {
                return null;
            }

            // FromIdString parses designer ids such as "C150:0" or "C203:5", resolved against the
            // monitor's device.
            return SystemManager.GetService<IParameterManager>().GetParameter(this.parameterMonitorComponent.Device,
                ParameterId.FromIdString(parameterId));
        }

        /// <summary>
        /// Each branch also makes the LED visible, so the first evaluation reveals it whatever the
        /// value is.
        /// </summary>
        private void SetMissingMemoryModuleMissingLED(IParameterValue parameterValue)
        {
            try
            {
                if (parameterValue != null)
                {
                    // The LED is lit when the value text lacks "E94", compared ignoring case. A
                    // value containing it, or a null value, shows the LED unlit.
                    if (parameterValue.ToString().IndexOf("E94", StringComparison.OrdinalIgnoreCase) == -1)
                    {
                        ledMemoryModule.Visible = true;
                        ledMemoryModule.LedState = true;
                    }
                    else
                    {
                        ledMemoryModule.Visible = true;
                        ledMemoryModule.LedState = false;
                    }
                }
                else
                {
                    ledMemoryModule.Visible = true;
                    ledMemoryModule.LedState = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is traced, not rethrown, so a bad value does not escape into the
                // component's notification. The LED keeps its last state.
                SystemManager.GetTracing(this).Exception("Evaluating value for LedControl failed.", ex);
            }
        }

        private void SetSwitchOnInhibit(IParameterValue parameterValue)
        {
            try
            {
                // This assumes the parameter's option is a bit field. Otherwise the cast throws,
                // which is traced below.
                BitArray bits = ((IBitField)parameterValue.Parameter.Option).GetBitArray(parameterValue.Value);
                // It starts false, so a null bit array turns the LED off rather than keeping the
                // old state.
                bool switchOn = false;
                if (bits != null)
                {
                    // Lit only for bit 8 set with bits 9 to 11 clear. For example, bit 8 alone
                    // lights it, while bits 8 and 9 together do not. A null bit array leaves it
                    // unlit.
                    if (bits[8] && !bits[9] && !bits[10] && !bits[11])
                    {
                        switchOn = true;
                    }
                }

                // Worked example: C150 = 256 (bit 8 only) lights the LED, while 768 (bits 8 and 9)
                // or 2304 (bits 8 and 11) leave it dark.
                ledControlC150B8_11.LedState = switchOn;
            }
            catch (Exception ex)
            {
                // As with the memory LED, a failure is only traced and the LED keeps its previous
                // state.
                SystemManager.GetTracing(this).Exception("Evaluating value for LedControl failed.", ex);
            }
        }

        /// <summary>
        /// The logbook reads from the monitor's device, which is the one given to Initialize.
        /// </summary>
        private void OnLogbookClick()
        {
            // The dialog is modal and is disposed when it closes.
            using (var logbook = new LogbookControl())
            {
                logbook.Init(this.parameterMonitorComponent.Device);
                logbook.ShowDialog(this);
            }
        }

        #endregion

        #region event handling

        private void parameterControlC166_ShowParameterEditor(object sender, ParameterEditorEventArgs e)
        {
            // Asking to edit C166 opens the error details for the device, modally, instead of a
            // parameter editor.
            var errorDetailsForm = new ErrorDetailsForm();
            errorDetailsForm.Initialize(this.parameterMonitorComponent.Device);
            errorDetailsForm.ShowDialog(this);
        }

        private void parameterValueComponentMissingMemory_Initialized(object sender, ParameterEventArgs e)
        {
            // Until the first live result arrives, the parameter's default value drives the LED.
            SetMissingMemoryModuleMissingLED(e.Parameter.DefaultValue);
            // The LED gets its parameter from the component here as well as in Initialize.
            ledMemoryModule.Initialize(e.Parameter);
        }

        private void parameterValueComponentMissingMemory_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            SetMissingMemoryModuleMissingLED(e.ParameterResult.ParameterValue);
        }

        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            // Only the logbook is handled here. Four options go to the dialog maker, and any
            // other option is ignored.
            switch (option)
            {
                case DiagnosisOption.Logbook:
                    OnLogbookClick();
                    return;

                case DiagnosisOption.FieldBus:
                case DiagnosisOption.AlarmThresholds:
                case DiagnosisOption.Watchdog:
                case DiagnosisOption.Safety:
                    break;

                default:
                    return;
            }

            // The dialog gets the monitor's device, so the safety and fieldbus dialogs show the
            // same drive as this view.
            var dialog = Diagnosis9400DialogMaker.GetDiagnosisDialog(this.parameterMonitorComponent.Device, option);
            // A null dialog means nothing is shown for this option.
            if (dialog != null)
            {
                dialog.ShowDialog();
                // ShowDialog blocks until the dialog closes, and closing runs its FormClosed
                // handlers that stop monitoring. Only then is the dialog disposed.
                dialog.Dispose();
            }
        }

        private void parameterValueComponentC150_Initialized(object sender, ParameterEventArgs e)
        {
            // Until C150 reports a live value, its default value sets the switch-on-inhibit LED.
            SetSwitchOnInhibit(e.Parameter.DefaultValue);
        }

        private void parameterValueComponentC150_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            SetSwitchOnInhibit(e.ParameterResult.ParameterValue);
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // The connection manager reports every device, so events for other devices are
            // skipped.
            if (Device != deviceEventArgs.Device)
            {
                return;
            }

            // The state is read again from the manager, so the event only acts as a trigger.
            if (ConnectionManager.GetConnectionState(Device) != ConnectionState.Online)
            {
                LogbookEnabled = false;
                return;
            }

            LogbookEnabled = true;
        }

        #endregion

        #region blah, blah, ...

        /// <summary>
        /// Disposes the component container, which holds the monitor and the value components, and
        /// then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each display gets a ParameterId and, apart from the two code-driven
        /// LEDs, the shared monitor. BitIndex and BitInverted pick which bit of C150 or C155 an LED
        /// shows, for example bit 7 of C150 shown inverted. The C166 control's editor request is
        /// routed to the error details handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DiagnosisControl));
            parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            panelDisplay = new System.Windows.Forms.Panel();
            parameterControlC2573 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC2575 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            trendControlC66 = new Lanrovel.Gui.ParameterToolbox.TrendControl();
            thermometerControlC63 = new Lanrovel.Gui.ParameterToolbox.ThermometerControl();
            trendControlC64 = new Lanrovel.Gui.ParameterToolbox.TrendControl();
            thermometerControlC61 = new Lanrovel.Gui.ParameterToolbox.ThermometerControl();
            ledControlC155B10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC150B8_11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterControlC6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC774 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC50S1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ledMemoryModule = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterControlC53 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC159 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ledControlC150B6 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterControl1214 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControl179 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC178 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ledControlC155B14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC150B1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC150B7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC155B5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC150B12 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC155B0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ledControlC155B4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterControlC158 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC166 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC2530 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC183 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC56 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC54 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC52 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC51 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC60 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterValueComponentMissingMemory = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            parameterValueComponentC150 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.Controls.Add(this.parameterControlC2573);
            this.panelDisplay.Controls.Add(this.parameterControlC2575);
            this.panelDisplay.Controls.Add(this.trendControlC66);
            this.panelDisplay.Controls.Add(this.thermometerControlC63);
            this.panelDisplay.Controls.Add(this.trendControlC64);
            this.panelDisplay.Controls.Add(this.thermometerControlC61);
            this.panelDisplay.Controls.Add(this.ledControlC155B10);
            this.panelDisplay.Controls.Add(this.ledControlC150B8_11);
            this.panelDisplay.Controls.Add(this.parameterControlC6);
            this.panelDisplay.Controls.Add(this.parameterControlC774);
            this.panelDisplay.Controls.Add(this.parameterControlC50S1);
            this.panelDisplay.Controls.Add(this.ledMemoryModule);
            this.panelDisplay.Controls.Add(this.parameterControlC53);
            this.panelDisplay.Controls.Add(this.parameterControlC159);
            this.panelDisplay.Controls.Add(this.ledControlC150B6);
            this.panelDisplay.Controls.Add(this.parameterControl1214);
            this.panelDisplay.Controls.Add(this.parameterControl179);
            this.panelDisplay.Controls.Add(this.parameterControlC178);
            this.panelDisplay.Controls.Add(this.ledControlC155B14);
            this.panelDisplay.Controls.Add(this.ledControlC150B1);
            this.panelDisplay.Controls.Add(this.ledControlC150B7);
            this.panelDisplay.Controls.Add(this.ledControlC155B5);
            this.panelDisplay.Controls.Add(this.ledControlC150B12);
            this.panelDisplay.Controls.Add(this.ledControlC155B0);
            this.panelDisplay.Controls.Add(this.ledControlC155B4);
            this.panelDisplay.Controls.Add(this.parameterControlC158);
            this.panelDisplay.Controls.Add(this.parameterControlC166);
            this.panelDisplay.Controls.Add(this.parameterControlC2530);
            this.panelDisplay.Controls.Add(this.parameterControlC183);
            this.panelDisplay.Controls.Add(this.parameterControlC56);
            this.panelDisplay.Controls.Add(this.parameterControlC54);
            this.panelDisplay.Controls.Add(this.parameterControlC52);
            this.panelDisplay.Controls.Add(this.parameterControlC51);
            this.panelDisplay.Controls.Add(this.parameterControlC60);
            this.panelDisplay.Name = "panelDisplay";
            // 
            // parameterControlC2573
            // 
            resources.ApplyResources(this.parameterControlC2573, "parameterControlC2573");
            this.parameterControlC2573.Name = "parameterControlC2573";
            this.parameterControlC2573.ParameterId = "C2573";
            this.parameterControlC2573.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC2575
            // 
            resources.ApplyResources(this.parameterControlC2575, "parameterControlC2575");
            this.parameterControlC2575.Name = "parameterControlC2575";
            this.parameterControlC2575.ParameterId = " C2575";
            this.parameterControlC2575.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // trendControlC66
            // 
            resources.ApplyResources(this.trendControlC66, "trendControlC66");
            this.trendControlC66.Name = "trendControlC66";
            this.trendControlC66.ParameterId = "C66";
            this.trendControlC66.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // thermometerControlC63
            // 
            resources.ApplyResources(this.thermometerControlC63, "thermometerControlC63");
            this.thermometerControlC63.Name = "thermometerControlC63";
            this.thermometerControlC63.ParameterId = "C63";
            this.thermometerControlC63.ParameterMonitor = this.parameterMonitorComponent;
            this.thermometerControlC63.ThermometerScale = Lanrovel.Gui.ParameterToolbox.ThermometerScaleStyle.SixHundred;
            // 
            // trendControlC64
            // 
            resources.ApplyResources(this.trendControlC64, "trendControlC64");
            this.trendControlC64.Name = "trendControlC64";
            this.trendControlC64.ParameterId = "C64";
            this.trendControlC64.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // thermometerControlC61
            // 
            resources.ApplyResources(this.thermometerControlC61, "thermometerControlC61");
            this.thermometerControlC61.Name = "thermometerControlC61";
            this.thermometerControlC61.ParameterId = "C61";
            this.thermometerControlC61.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC155B10
            // 
            this.ledControlC155B10.BitExpression = null;
            this.ledControlC155B10.BitIndex = 10;
            this.ledControlC155B10.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlC155B10, "ledControlC155B10");
            this.ledControlC155B10.Name = "ledControlC155B10";
            this.ledControlC155B10.ParameterId = "C155";
            this.ledControlC155B10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC150B8_11
            // 
            this.ledControlC150B8_11.BitExpression = "Bit 8 and not Bits 9,10,11";
            this.ledControlC150B8_11.BitIndex = 8;
            resources.ApplyResources(this.ledControlC150B8_11, "ledControlC150B8_11");
            this.ledControlC150B8_11.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            this.ledControlC150B8_11.Name = "ledControlC150B8_11";
            this.ledControlC150B8_11.ParameterId = "C150:0";
            // 
            // parameterControlC6
            // 
            this.parameterControlC6.AllowEdit = false;
            this.parameterControlC6.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControlC6, "parameterControlC6");
            this.parameterControlC6.Name = "parameterControlC6";
            this.parameterControlC6.ParameterId = "C6";
            this.parameterControlC6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC774
            // 
            resources.ApplyResources(this.parameterControlC774, "parameterControlC774");
            this.parameterControlC774.Name = "parameterControlC774";
            this.parameterControlC774.ParameterId = "C774";
            this.parameterControlC774.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC50S1
            // 
            resources.ApplyResources(this.parameterControlC50S1, "parameterControlC50S1");
            this.parameterControlC50S1.Name = "parameterControlC50S1";
            this.parameterControlC50S1.ParameterId = "C50:1";
            this.parameterControlC50S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledMemoryModule
            // 
            this.ledMemoryModule.BitExpression = null;
            resources.ApplyResources(this.ledMemoryModule, "ledMemoryModule");
            this.ledMemoryModule.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Black;
            this.ledMemoryModule.Name = "ledMemoryModule";
            this.ledMemoryModule.ParameterId = "C203:5";
            // 
            // parameterControlC53
            // 
            resources.ApplyResources(this.parameterControlC53, "parameterControlC53");
            this.parameterControlC53.Name = "parameterControlC53";
            this.parameterControlC53.ParameterId = "C53";
            this.parameterControlC53.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC159
            // 
            this.parameterControlC159.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControlC159, "parameterControlC159");
            this.parameterControlC159.Name = "parameterControlC159";
            this.parameterControlC159.ParameterId = "C159";
            this.parameterControlC159.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC150B6
            // 
            this.ledControlC150B6.BitExpression = null;
            this.ledControlC150B6.BitIndex = 6;
            resources.ApplyResources(this.ledControlC150B6, "ledControlC150B6");
            this.ledControlC150B6.Name = "ledControlC150B6";
            this.ledControlC150B6.ParameterId = "C150";
            this.ledControlC150B6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl1214
            // 
            this.parameterControl1214.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl1214, "parameterControl1214");
            this.parameterControl1214.Name = "parameterControl1214";
            this.parameterControl1214.ParameterId = "C1214";
            this.parameterControl1214.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl179
            // 
            resources.ApplyResources(this.parameterControl179, "parameterControl179");
            this.parameterControl179.Name = "parameterControl179";
            this.parameterControl179.ParameterId = "C179";
            this.parameterControl179.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC178
            // 
            resources.ApplyResources(this.parameterControlC178, "parameterControlC178");
            this.parameterControlC178.Name = "parameterControlC178";
            this.parameterControlC178.ParameterId = "C178";
            this.parameterControlC178.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC155B14
            // 
            this.ledControlC155B14.BitExpression = null;
            this.ledControlC155B14.BitIndex = 14;
            this.ledControlC155B14.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlC155B14, "ledControlC155B14");
            this.ledControlC155B14.Name = "ledControlC155B14";
            this.ledControlC155B14.ParameterId = "C155";
            this.ledControlC155B14.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC150B1
            // 
            this.ledControlC150B1.BitExpression = null;
            this.ledControlC150B1.BitIndex = 1;
            this.ledControlC150B1.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlC150B1, "ledControlC150B1");
            this.ledControlC150B1.Name = "ledControlC150B1";
            this.ledControlC150B1.ParameterId = "C150";
            this.ledControlC150B1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC150B7
            // 
            this.ledControlC150B7.BitExpression = null;
            this.ledControlC150B7.BitIndex = 7;
            this.ledControlC150B7.BitInverted = true;
            resources.ApplyResources(this.ledControlC150B7, "ledControlC150B7");
            this.ledControlC150B7.Name = "ledControlC150B7";
            this.ledControlC150B7.ParameterId = "C150";
            this.ledControlC150B7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC155B5
            // 
            this.ledControlC155B5.BitExpression = null;
            this.ledControlC155B5.BitIndex = 5;
            resources.ApplyResources(this.ledControlC155B5, "ledControlC155B5");
            this.ledControlC155B5.Name = "ledControlC155B5";
            this.ledControlC155B5.ParameterId = "C155";
            this.ledControlC155B5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC150B12
            // 
            this.ledControlC150B12.BitExpression = null;
            this.ledControlC150B12.BitIndex = 12;
            this.ledControlC150B12.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlC150B12, "ledControlC150B12");
            this.ledControlC150B12.Name = "ledControlC150B12";
            this.ledControlC150B12.ParameterId = "C150";
            this.ledControlC150B12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC155B0
            // 
            this.ledControlC155B0.BitExpression = null;
            this.ledControlC155B0.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Black;
            resources.ApplyResources(this.ledControlC155B0, "ledControlC155B0");
            this.ledControlC155B0.Name = "ledControlC155B0";
            this.ledControlC155B0.ParameterId = "C155";
            this.ledControlC155B0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlC155B4
            // 
            resources.ApplyResources(this.ledControlC155B4, "ledControlC155B4");
            this.ledControlC155B4.BitExpression = null;
            this.ledControlC155B4.BitIndex = 4;
            this.ledControlC155B4.Name = "ledControlC155B4";
            this.ledControlC155B4.ParameterId = "C155";
            this.ledControlC155B4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC158
            // 
            this.parameterControlC158.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControlC158, "parameterControlC158");
            this.parameterControlC158.Name = "parameterControlC158";
            this.parameterControlC158.ParameterId = "C158";
            this.parameterControlC158.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC166
            // 
            this.parameterControlC166.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControlC166, "parameterControlC166");
            this.parameterControlC166.Name = "parameterControlC166";
            this.parameterControlC166.ParameterId = "C166";
            this.parameterControlC166.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlC166.ShowParameterEditor += new System.EventHandler<Lanrovel.Gui.ParameterToolbox.ParameterEditorEventArgs>(this.parameterControlC166_ShowParameterEditor);
            // 
            // parameterControlC2530
            // 
            this.parameterControlC2530.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControlC2530, "parameterControlC2530");
            this.parameterControlC2530.Name = "parameterControlC2530";
            this.parameterControlC2530.ParameterId = "C2530";
            this.parameterControlC2530.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC183
            // 
            this.parameterControlC183.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControlC183, "parameterControlC183");
            this.parameterControlC183.Name = "parameterControlC183";
            this.parameterControlC183.ParameterId = "C183";
            this.parameterControlC183.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC56
            // 
            resources.ApplyResources(this.parameterControlC56, "parameterControlC56");
            this.parameterControlC56.Name = "parameterControlC56";
            this.parameterControlC56.ParameterId = "C56";
            this.parameterControlC56.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC54
            // 
            resources.ApplyResources(this.parameterControlC54, "parameterControlC54");
            this.parameterControlC54.Name = "parameterControlC54";
            this.parameterControlC54.ParameterId = "C54";
            this.parameterControlC54.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC52
            // 
            resources.ApplyResources(this.parameterControlC52, "parameterControlC52");
            this.parameterControlC52.Name = "parameterControlC52";
            this.parameterControlC52.ParameterId = "C52";
            this.parameterControlC52.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC51
            // 
            resources.ApplyResources(this.parameterControlC51, "parameterControlC51");
            this.parameterControlC51.Name = "parameterControlC51";
            this.parameterControlC51.ParameterId = " C51";
            this.parameterControlC51.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlC60
            // 
            this.parameterControlC60.AllowEdit = false;
            resources.ApplyResources(this.parameterControlC60, "parameterControlC60");
            this.parameterControlC60.Name = "parameterControlC60";
            this.parameterControlC60.ParameterId = "C60";
            this.parameterControlC60.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponentMissingMemory
            // 
            this.parameterValueComponentMissingMemory.ParameterId = "C0203:5";
            this.parameterValueComponentMissingMemory.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentMissingMemory.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponentMissingMemory_Initialized);
            this.parameterValueComponentMissingMemory.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentMissingMemory_ParameterResultNotified);
            // 
            // parameterValueComponentC150
            // 
            this.parameterValueComponentC150.ParameterId = "C150";
            this.parameterValueComponentC150.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentC150.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponentC150_Initialized);
            this.parameterValueComponentC150.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentC150_ParameterResultNotified);
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDisplay);
            this.Name = "DiagnosisControl";
            this.Controls.SetChildIndex(this.panelDisplay, 0);
            this.panelDisplay.ResumeLayout(false);
            this.panelDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

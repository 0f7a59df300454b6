/*
 * Shows one device's controller diagnosis page, where every parameter display and the LED read
 * their values through one shared ParameterMonitorComponent. The constructor injects services,
 * picks a device help provider and builds the controls. Load binds the monitor to the device and
 * fills two labels from parameter display names, while show and hide start and stop polling. The
 * inherited option buttons open two modal dialogs. A value component that watches the same
 * parameter as the LED raises an event, and its handler sets the LED's state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.EditControls;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    [HelpContextType(HelpTargetContext.DiagnosisPage)]
    [HelpDialogReferenceName("HI_00000001")]
    public class DiagnosisControllerControl : Lanrovel.Gui.DiagnosisControl.DiagnosisMainControl
    {
        /// <summary>
        /// Set once in the constructor. The monitor, the label lookups and both dialogs read it.
        /// </summary>
        private readonly IDevice device;

        /// <summary>
        /// Filled by SystemManager.InjectServices through the Dependency attribute, so it is null
        /// until the constructor's first line has run.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        private IContainer components;
        /// <summary>
        /// Shared by every ParameterControl, the LED and the value component. Each of them names
        /// its parameter with a ParameterId string and receives its value through this monitor.
        /// </summary>
        private ParameterMonitorComponent parameterMonitor;
        private ParameterControl parameter0x2006;
        private ParameterControl parameter0x2007;
        private ParameterControl parameter0x200A;
        private ParameterControl parameter0x2220_1;
        private ParameterControl parameter0x2220_2;
        private ParameterControl parameter0x2220_3;
        private Label label1;
        private ParameterControl parameter0x2230_1;
        private ParameterControl parameter0x2230_2;
        private ParameterControl parameter0x2230_3;
        private Label label2;
        private ParameterControl parameter0x2230_4;
        private Label labelCPU1_1;
        private Label labelCPU1_2;
        private LedParameterControl ledParameterControl0x2016Sub0;
        /// <summary>
        /// Has no visible surface. It exists so that the handler below can drive LedState for the
        /// same parameter the LED displays.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2016Sub0;

        public DiagnosisControllerControl(IAddInControlDescription controlDescription, IDevice device)
        {
            // Injection must come first: it fills ParameterManager, which SetLabelText uses during
            // Load.
            SystemManager.InjectServices(this);

            // Uses the constructor argument, because the device field is only assigned a few lines
            // later.
            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            this.device = device;
            AddInControlDescription = controlDescription;
            // The tool-strip buttons are inherited and already exist here, so their tooltips can
            // be set before InitializeComponent.
            tsDeviceIdentification.ToolTipText = CommonResources.DiagnosisInfo;
            tsTimersAndCounters.ToolTipText = CommonResources.DiagnosisCounter;
            InitializeComponent();
        }

        private void DiagnosisControllerControl_Load(object sender, EventArgs e)
        {
            // The monitor is bound to the device once on Load. Polling itself only runs between
            // OnShowAddInControl and OnHideAddInControl.
            parameterMonitor.Initialize(device);
            // The literals 00 and 01 are plain decimal sub-indexes 0 and 1, so these calls read
            // 0x2006 sub 0 and 0x2220 sub 1.
            SetLabelText(labelCPU1_1, 0x2006, 00);
            SetLabelText(labelCPU1_2, 0x2220, 01);
        }

        /// <summary>
        /// Shows the part of the parameter's display name before the first colon, e.g. "CPU 1:
        /// state" gives "CPU 1". The display name must contain a colon. If the parameter is
        /// unknown, the label keeps its resource text.
        /// </summary>
        private void SetLabelText(Label label, int index, int subIndex)
        {
            IParameter param = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
            if (param != null)
            {
                // IndexOf returns the colon's position, which is also the length of the prefix.
                // For "CPU 1: state" it is 5, so Substring(0, 5) gives "CPU 1".
                label.Text = param.DisplayName.Substring(0, param.DisplayName.IndexOf(':'));
            }
        }

        protected override void OnDiagnosisOptionButtonClick(Gui.DiagnosisControl.DiagnosisOption option)
        {
            // Any other option falls through the switch and does nothing here.
            switch (option)
            {
                case Gui.DiagnosisControl.DiagnosisOption.DeviceIdentification:
                    OnDeviceIdentificationClicked();
                    break;

                case Gui.DiagnosisControl.DiagnosisOption.TimersAndCounters:
                    OnTimersAndCountersClicked();
                    break;
            }
        }

        public override Control AddInControl => this;

        public override void OnShowAddInControl()
        {
            // Start monitoring only while the page is visible, so hidden pages cause no device
            // traffic.
            parameterMonitor.Start();
            base.OnShowAddInControl();
        }

        public override void OnHideAddInControl()
        {
            parameterMonitor.Stop();
            base.OnHideAddInControl();
        }

        private void OnTimersAndCountersClicked()
        {
            // Modal dialog, disposed as soon as it closes.
            using (var form = new TimersAndCountersForm(device))
            {
                // Passing this as the owner makes the dialog block input to this page's window
                // until it closes.
                form.ShowDialog(this);
            }
        }

        private void OnDeviceIdentificationClicked()
        {
            using (var form = new DeviceIdentificationForm(device))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The LED only changes on a verified, error-free value. Otherwise it keeps its last state.
        /// </summary>
        private void parameterValueComponent0x2016Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The null-conditional chain stops at the first null. A missing event, result, value
            // or raw value therefore returns before the LED is touched.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Check "quality" of communication data
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Zero switches the LED off; any other value switches it on.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 0)
            {
                // For example, a value of 0 gives false, while 1 or 255 gives true.
                ledParameterControl0x2016Sub0.LedState = false;
            }
            else
            {
                ledParameterControl0x2016Sub0.LedState = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The monitor and the value component were constructed with this container, and
            // Container.Dispose disposes each component added to it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each parameter control gets its ParameterId and the shared monitor, and texts and
        /// positions come from resources. The visibility flags leave only the identification and
        /// timers buttons. Each SetChildIndex(…, 0) moves a control to the front in turn, so the
        /// last one, the LED, ends up frontmost. The Load handler that calls SetLabelText is
        /// subscribed here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisControllerControl));
            this.parameterMonitor = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameter0x2006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x200A = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2220_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2220_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2220_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameter0x2230_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2230_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter0x2230_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.parameter0x2230_4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelCPU1_1 = new System.Windows.Forms.Label();
            this.labelCPU1_2 = new System.Windows.Forms.Label();
            this.ledParameterControl0x2016Sub0 = new Lanrovel.Gui.ParameterToolbox.LedParameterControl();
            this.parameterValueComponent0x2016Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.SuspendLayout();
            // 
            // parameter0x2006
            // 
            resources.ApplyResources(this.parameter0x2006, "parameter0x2006");
            this.parameter0x2006.Name = "parameter0x2006";
            this.parameter0x2006.ParameterId = "I0x2006";
            this.parameter0x2006.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2007
            // 
            this.parameter0x2007.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Caption;
            resources.ApplyResources(this.parameter0x2007, "parameter0x2007");
            this.parameter0x2007.Name = "parameter0x2007";
            this.parameter0x2007.ParameterId = "I0x2007";
            this.parameter0x2007.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x200A
            // 
            this.parameter0x200A.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Caption;
            resources.ApplyResources(this.parameter0x200A, "parameter0x200A");
            this.parameter0x200A.Name = "parameter0x200A";
            this.parameter0x200A.ParameterId = "I0x200A";
            this.parameter0x200A.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2220_1
            // 
            resources.ApplyResources(this.parameter0x2220_1, "parameter0x2220_1");
            this.parameter0x2220_1.Name = "parameter0x2220_1";
            this.parameter0x2220_1.ParameterId = "I0x2220:1";
            this.parameter0x2220_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2220_2
            // 
            resources.ApplyResources(this.parameter0x2220_2, "parameter0x2220_2");
            this.parameter0x2220_2.Name = "parameter0x2220_2";
            this.parameter0x2220_2.ParameterId = "I0x2220:2";
            this.parameter0x2220_2.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2220_3
            // 
            resources.ApplyResources(this.parameter0x2220_3, "parameter0x2220_3");
            this.parameter0x2220_3.Name = "parameter0x2220_3";
            this.parameter0x2220_3.ParameterId = "I0x2220:3";
            this.parameter0x2220_3.ParameterMonitor = this.parameterMonitor;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameter0x2230_1
            // 
            resources.ApplyResources(this.parameter0x2230_1, "parameter0x2230_1");
            this.parameter0x2230_1.Name = "parameter0x2230_1";
            this.parameter0x2230_1.ParameterId = "I0x2230:1";
            this.parameter0x2230_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2230_2
            // 
            resources.ApplyResources(this.parameter0x2230_2, "parameter0x2230_2");
            this.parameter0x2230_2.Name = "parameter0x2230_2";
            this.parameter0x2230_2.ParameterId = "I0x2230:2";
            this.parameter0x2230_2.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x2230_3
            // 
            resources.ApplyResources(this.parameter0x2230_3, "parameter0x2230_3");
            this.parameter0x2230_3.Name = "parameter0x2230_3";
            this.parameter0x2230_3.ParameterId = "I0x2230:3";
            this.parameter0x2230_3.ParameterMonitor = this.parameterMonitor;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parameter0x2230_4
            // 
            resources.ApplyResources(this.parameter0x2230_4, "parameter0x2230_4");
            this.parameter0x2230_4.Name = "parameter0x2230_4";
            this.parameter0x2230_4.ParameterId = "I0x2230:4";
            this.parameter0x2230_4.ParameterMonitor = this.parameterMonitor;
            // 
            // labelCPU1_1
            // 
            resources.ApplyResources(this.labelCPU1_1, "labelCPU1_1");
            this.labelCPU1_1.Name = "labelCPU1_1";
            // 
            // labelCPU1_2
            // 
            resources.ApplyResources(this.labelCPU1_2, "labelCPU1_2");
            this.labelCPU1_2.Name = "labelCPU1_2";
            // 
            // ledParameterControl0x2016Sub0
            // 
            resources.ApplyResources(this.ledParameterControl0x2016Sub0, "ledParameterControl0x2016Sub0");
            this.ledParameterControl0x2016Sub0.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            this.ledParameterControl0x2016Sub0.Name = "ledParameterControl0x2016Sub0";
            this.ledParameterControl0x2016Sub0.OnValue = "";
            this.ledParameterControl0x2016Sub0.ParameterId = "I2016:0";
            this.ledParameterControl0x2016Sub0.ParameterMonitor = this.parameterMonitor;
            // 
            // parameterValueComponent0x2016Sub0
            // 
            this.parameterValueComponent0x2016Sub0.ParameterId = "I2016:0";
            this.parameterValueComponent0x2016Sub0.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x2016Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2016Sub0_ParameterResultNotified);
            // 
            // DiagnosisControllerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledParameterControl0x2016Sub0);
            this.Controls.Add(this.labelCPU1_2);
            this.Controls.Add(this.labelCPU1_1);
            this.Controls.Add(this.parameter0x2230_4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.parameter0x2230_3);
            this.Controls.Add(this.parameter0x2220_3);
            this.Controls.Add(this.parameter0x2230_2);
            this.Controls.Add(this.parameter0x2230_1);
            this.Controls.Add(this.parameter0x2220_2);
            this.Controls.Add(this.parameter0x2220_1);
            this.Controls.Add(this.parameter0x200A);
            this.Controls.Add(this.parameter0x2007);
            this.Controls.Add(this.parameter0x2006);
            this.DeviceIdentificationVisible = true;
            this.FieldBusDiagnosisVisible = false;
            this.IOTerminalVisible = false;
            this.LogbookVisible = false;
            this.Name = "DiagnosisControllerControl";
            this.TimersAndCountersVisible = true;
            this.Load += new System.EventHandler(this.DiagnosisControllerControl_Load);
            this.Controls.SetChildIndex(this.parameter0x2006, 0);
            this.Controls.SetChildIndex(this.parameter0x2007, 0);
            this.Controls.SetChildIndex(this.parameter0x200A, 0);
            this.Controls.SetChildIndex(this.parameter0x2220_1, 0);
            this.Controls.SetChildIndex(this.parameter0x2220_2, 0);
            this.Controls.SetChildIndex(this.parameter0x2230_1, 0);
            this.Controls.SetChildIndex(this.parameter0x2230_2, 0);
            this.Controls.SetChildIndex(this.parameter0x2220_3, 0);
            this.Controls.SetChildIndex(this.parameter0x2230_3, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.parameter0x2230_4, 0);
            this.Controls.SetChildIndex(this.labelCPU1_1, 0);
            this.Controls.SetChildIndex(this.labelCPU1_2, 0);
            this.Controls.SetChildIndex(this.ledParameterControl0x2016Sub0, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

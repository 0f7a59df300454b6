/*
 * Runs a WinForms parameter dialog page for a device's system time settings. Initialize gets the
 * parameter manager, names three LEDs after values of 0x245A:1, and disables the restart button
 * when the device is not online. Two value components, wired up in InitializeComponent, send
 * monitor results to two handlers. The result for 0x245B:1 picks which panel (NTP or ECAT DC) is
 * visible and whether 0x245B:2 can be edited. The result for 0x245A:1 lights at most one LED. The
 * restart button writes 1 to 0x245A:1, which needs the manager that Initialize stored.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicec500.Basic.SystemTime
{
    public class SystemTimeControl : ParameterDialogBase
    {
        /// <summary>
        /// Stays null if SystemManager is not initialized or has no IParameterManager. Initialize
        /// then stops early and buttonRestart_Click does nothing.
        /// </summary>
        private IParameterManager parameterManager;
        private IContainer components;
        private ParameterControl parameterControl0x245BSub1;
        private Label label5;
        private ParameterControl parameterControl0x245BSub2;
        /// <summary>
        /// These value components show nothing themselves. They only pass monitored results for
        /// their ParameterId to the notification handlers below.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_0x245BSub1;
        private Panel panelNtp;
        private ParameterControl parameterControl0x245ASub5;
        private ParameterControl parameterControl0x245ASub4;
        private ParameterControl parameterControl0x245ASub3;
        private ParameterControl parameterControl0x245ASub2;
        private Button buttonRestart;
        private LedControl ledControl0x245ASub1Val12;
        private LedControl ledControl0x245ASub1Val11;
        private LedControl ledControl0x245ASub1Val10;
        private Panel panelEcatDc;
        private ParameterControl parameterControl0x2580Sub3;
        private ParameterControl parameterControl0x2580Sub2;
        private ParameterControl parameterControl0x2580Sub1;
        private ParameterValueComponent parameterValueComponent_0x245ASub1;
        private ParameterControl parameterControl0x245BSub3;

        public SystemTimeControl()
        {
            InitializeComponent();
        }

        public override void Initialize(Lanrovel.Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            if (Lanrovel.Engineering.SystemManager.IsInitialized)
                parameterManager = Lanrovel.Engineering.SystemManager.GetService<IParameterManager>();

            // Returning here leaves the LED labels at their resource defaults and leaves the
            // restart button enabled.
            if (parameterManager == null)
                return;

            //Set labels of LEDs for control word 0x245A:1 (Request Server Status)
            ledControl0x245ASub1Val10.LabelText = Defines.GetParameterValueName(device, new IndexId((ushort)0x245A, 1), 10);
            ledControl0x245ASub1Val11.LabelText = Defines.GetParameterValueName(device, new IndexId((ushort)0x245A, 1), 11);
            ledControl0x245ASub1Val12.LabelText = Defines.GetParameterValueName(device, new IndexId((ushort)0x245A, 1), 12);

            // Disable restart button for devices that are not online
            IConnectionManager connectionManager = Lanrovel.Engineering.SystemManager.GetService<IConnectionManager>();

            // The button is disabled only when a connection manager exists and reports a state
            // other than Online. If there is no connection manager, the button stays enabled. The
            // check runs once, inside Initialize.
            if (connectionManager != null && connectionManager.GetConnectionState(device) != Lanrovel.Model.ConnectionManager.ConnectionState.Online)
            {
                this.buttonRestart.Enabled = false;
            }
        }

        private void parameterValueComponent_0x245BSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            //return, if there are no values to read 
            if (e == null
                || e.ParameterResult == null
                || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
                return;

            //return, if an error is occured
            if (e.ParameterResult.HasError)
                return;

            // The -1 sentinel covers unverified values. It falls to the default case, which hides
            // both panels and locks 0x245B:2.
            int StartupFlagValue = -1;

            if (e.ParameterResult.ParameterValue.IsVerified)
               StartupFlagValue = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
           
            // Example: a verified device value of 2 hides both panels and makes 0x245B:2 editable.
            // A value of 1 shows only panelEcatDc. A value of 0 shows only panelNtp.
            switch (StartupFlagValue)
            {
                // NTP powerlink time protocol
                case 0:
                    panelNtp.Visible = true;
                    panelEcatDc.Visible = false;                    
                    parameterControl0x245BSub2.AllowEdit = false;             
                    break;
                // Distribution clock sync with ECAT Device
                case 1:
                    panelNtp.Visible = false;
                    panelEcatDc.Visible = true;
                    parameterControl0x245BSub2.AllowEdit = false;
                    break;
                // Disable time sync with Controller
                case 2:
                    panelNtp.Visible = false;
                    panelEcatDc.Visible = false;
                    parameterControl0x245BSub2.AllowEdit = true;
                    break;
                default:
                    panelNtp.Visible = false;
                    panelEcatDc.Visible = false;                   
                    parameterControl0x245BSub2.AllowEdit = false;
                    break;
            }
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            if (parameterManager == null)
                return;

            IParameter parameter = parameterManager.GetParameter(this.Device, new IndexId((ushort)0x245A, 1));
            // Convert.ChangeType turns the int 1 into the parameter's ValueDataType, using the
            // invariant culture, before the value object is built from it.
            IParameterValue parameterValue = parameterManager.CreateParameterValue(parameter, Convert.ChangeType(1, parameter.ValueDataType, CultureInfo.InvariantCulture), null);

            // Write value to device
            parameterManager.Write(parameterValue);
        }
        private void parameterValueComponent_0x245ASub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            //return, if there are no values to read 
            if (e == null
                || e.ParameterResult == null
                || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
                return;

            //return, if an error is occured
            if (e.ParameterResult.HasError)
                return;

            // Uses the same -1 sentinel. Only 10, 11 and 12 light an LED, so an unverified reading
            // turns all three off.
            int ServerStatusValue = -1;

            if (e.ParameterResult.ParameterValue.IsVerified)
                ServerStatusValue = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            else
                ServerStatusValue = -1;

            // Example: a verified value of 11 lights only ledControl0x245ASub1Val11. A value of 13
            // turns every LED off.
            switch (ServerStatusValue)
            {
                case 10:
                  ledControl0x245ASub1Val10.LedState = true;
                  ledControl0x245ASub1Val11.LedState = false;
                  ledControl0x245ASub1Val12.LedState = false;
                break;
                 case 11:
                  ledControl0x245ASub1Val10.LedState = false;
                  ledControl0x245ASub1Val11.LedState = true;
                  ledControl0x245ASub1Val12.LedState = false;
                break;
                 case 12:
                  ledControl0x245ASub1Val10.LedState = false;
                  ledControl0x245ASub1Val11.LedState = false;
                  ledControl0x245ASub1Val12.LedState = true;
                break;
                 default:
                  ledControl0x245ASub1Val10.LedState = false;
                  ledControl0x245ASub1Val11.LedState = false;
                  ledControl0x245ASub1Val12.LedState = false;
                break;
            }
        }

        /// <summary>
        /// The components container owns both ParameterValueComponents, so disposing it also
        /// releases their notification sources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both ParameterValueComponents are built with this.components, which ties their lifetime
        /// to Dispose. Every parameter control and value component uses the base
        /// parameterMonitorComponent. The SetChildIndex calls, each to 0, leave the last one called
        /// (parameterControl0x245BSub3) first in the collection, at the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SystemTimeControl));
            this.parameterControl0x245BSub1 = new ParameterControl();
            this.label5 = new Label();
            this.parameterControl0x245BSub2 = new ParameterControl();
            this.parameterValueComponent_0x245BSub1 = new ParameterValueComponent(this.components);
            this.panelNtp = new Panel();
            this.buttonRestart = new Button();
            this.ledControl0x245ASub1Val12 = new LedControl();
            this.ledControl0x245ASub1Val11 = new LedControl();
            this.ledControl0x245ASub1Val10 = new LedControl();
            this.parameterControl0x245ASub5 = new ParameterControl();
            this.parameterControl0x245ASub4 = new ParameterControl();
            this.parameterControl0x245ASub3 = new ParameterControl();
            this.parameterControl0x245ASub2 = new ParameterControl();
            this.panelEcatDc = new Panel();
            this.parameterControl0x2580Sub3 = new ParameterControl();
            this.parameterControl0x2580Sub2 = new ParameterControl();
            this.parameterControl0x2580Sub1 = new ParameterControl();
            this.parameterValueComponent_0x245ASub1 = new ParameterValueComponent(this.components);
            this.parameterControl0x245BSub3 = new ParameterControl();
            this.panelNtp.SuspendLayout();
            this.panelEcatDc.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl0x245BSub1
            // 
            this.parameterControl0x245BSub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245BSub1, "parameterControl0x245BSub1");
            ((Control)this.parameterControl0x245BSub1).Name = "parameterControl0x245BSub1";
            this.parameterControl0x245BSub1.ParameterId = "I245B:1";
            this.parameterControl0x245BSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // parameterControl0x245BSub2
            // 
            this.parameterControl0x245BSub2.AllowEdit = false;
            this.parameterControl0x245BSub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245BSub2, "parameterControl0x245BSub2");
            ((Control)this.parameterControl0x245BSub2).Name = "parameterControl0x245BSub2";
            this.parameterControl0x245BSub2.ParameterId = "I245B:2";
            this.parameterControl0x245BSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_0x245BSub1
            // 
            this.parameterValueComponent_0x245BSub1.ParameterId = "I245B:1";
            this.parameterValueComponent_0x245BSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x245BSub1.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent_0x245BSub1_ParameterResultNotified);
            // 
            // panelNtp
            // 
            this.panelNtp.Controls.Add(this.buttonRestart);
            this.panelNtp.Controls.Add(this.ledControl0x245ASub1Val12);
            this.panelNtp.Controls.Add(this.ledControl0x245ASub1Val11);
            this.panelNtp.Controls.Add(this.ledControl0x245ASub1Val10);
            this.panelNtp.Controls.Add(this.parameterControl0x245ASub5);
            this.panelNtp.Controls.Add(this.parameterControl0x245ASub4);
            this.panelNtp.Controls.Add(this.parameterControl0x245ASub3);
            this.panelNtp.Controls.Add(this.parameterControl0x245ASub2);
            resources.ApplyResources(this.panelNtp, "panelNtp");
            this.panelNtp.Name = "panelNtp";
            // 
            // buttonRestart
            // 
            resources.ApplyResources(this.buttonRestart, "buttonRestart");
            this.buttonRestart.Name = "buttonRestart";
            this.buttonRestart.UseVisualStyleBackColor = true;
            this.buttonRestart.Click += new EventHandler(this.buttonRestart_Click);
            // 
            // ledControl0x245ASub1Val12
            // 
            this.ledControl0x245ASub1Val12.BitExpression = null;
            this.ledControl0x245ASub1Val12.LedColor = LedColorStyle.Yellow;
            resources.ApplyResources(this.ledControl0x245ASub1Val12, "ledControl0x245ASub1Val12");
            ((Control)this.ledControl0x245ASub1Val12).Name = "ledControl0x245ASub1Val12";
            this.ledControl0x245ASub1Val12.ParameterId = null;
            this.ledControl0x245ASub1Val12.TextAlignment = Alignment.Right;
            // 
            // ledControl0x245ASub1Val11
            // 
            this.ledControl0x245ASub1Val11.BitExpression = null;
            this.ledControl0x245ASub1Val11.LedColor = LedColorStyle.Yellow;
            resources.ApplyResources(this.ledControl0x245ASub1Val11, "ledControl0x245ASub1Val11");
            ((Control)this.ledControl0x245ASub1Val11).Name = "ledControl0x245ASub1Val11";
            this.ledControl0x245ASub1Val11.ParameterId = null;
            this.ledControl0x245ASub1Val11.TextAlignment = Alignment.Right;
            // 
            // ledControl0x245ASub1Val10
            // 
            this.ledControl0x245ASub1Val10.BitExpression = null;
            resources.ApplyResources(this.ledControl0x245ASub1Val10, "ledControl0x245ASub1Val10");
            ((Control)this.ledControl0x245ASub1Val10).Name = "ledControl0x245ASub1Val10";
            this.ledControl0x245ASub1Val10.ParameterId = null;
            this.ledControl0x245ASub1Val10.TextAlignment = Alignment.Right;
            // 
            // parameterControl0x245ASub5
            // 
            this.parameterControl0x245ASub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245ASub5, "parameterControl0x245ASub5");
            ((Control)this.parameterControl0x245ASub5).Name = "parameterControl0x245ASub5";
            this.parameterControl0x245ASub5.ParameterId = "I245A:5";
            this.parameterControl0x245ASub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x245ASub4
            // 
            this.parameterControl0x245ASub4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245ASub4, "parameterControl0x245ASub4");
            ((Control)this.parameterControl0x245ASub4).Name = "parameterControl0x245ASub4";
            this.parameterControl0x245ASub4.ParameterId = "I245A:4";
            this.parameterControl0x245ASub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x245ASub3
            // 
            this.parameterControl0x245ASub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245ASub3, "parameterControl0x245ASub3");
            ((Control)this.parameterControl0x245ASub3).Name = "parameterControl0x245ASub3";
            this.parameterControl0x245ASub3.ParameterId = "I245A:3";
            this.parameterControl0x245ASub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x245ASub2
            // 
            this.parameterControl0x245ASub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245ASub2, "parameterControl0x245ASub2");
            ((Control)this.parameterControl0x245ASub2).Name = "parameterControl0x245ASub2";
            this.parameterControl0x245ASub2.ParameterId = "I245A:2";
            this.parameterControl0x245ASub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelEcatDc
            // 
            this.panelEcatDc.Controls.Add(this.parameterControl0x2580Sub3);
            this.panelEcatDc.Controls.Add(this.parameterControl0x2580Sub2);
            this.panelEcatDc.Controls.Add(this.parameterControl0x2580Sub1);
            resources.ApplyResources(this.panelEcatDc, "panelEcatDc");
            this.panelEcatDc.Name = "panelEcatDc";
            // 
            // parameterControl0x2580Sub3
            // 
            this.parameterControl0x2580Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2580Sub3, "parameterControl0x2580Sub3");
            ((Control)this.parameterControl0x2580Sub3).Name = "parameterControl0x2580Sub3";
            this.parameterControl0x2580Sub3.ParameterId = "I2580:3";
            this.parameterControl0x2580Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2580Sub2
            // 
            this.parameterControl0x2580Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2580Sub2, "parameterControl0x2580Sub2");
            ((Control)this.parameterControl0x2580Sub2).Name = "parameterControl0x2580Sub2";
            this.parameterControl0x2580Sub2.ParameterId = "I2580:2";
            this.parameterControl0x2580Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2580Sub1
            // 
            this.parameterControl0x2580Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2580Sub1, "parameterControl0x2580Sub1");
            ((Control)this.parameterControl0x2580Sub1).Name = "parameterControl0x2580Sub1";
            this.parameterControl0x2580Sub1.ParameterId = "I2580:1";
            this.parameterControl0x2580Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_0x245ASub1
            // 
            this.parameterValueComponent_0x245ASub1.ParameterId = "I245A:1";
            this.parameterValueComponent_0x245ASub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x245ASub1.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent_0x245ASub1_ParameterResultNotified);
            // 
            // parameterControl0x245BSub3
            // 
            this.parameterControl0x245BSub3.AllowEdit = false;
            this.parameterControl0x245BSub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x245BSub3, "parameterControl0x245BSub3");
            ((Control)this.parameterControl0x245BSub3).Name = "parameterControl0x245BSub3";
            this.parameterControl0x245BSub3.ParameterId = "I245B:3";
            this.parameterControl0x245BSub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // SystemTimeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x245BSub3);
            this.Controls.Add(this.panelEcatDc);
            this.Controls.Add(this.panelNtp);
            this.Controls.Add(this.parameterControl0x245BSub2);
            this.Controls.Add(this.parameterControl0x245BSub1);
            this.Controls.Add(this.label5);
            this.Name = "SystemTimeControl";
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.parameterControl0x245BSub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x245BSub2, 0);
            this.Controls.SetChildIndex(this.panelNtp, 0);
            this.Controls.SetChildIndex(this.panelEcatDc, 0);
            this.Controls.SetChildIndex(this.parameterControl0x245BSub3, 0);
            this.panelNtp.ResumeLayout(false);
            this.panelEcatDc.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

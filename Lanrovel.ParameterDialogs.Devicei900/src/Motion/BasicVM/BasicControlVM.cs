/*
 * Shows a parameter dialog with two expandable panels, each holding two parameter controls and a
 * pair of alternative stop-reaction controls placed on top of each other. Two value components
 * watch parameters I500C:49 and I500C:187. Their handlers show the first control of the matching
 * pair when the value is 0 and the second control otherwise. Whichever control is visible copies
 * its changed values into its hidden twin through ChangedEvent, so both controls always carry the
 * same settings. Initialize stacks each pair at one location, hides the second control and gives
 * both controls the device.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
{
    #region Using Directives

    using global::Lanrovel.Gui.ParameterDialogs;
    using global::Lanrovel.Gui.ParameterToolbox;
    using global::Lanrovel.Model.Device;
    using global::Lanrovel.Model.Parameter;
    using global::Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
    using System;
    using System.ComponentModel;

    #endregion

    public class BasicControlVM : ParameterDialogBase
    {
        /// <summary>
        /// Last verified value of I500C:49 that was applied. It starts at 0, so a first reading of
        /// 0 counts as unchanged and leaves the visibility set by Initialize.
        /// </summary>
        private double value0x500CSub49;
        /// <summary>
        /// Last verified value of the parameter watched by parameterValueComponent0x500CSub87,
        /// which is I500C:187. It also starts at 0, so a first reading of 0 changes nothing.
        /// </summary>
        private double value0x500CSub87;

        public BasicControlVM()
        {
            // Must run before the subscriptions below, because the stop controls do not exist
            // until InitializeComponent creates them.
            InitializeComponent();

            //Eventhandler for ChangedEvent of QuickstopControl
            quickstopVmControl1.ChangedEvent += QuickstopControl1_ChangedEvent;

            quickstopVmControl2.ChangedEvent += QuickstopControl2_ChangedEvent;

            // The halt pair is cross-wired the same way. Only the visible control forwards values.
            // If SetValues raises ChangedEvent on its target, that target is hidden, so its
            // handler does nothing and no loop starts.
            haltVmControl1.ChangedEvent += HaltControl1_ChangedEvent;

            haltVmControl2.ChangedEvent += HaltControl2_ChangedEvent;
        }

        /// <summary>
        /// Handles the event that raised if the values of QuickstopControl1 were changed
        /// </summary>
        /// <remarks>
        /// Passes the new values to the QuickstopControl2 if the QuickstopControl1 is visible
        /// </remarks>
        private void QuickstopControl1_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            if (quickstopVmControl1.Visible)
            {
                quickstopVmControl2.SetValues(stopEventArgs);
            }
        }

        /// <summary>
        /// Handles the event that raised if the values of QuickstopControl2 were changed
        /// </summary>
        /// <remarks>
        /// Passes the new values to the QuickstopControl1 if the QuickstopControl2 is visible
        /// </remarks>
        private void QuickstopControl2_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            if (quickstopVmControl2.Visible)
            {
                quickstopVmControl1.SetValues(stopEventArgs);
            }
        }

        /// <summary>
        /// Handles the event that raised if the values of HaltControl1 were changed
        /// </summary>
        /// <remarks>
        /// Passes the new values to the HaltControl2 if the HaltControl1 is visible
        /// </remarks>
        private void HaltControl1_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            if (haltVmControl1.Visible)
            {
                haltVmControl2.SetValues(stopEventArgs);
            }
        }

        /// <summary>
        /// Handles the event that raised if the values of HaltControl2 were changed
        /// </summary>
        /// <remarks>
        /// Passes the new values to the HaltControl1 if the HaltControl2 is visible
        /// </remarks>
        private void HaltControl2_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            if (haltVmControl2.Visible)
            {
                haltVmControl1.SetValues(stopEventArgs);
            }
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Base initialization runs first; the control setup below then works on the
            // initialized dialog.
            base.Initialize(device, description, container);

            //Show second quickstop control depending on values on parameter 0x500C, sub49
            quickstopVmControl2.Location = quickstopVmControl1.Location;
            // Both quickstop controls now occupy the same spot, and only one is shown at a time.
            // The I500C:49 handler later decides which one.
            quickstopVmControl2.Visible = false;

            quickstopVmControl1.Initialize(device);
            // The hidden control is initialized too, so it is ready if a parameter change makes it
            // visible.
            quickstopVmControl2.Initialize(device);

            //Target of halt reaction
            haltVmControl2.Location = haltVmControl1.Location;
            haltVmControl2.Visible = false;

            haltVmControl1.Initialize(device);
            haltVmControl2.Initialize(device);

            // 0x500C Sub 187
            haltVmControl1.Visible = true;
            // Shows the first halt control by default until I500C:187 reports a nonzero value.
            haltVmControl2.Visible = false;

            expandablePanelFastStop.Text = Resource.ApplicationQuickStop;
        }

        /// <summary>
        /// Handles the event that raised if the value of parameter
        /// "Emergency stop behavior with operation enabled" was changed
        /// </summary>
        private void parameterValueComponent0x500CSub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A notification with any null link in this chain is ignored and leaves the state
            // unchanged.
            if ((e != null) && (e.ParameterResult != null) && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.Value != null))
            {
                // Check if a read error occurred
                if (e.ParameterResult.HasError)
                {
                    // Read errors and unverified values both return early, so visibility changes
                    // only on reliable data.
                    return;
                }

                // value is not verified, so it is no reliable data
                if (!e.ParameterResult.ParameterValue.IsVerified)
                {
                    return;
                }

                var newValue = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
                if (value0x500CSub49 != newValue)
                {
                    value0x500CSub49 = newValue;

                    // Exact comparison with 0: 0 shows control 1, and any other value, such as 1
                    // or 3, shows control 2.
                    if (value0x500CSub49 == 0)
                    {
                        quickstopVmControl1.Visible = true;
                        quickstopVmControl2.Visible = false;
                    }
                    else
                    {
                        quickstopVmControl1.Visible = false;
                        quickstopVmControl2.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the event that raised if the value of parameter
        /// 0x500C, sub187 was changed
        /// </summary>
        private void parameterValueComponent0x500CSub87_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e != null) && (e.ParameterResult != null) && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.Value != null))
            {
                // Check if a read error occurred
                if (e.ParameterResult.HasError)
                {
                    return;
                }

                // value is not verified, so it is no reliable data
                if (!e.ParameterResult.ParameterValue.IsVerified)
                {
                    return;
                }

                var newValue = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
                // Same guard as the I500C:49 handler. Only a real change of the stored value
                // touches visibility.
                if (value0x500CSub87 != newValue)
                {
                    // value was changed
                    value0x500CSub87 = newValue;

                    // 0 shows the first halt control, and any nonzero value shows the second.
                    if (value0x500CSub87 == 0)
                    {
                        haltVmControl1.Visible = true;
                        haltVmControl2.Visible = false;
                    }
                    else
                    {
                        haltVmControl1.Visible = false;
                        haltVmControl2.Visible = true;
                    }
                }
            }
        }

        #region Visual Studio spaghetti code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds both ParameterValueComponents, because they were
            // constructed with it. Disposing the container releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, binds each parameter control and value component to its ParameterId
        /// and the shared parameterMonitorComponent, and subscribes the two result handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControlVM));
            this.expandablePanelFastStop = new global::Lanrovel.GuiToolbox.ExpandablePanel();
            this.quickstopVmControl2 = new Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM.QuickstopVmControl2();
            this.quickstopVmControl1 = new Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM.QuickstopVmControl1();
            this.parameterControl0x500CSub49 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub48 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelFollowingError = new global::Lanrovel.GuiToolbox.ExpandablePanel();
            this.haltVmControl2 = new Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.HaltControl2();
            this.haltVmControl1 = new Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM.HaltVmControl1();
            this.parameterControl0x500CSub187 = new global::Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub186 = new global::Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x500CSub49 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500CSub87 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelFastStop.SuspendLayout();
            this.expandablePanelFollowingError.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanelFastStop
            // 
            this.expandablePanelFastStop.Controls.Add(this.quickstopVmControl2);
            this.expandablePanelFastStop.Controls.Add(this.quickstopVmControl1);
            this.expandablePanelFastStop.Controls.Add(this.parameterControl0x500CSub49);
            this.expandablePanelFastStop.Controls.Add(this.parameterControl0x500CSub48);
            resources.ApplyResources(this.expandablePanelFastStop, "expandablePanelFastStop");
            this.expandablePanelFastStop.ExpandedHeight = 275;
            this.expandablePanelFastStop.Name = "expandablePanelFastStop";
            // 
            // quickstopVmControl2
            // 
            resources.ApplyResources(this.quickstopVmControl2, "quickstopVmControl2");
            this.quickstopVmControl2.Name = "quickstopVmControl2";
            // 
            // quickstopVmControl1
            // 
            resources.ApplyResources(this.quickstopVmControl1, "quickstopVmControl1");
            this.quickstopVmControl1.Name = "quickstopVmControl1";
            // 
            // parameterControl0x500CSub49
            // 
            resources.ApplyResources(this.parameterControl0x500CSub49, "parameterControl0x500CSub49");
            this.parameterControl0x500CSub49.Name = "parameterControl0x500CSub49";
            this.parameterControl0x500CSub49.ParameterId = "I500C:49";
            this.parameterControl0x500CSub49.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500CSub48
            // 
            resources.ApplyResources(this.parameterControl0x500CSub48, "parameterControl0x500CSub48");
            this.parameterControl0x500CSub48.Name = "parameterControl0x500CSub48";
            this.parameterControl0x500CSub48.ParameterId = "I500C:48";
            this.parameterControl0x500CSub48.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelFollowingError
            // 
            this.expandablePanelFollowingError.Controls.Add(this.haltVmControl2);
            this.expandablePanelFollowingError.Controls.Add(this.haltVmControl1);
            this.expandablePanelFollowingError.Controls.Add(this.parameterControl0x500CSub187);
            this.expandablePanelFollowingError.Controls.Add(this.parameterControl0x500CSub186);
            resources.ApplyResources(this.expandablePanelFollowingError, "expandablePanelFollowingError");
            this.expandablePanelFollowingError.ExpandedHeight = 270;
            this.expandablePanelFollowingError.Name = "expandablePanelFollowingError";
            // 
            // haltVmControl2
            // 
            resources.ApplyResources(this.haltVmControl2, "haltVmControl2");
            this.haltVmControl2.Name = "haltVmControl2";
            // 
            // haltVmControl1
            // 
            resources.ApplyResources(this.haltVmControl1, "haltVmControl1");
            this.haltVmControl1.Name = "haltVmControl1";
            // 
            // parameterControl0x500CSub187
            // 
            resources.ApplyResources(this.parameterControl0x500CSub187, "parameterControl0x500CSub187");
            this.parameterControl0x500CSub187.Name = "parameterControl0x500CSub187";
            this.parameterControl0x500CSub187.ParameterId = "I500C:187";
            this.parameterControl0x500CSub187.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500CSub186
            // 
            resources.ApplyResources(this.parameterControl0x500CSub186, "parameterControl0x500CSub186");
            this.parameterControl0x500CSub186.Name = "parameterControl0x500CSub186";
            this.parameterControl0x500CSub186.ParameterId = "I500C:186";
            this.parameterControl0x500CSub186.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x500CSub49
            // 
            this.parameterValueComponent0x500CSub49.ParameterId = "I500C:49";
            this.parameterValueComponent0x500CSub49.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500CSub49.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500CSub49_ParameterResultNotified);
            // 
            // parameterValueComponent0x500CSub87
            // 
            this.parameterValueComponent0x500CSub87.ParameterId = "I500C:187";
            this.parameterValueComponent0x500CSub87.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500CSub87.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500CSub87_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelFollowingError);
            this.Controls.Add(this.expandablePanelFastStop);
            this.MinimumSize = new System.Drawing.Size(1350, 570);
            this.Name = "BasicControlVM";
            this.Controls.SetChildIndex(this.expandablePanelFastStop, 0);
            this.Controls.SetChildIndex(this.expandablePanelFollowingError, 0);
            this.expandablePanelFastStop.ResumeLayout(false);
            this.expandablePanelFollowingError.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Owner container for the non-visual value components. It is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private global::Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFastStop;
        private global::Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub49;
        private global::Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub48;
        private global::Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFollowingError;
        private global::Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub187;
        private global::Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub186;
        private QuickstopVmControl2 quickstopVmControl2;
        private QuickstopVmControl1 quickstopVmControl1;
        private Basic.HaltControl2 haltVmControl2;
        private HaltVmControl1 haltVmControl1;
        private ParameterValueComponent parameterValueComponent0x500CSub49;
        /// <summary>
        /// Despite its name, this component is bound to I500C:187 and drives the halt pair.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500CSub87;

        #endregion
    }
}

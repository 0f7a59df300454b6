/*
 * Encoder basic-settings page whose velocity and position filter controls are polled by their own
 * monitor component, separate from the base monitor. That monitor is tied to the expandable filter
 * panel. StartCommunication and StopCommunication forward to it only while the panel is expanded.
 * Expanding or collapsing the panel starts or stops it directly. Initialize must run first so the
 * monitor is bound to the handler's device.
 */
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotionControls
{
    public class Encoder_BasicSettings : MotionBaseControl
    {
        public Encoder_BasicSettings()
        {
            InitializeComponent();
        }

        public override void Initialize(IMotionControlHandler motionControlHandler, System.Collections.ObjectModel.Collection<Int32> indexList, IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);
                // Binds the filter monitor to the same device only after base initialization has
                // succeeded.
                this.parameterMonitorComponentFilter.Initialize(motionControlHandler.Device);
            }
            catch
            {
            }
        }

        public override void StartCommunication()
        {
            base.StartCommunication();
            // A collapsed panel leaves the filter monitor idle until it is expanded.
            if (this.expandablePanelFilterValues.IsExpanded)
            {
                this.parameterMonitorComponentFilter.Start();
            }
        }

        public override void StopCommunication()
        {
            base.StopCommunication();
            // Only stopped when expanded, since a collapsed panel already stopped it through the
            // expand handler.
            if (this.expandablePanelFilterValues.IsExpanded)
            {
                this.parameterMonitorComponentFilter.Stop();
            }
        }

        /// <summary>
        /// Keeps filter polling in step with panel visibility, so hidden filter values are not
        /// read.
        /// </summary>
        private void expandablePanelFilter_ExpandedChanged(object sender, EventArgs e)
        {
            if (this.expandablePanelFilterValues.IsExpanded)
            {
                this.parameterMonitorComponentFilter.Start();
            }
            else
            {
                this.parameterMonitorComponentFilter.Stop();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Encoder_BasicSettings));
            this.pcVelFilter = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentFilter = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcPosFilter = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelFilterValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.expandablePanelFilterValues.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcVelFilter
            // 
            resources.ApplyResources(this.pcVelFilter, "pcVelFilter");
            this.pcVelFilter.Name = "pcVelFilter";
            this.pcVelFilter.ParameterId = "Sub65Offset0";
            this.pcVelFilter.ParameterMonitor = this.parameterMonitorComponentFilter;
            // 
            // pcPosFilter
            // 
            resources.ApplyResources(this.pcPosFilter, "pcPosFilter");
            this.pcPosFilter.Name = "pcPosFilter";
            this.pcPosFilter.ParameterId = "Sub66Offset0";
            this.pcPosFilter.ParameterMonitor = this.parameterMonitorComponentFilter;
            // 
            // expandablePanelFilterValues
            // 
            this.expandablePanelFilterValues.Controls.Add(this.pcVelFilter);
            this.expandablePanelFilterValues.Controls.Add(this.pcPosFilter);
            this.expandablePanelFilterValues.Controls.Add(this.label1);
            resources.ApplyResources(this.expandablePanelFilterValues, "expandablePanelFilterValues");
            this.expandablePanelFilterValues.ExpandedHeight = 125;
            this.expandablePanelFilterValues.Name = "expandablePanelFilterValues";
            this.expandablePanelFilterValues.ExpandedChanged += new System.EventHandler(this.expandablePanelFilter_ExpandedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // Encoder_BasicSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelFilterValues);
            this.Controls.Add(this.panel1);
            this.Name = "Encoder_BasicSettings";
            this.expandablePanelFilterValues.ResumeLayout(false);
            this.expandablePanelFilterValues.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcVelFilter;
        /// <summary>
        /// Owned by the components container and disposed with it.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentFilter;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcPosFilter;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFilterValues;
        private Panel panel1;
        private Label label5;
        private Label label1;
    }
}

/*
 * Lays out a read-only parameter dialog page with two linked parameter controls and a panel
 * holding two expandable panels. Clicking the link on either control navigates the container to
 * page "1.1".
 */
namespace Lanrovel.AddIn.Devicei500.ParameterDialogs
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    public class TestDialog2 : ParameterDialogBase
    {
        System.ComponentModel.IContainer components;
        private Gui.ParameterToolbox.ParameterControl parameterControl4;
        private Gui.ParameterToolbox.ParameterControl parameterControl3;
        private GuiToolbox.ExpandablePanel expandablePanel1;
        private GuiToolbox.ExpandablePanel expandablePanel2;
        private System.Windows.Forms.Panel panel1;

        public TestDialog2()
        {
            this.InitializeComponent();
        }

        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            // ParameterDialogContainer comes from the base class; both link handlers land here
            // whichever control was clicked.
            this.ParameterDialogContainer.NavigateTo("1.1");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDialog2));
            this.parameterControl4 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel1 = new GuiToolbox.ExpandablePanel();
            this.expandablePanel2 = new GuiToolbox.ExpandablePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl4
            // 
            this.parameterControl4.AllowEdit = false;
            this.parameterControl4.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2601:3";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl4.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl3
            // 
            this.parameterControl3.AllowEdit = false;
            this.parameterControl3.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2601:1";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl3.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // expandablePanel1
            // 
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandedHeight = 127;
            this.expandablePanel1.Name = "expandablePanel1";
            // 
            // expandablePanel2
            // 
            resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
            this.expandablePanel2.ExpandedHeight = 213;
            this.expandablePanel2.Name = "expandablePanel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.expandablePanel2);
            this.panel1.Controls.Add(this.expandablePanel1);
            this.panel1.Name = "panel1";
            // 
            // TestDialog2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.parameterControl3);
            this.Name = "TestDialog2";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;

    partial class MainControl
    {
        // Required designer variable.
        private IContainer components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainControl));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_15402_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15403_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_166_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_183_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonDeleteHomePosition = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageIO = new System.Windows.Forms.TabPage();
            this.tabPageFunctionStatus = new System.Windows.Forms.TabPage();
            this.tabPageProcessdata = new System.Windows.Forms.TabPage();
            this.tabPageLogbook = new System.Windows.Forms.TabPage();
            this.tabPageGeneric = new System.Windows.Forms.TabPage();
            this.parameterValueComponent_15815_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_0444_012 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl_15402_000
            // 
            this.parameterControl_15402_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Desktop;
            resources.ApplyResources(this.parameterControl_15402_000, "parameterControl_15402_000");
            this.parameterControl_15402_000.Name = "parameterControl_15402_000";
            this.parameterControl_15402_000.ParameterId = "C15402:0";
            this.parameterControl_15402_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15403_000
            // 
            this.parameterControl_15403_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Desktop;
            resources.ApplyResources(this.parameterControl_15403_000, "parameterControl_15403_000");
            this.parameterControl_15403_000.Name = "parameterControl_15403_000";
            this.parameterControl_15403_000.ParameterId = "C15403:0";
            this.parameterControl_15403_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_166_000
            // 
            this.parameterControl_166_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Desktop;
            resources.ApplyResources(this.parameterControl_166_000, "parameterControl_166_000");
            this.parameterControl_166_000.Name = "parameterControl_166_000";
            this.parameterControl_166_000.ParameterId = "C166:0";
            this.parameterControl_166_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_183_000
            // 
            this.parameterControl_183_000.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Desktop;
            resources.ApplyResources(this.parameterControl_183_000, "parameterControl_183_000");
            this.parameterControl_183_000.Name = "parameterControl_183_000";
            this.parameterControl_183_000.ParameterId = "C183:0";
            this.parameterControl_183_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonDeleteHomePosition
            // 
            resources.ApplyResources(this.buttonDeleteHomePosition, "buttonDeleteHomePosition");
            this.buttonDeleteHomePosition.Name = "buttonDeleteHomePosition";
            this.buttonDeleteHomePosition.UseVisualStyleBackColor = true;
            this.buttonDeleteHomePosition.Click += new System.EventHandler(this.buttonDeleteHomePosition_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageIO);
            this.tabControl1.Controls.Add(this.tabPageFunctionStatus);
            this.tabControl1.Controls.Add(this.tabPageProcessdata);
            this.tabControl1.Controls.Add(this.tabPageLogbook);
            this.tabControl1.Controls.Add(this.tabPageGeneric);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageIO
            // 
            this.tabPageIO.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageIO, "tabPageIO");
            this.tabPageIO.Name = "tabPageIO";
            // 
            // tabPageFunctionStatus
            // 
            this.tabPageFunctionStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageFunctionStatus, "tabPageFunctionStatus");
            this.tabPageFunctionStatus.Name = "tabPageFunctionStatus";
            // 
            // tabPageProcessdata
            // 
            this.tabPageProcessdata.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageProcessdata, "tabPageProcessdata");
            this.tabPageProcessdata.Name = "tabPageProcessdata";
            // 
            // tabPageLogbook
            // 
            this.tabPageLogbook.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageLogbook, "tabPageLogbook");
            this.tabPageLogbook.Name = "tabPageLogbook";
            // 
            // tabPageGeneric
            // 
            this.tabPageGeneric.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPageGeneric, "tabPageGeneric");
            this.tabPageGeneric.Name = "tabPageGeneric";
            // 
            // parameterValueComponent_15815_000
            // 
            this.parameterValueComponent_15815_000.ParameterId = "C15815:0";
            this.parameterValueComponent_15815_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_0444_012
            // 
            this.parameterValueComponent_0444_012.ParameterId = "C444:12";
            this.parameterValueComponent_0444_012.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // MainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonDeleteHomePosition);
            this.Controls.Add(this.parameterControl_183_000);
            this.Controls.Add(this.parameterControl_166_000);
            this.Controls.Add(this.parameterControl_15403_000);
            this.Controls.Add(this.parameterControl_15402_000);
            this.MinimumSize = new System.Drawing.Size(870, 815);
            this.Name = "MainControl";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ParameterMonitorComponent parameterMonitorComponent;
        private ParameterControl parameterControl_15402_000;
        private ParameterControl parameterControl_15403_000;
        private ParameterControl parameterControl_166_000;
        private ParameterControl parameterControl_183_000;
        private Button buttonDeleteHomePosition;
        private TabControl tabControl1;
        private TabPage tabPageIO;
        private TabPage tabPageFunctionStatus;
        private TabPage tabPageProcessdata;
        private TabPage tabPageLogbook;
        private TabPage tabPageGeneric;
        private ParameterValueComponent parameterValueComponent_15815_000;
        private ParameterValueComponent parameterValueComponent_0444_012;
    }

}

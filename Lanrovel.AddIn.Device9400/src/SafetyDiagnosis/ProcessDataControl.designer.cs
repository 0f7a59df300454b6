using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.AddIn.Device9400.SafetyDiagnosis
{
    partial class ProcessDataControl
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessDataControl));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_15820_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15820_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15408_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15405_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15405_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15401_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelPdss = new System.Windows.Forms.Label();
            this.parameterControl_15382_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15381_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15388_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15344_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSdiPos = new System.Windows.Forms.Label();
            this.parameterControl_15344_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSdiNeg = new System.Windows.Forms.Label();
            this.parameterControl_15312_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSos = new System.Windows.Forms.Label();
            this.parameterControl_15204_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSli = new System.Windows.Forms.Label();
            this.parameterControl_15821_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_15822_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSs1Ss2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // parameterControl_15820_001
            // 
            resources.ApplyResources(this.parameterControl_15820_001, "parameterControl_15820_001");
            this.parameterControl_15820_001.Name = "parameterControl_15820_001";
            this.parameterControl_15820_001.ParameterId = "C15820:1";
            this.parameterControl_15820_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15820_002
            // 
            resources.ApplyResources(this.parameterControl_15820_002, "parameterControl_15820_002");
            this.parameterControl_15820_002.Name = "parameterControl_15820_002";
            this.parameterControl_15820_002.ParameterId = "C15820:2";
            this.parameterControl_15820_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15408_000
            // 
            resources.ApplyResources(this.parameterControl_15408_000, "parameterControl_15408_000");
            this.parameterControl_15408_000.Name = "parameterControl_15408_000";
            this.parameterControl_15408_000.ParameterId = "C15408:0";
            this.parameterControl_15408_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15405_002
            // 
            resources.ApplyResources(this.parameterControl_15405_002, "parameterControl_15405_002");
            this.parameterControl_15405_002.Name = "parameterControl_15405_002";
            this.parameterControl_15405_002.ParameterId = "C15405:2";
            this.parameterControl_15405_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15405_001
            // 
            resources.ApplyResources(this.parameterControl_15405_001, "parameterControl_15405_001");
            this.parameterControl_15405_001.Name = "parameterControl_15405_001";
            this.parameterControl_15405_001.ParameterId = "C15405:1";
            this.parameterControl_15405_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15401_000
            // 
            resources.ApplyResources(this.parameterControl_15401_000, "parameterControl_15401_000");
            this.parameterControl_15401_000.Name = "parameterControl_15401_000";
            this.parameterControl_15401_000.ParameterId = "C15401:0";
            this.parameterControl_15401_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelPdss
            // 
            resources.ApplyResources(this.labelPdss, "labelPdss");
            this.labelPdss.Name = "labelPdss";
            // 
            // parameterControl_15382_000
            // 
            resources.ApplyResources(this.parameterControl_15382_000, "parameterControl_15382_000");
            this.parameterControl_15382_000.Name = "parameterControl_15382_000";
            this.parameterControl_15382_000.ParameterId = "C15382:0";
            this.parameterControl_15382_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15381_000
            // 
            resources.ApplyResources(this.parameterControl_15381_000, "parameterControl_15381_000");
            this.parameterControl_15381_000.Name = "parameterControl_15381_000";
            this.parameterControl_15381_000.ParameterId = "C15381:0";
            this.parameterControl_15381_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15388_000
            // 
            resources.ApplyResources(this.parameterControl_15388_000, "parameterControl_15388_000");
            this.parameterControl_15388_000.Name = "parameterControl_15388_000";
            this.parameterControl_15388_000.ParameterId = "C15388:0";
            this.parameterControl_15388_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15344_001
            // 
            resources.ApplyResources(this.parameterControl_15344_001, "parameterControl_15344_001");
            this.parameterControl_15344_001.Name = "parameterControl_15344_001";
            this.parameterControl_15344_001.ParameterId = "C15344:1";
            this.parameterControl_15344_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSdiPos
            // 
            resources.ApplyResources(this.labelSdiPos, "labelSdiPos");
            this.labelSdiPos.Name = "labelSdiPos";
            // 
            // parameterControl_15344_002
            // 
            resources.ApplyResources(this.parameterControl_15344_002, "parameterControl_15344_002");
            this.parameterControl_15344_002.Name = "parameterControl_15344_002";
            this.parameterControl_15344_002.ParameterId = "C15344:2";
            this.parameterControl_15344_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSdiNeg
            // 
            resources.ApplyResources(this.labelSdiNeg, "labelSdiNeg");
            this.labelSdiNeg.Name = "labelSdiNeg";
            // 
            // parameterControl_15312_000
            // 
            resources.ApplyResources(this.parameterControl_15312_000, "parameterControl_15312_000");
            this.parameterControl_15312_000.Name = "parameterControl_15312_000";
            this.parameterControl_15312_000.ParameterId = "C15312:0";
            this.parameterControl_15312_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSos
            // 
            resources.ApplyResources(this.labelSos, "labelSos");
            this.labelSos.Name = "labelSos";
            // 
            // parameterControl_15204_000
            // 
            resources.ApplyResources(this.parameterControl_15204_000, "parameterControl_15204_000");
            this.parameterControl_15204_000.Name = "parameterControl_15204_000";
            this.parameterControl_15204_000.ParameterId = "C15204:0";
            this.parameterControl_15204_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSli
            // 
            resources.ApplyResources(this.labelSli, "labelSli");
            this.labelSli.Name = "labelSli";
            // 
            // parameterControl_15821_000
            // 
            resources.ApplyResources(this.parameterControl_15821_000, "parameterControl_15821_000");
            this.parameterControl_15821_000.Name = "parameterControl_15821_000";
            this.parameterControl_15821_000.ParameterId = "C15821:0";
            this.parameterControl_15821_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_15822_000
            // 
            resources.ApplyResources(this.parameterControl_15822_000, "parameterControl_15822_000");
            this.parameterControl_15822_000.Name = "parameterControl_15822_000";
            this.parameterControl_15822_000.ParameterId = "C15822:0";
            this.parameterControl_15822_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSs1Ss2
            // 
            resources.ApplyResources(this.labelSs1Ss2, "labelSs1Ss2");
            this.labelSs1Ss2.Name = "labelSs1Ss2";
            // 
            // ProcessDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl_15821_000);
            this.Controls.Add(this.parameterControl_15822_000);
            this.Controls.Add(this.labelSs1Ss2);
            this.Controls.Add(this.parameterControl_15204_000);
            this.Controls.Add(this.labelSli);
            this.Controls.Add(this.parameterControl_15312_000);
            this.Controls.Add(this.labelSos);
            this.Controls.Add(this.parameterControl_15344_002);
            this.Controls.Add(this.labelSdiNeg);
            this.Controls.Add(this.parameterControl_15344_001);
            this.Controls.Add(this.labelSdiPos);
            this.Controls.Add(this.parameterControl_15382_000);
            this.Controls.Add(this.parameterControl_15381_000);
            this.Controls.Add(this.parameterControl_15388_000);
            this.Controls.Add(this.labelPdss);
            this.Controls.Add(this.parameterControl_15405_002);
            this.Controls.Add(this.parameterControl_15405_001);
            this.Controls.Add(this.parameterControl_15401_000);
            this.Controls.Add(this.parameterControl_15408_000);
            this.Controls.Add(this.parameterControl_15820_002);
            this.Controls.Add(this.parameterControl_15820_001);
            this.MinimumSize = new System.Drawing.Size(750, 325);
            this.Name = "ProcessDataControl";
            this.ResumeLayout(false);

        }

        #endregion

        private ParameterMonitorComponent parameterMonitorComponent;
        private ParameterControl parameterControl_15820_001;
        private ParameterControl parameterControl_15820_002;
        private ParameterControl parameterControl_15408_000;
        private ParameterControl parameterControl_15405_002;
        private ParameterControl parameterControl_15405_001;
        private ParameterControl parameterControl_15401_000;
        private Label labelPdss;
        private ParameterControl parameterControl_15382_000;
        private ParameterControl parameterControl_15381_000;
        private ParameterControl parameterControl_15388_000;
        private ParameterControl parameterControl_15344_001;
        private Label labelSdiPos;
        private ParameterControl parameterControl_15344_002;
        private Label labelSdiNeg;
        private ParameterControl parameterControl_15312_000;
        private Label labelSos;
        private ParameterControl parameterControl_15204_000;
        private Label labelSli;
        private ParameterControl parameterControl_15821_000;
        private ParameterControl parameterControl_15822_000;
        private Label labelSs1Ss2;
    }

}

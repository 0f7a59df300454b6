/*
 * Lays out a parameter dialog page with four parameter controls, each bound by parameter id to the
 * base class's shared parameterMonitorComponent. It also places three numbered reference markers,
 * all positioned from the form's resources. Its ToolStripItems getter adds a separator, a button
 * that shows a message box, and a right-aligned combo box with three fixed entries.
 */
namespace Lanrovel.AddIn.Devicei500.ParameterDialogs
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;

    public class TestDialog1 : ParameterDialogBase
    {
        System.ComponentModel.IContainer components;
        Gui.ParameterToolbox.ParameterControl parameterControl1;
        Gui.ParameterToolbox.ParameterControl parameterControl2;
        Gui.ParameterToolbox.ParameterControl parameterControl3;
        Gui.ParameterToolbox.ParameterControl parameterControl4;

        private ImageList imageListToolBar;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;

        public TestDialog1()
        {
            this.InitializeComponent();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Test");
        }

        /// <summary>
        /// New item instances are built on every read, so each caller gets its own button and combo
        /// box.
        /// </summary>
        public override IEnumerable<ToolStripItem> ToolStripItems
        {
            get
            {
                var toolStripComboBox = new ToolStripComboBox();
                toolStripComboBox.Items.Add("Toll");
                toolStripComboBox.Items.Add("Noch toller");
                toolStripComboBox.Items.Add("Ganz toll");
                toolStripComboBox.Alignment = ToolStripItemAlignment.Right;

                // The button takes the first image of imageListToolBar, so the image stream loaded
                // in InitializeComponent must contain at least one image.
                return new List<ToolStripItem>()
                    {
                        new ToolStripSeparator(),
                        CreateToolStripButton("Test", this.imageListToolBar.Images[0], new EventHandler(this.toolStripButton1_Click)),
                        toolStripComboBox
                    };
            }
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
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDialog1));
            this.parameterControl1 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControl2 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Gui.ParameterToolbox.ParameterControl();
            this.parameterControl4 = new Gui.ParameterToolbox.ParameterControl();
            this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
            this.referenceNumberControl1 = new Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl2 = new Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl3 = new Gui.GraphicsToolbox.ReferenceNumberControl();
            this.SuspendLayout();
            // 
            // parameterControl1
            // 
            this.parameterControl1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I1008";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl2
            // 
            this.parameterControl2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I2824";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl3
            // 
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2601:1";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl4
            // 
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2601:3";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolBar.Images.SetKeyName(0, "Edit 32x32.png");
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 5;
            // 
            // TestDialog1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode =  System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.referenceNumberControl3);
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.parameterControl2);
            this.Controls.Add(this.parameterControl1);
            this.Name = "TestDialog1";
            this.ResumeLayout(false);
        }
    }
}

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    partial class SequencerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (warningIndicator != null)
                {
                    warningIndicator.IndicateWarning -= WarningIndicator_OnIndicateWarning;
                    warningIndicator.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequencerControl));
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelSequencesSetup = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabelSegmentsSetup = new System.Windows.Forms.LinkLabel();
            this.linkLabelFunctionIO = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.linkLabelBasicSetup = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linkLabelSequencesSetup
            // 
            resources.ApplyResources(this.linkLabelSequencesSetup, "linkLabelSequencesSetup");
            this.linkLabelSequencesSetup.Name = "linkLabelSequencesSetup";
            this.linkLabelSequencesSetup.TabStop = true;
            this.linkLabelSequencesSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // linkLabelSegmentsSetup
            // 
            resources.ApplyResources(this.linkLabelSegmentsSetup, "linkLabelSegmentsSetup");
            this.linkLabelSegmentsSetup.Name = "linkLabelSegmentsSetup";
            this.linkLabelSegmentsSetup.TabStop = true;
            this.linkLabelSegmentsSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFunctionIO
            // 
            resources.ApplyResources(this.linkLabelFunctionIO, "linkLabelFunctionIO");
            this.linkLabelFunctionIO.Name = "linkLabelFunctionIO";
            this.linkLabelFunctionIO.TabStop = true;
            this.linkLabelFunctionIO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // linkLabelBasicSetup
            // 
            resources.ApplyResources(this.linkLabelBasicSetup, "linkLabelBasicSetup");
            this.linkLabelBasicSetup.Name = "linkLabelBasicSetup";
            this.linkLabelBasicSetup.TabStop = true;
            this.linkLabelBasicSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer.Resource.message_info_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer.Resource.message_warning_20x20;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxWarning, resources.GetString("pictureBoxWarning.ToolTip"));
            // 
            // SequencerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxWarning);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkLabelBasicSetup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabelFunctionIO);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.linkLabelSegmentsSetup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkLabelSequencesSetup);
            this.Controls.Add(this.label1);
            this.Name = "SequencerControl";
            this.Load += new System.EventHandler(this.SequencerControl_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.linkLabelSequencesSetup, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.linkLabelSegmentsSetup, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.linkLabelFunctionIO, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.linkLabelBasicSetup, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.pictureBoxWarning, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private MultipleDigitalInputWarningIndicator warningIndicator;
        private bool canIndicateWarning;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelSequencesSetup;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabelSegmentsSetup;
        private System.Windows.Forms.LinkLabel linkLabelFunctionIO;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabelBasicSetup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.ToolTip toolTip;
    }
}

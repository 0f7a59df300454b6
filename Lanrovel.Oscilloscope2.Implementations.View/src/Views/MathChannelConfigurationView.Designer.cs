namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    partial class MathChannelConfigurationView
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MathChannelConfigurationView));
            this.ChannelALabel = new System.Windows.Forms.Label();
            this.ChannelBLabel = new System.Windows.Forms.Label();
            this.ChannelAComboBox = new System.Windows.Forms.ComboBox();
            this.ChannelBComboBox = new System.Windows.Forms.ComboBox();
            this.OperatorComboBox = new System.Windows.Forms.ComboBox();
            this.OperatorLabel = new System.Windows.Forms.Label();
            this.SimpleOperatorPanel = new System.Windows.Forms.Panel();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.combinedChannelsTabPage = new System.Windows.Forms.TabPage();
            this.fftTabPage = new System.Windows.Forms.TabPage();
            this.FftPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.WindowFunctionComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SimpleOperatorPanel.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.combinedChannelsTabPage.SuspendLayout();
            this.fftTabPage.SuspendLayout();
            this.FftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelALabel
            // 
            resources.ApplyResources(this.ChannelALabel, "ChannelALabel");
            this.ChannelALabel.BackColor = System.Drawing.Color.Transparent;
            this.ChannelALabel.Name = "ChannelALabel";
            // 
            // ChannelBLabel
            // 
            resources.ApplyResources(this.ChannelBLabel, "ChannelBLabel");
            this.ChannelBLabel.Name = "ChannelBLabel";
            // 
            // ChannelAComboBox
            // 
            resources.ApplyResources(this.ChannelAComboBox, "ChannelAComboBox");
            this.ChannelAComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelAComboBox.FormattingEnabled = true;
            this.ChannelAComboBox.Name = "ChannelAComboBox";
            this.ChannelAComboBox.SelectedIndexChanged += new System.EventHandler(this.ChannelAComboBox_SelectedIndexChanged);
            // 
            // ChannelBComboBox
            // 
            resources.ApplyResources(this.ChannelBComboBox, "ChannelBComboBox");
            this.ChannelBComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChannelBComboBox.FormattingEnabled = true;
            this.ChannelBComboBox.Name = "ChannelBComboBox";
            this.ChannelBComboBox.SelectedIndexChanged += new System.EventHandler(this.ChannelBComboBox_SelectedIndexChanged);
            // 
            // OperatorComboBox
            // 
            resources.ApplyResources(this.OperatorComboBox, "OperatorComboBox");
            this.OperatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OperatorComboBox.FormattingEnabled = true;
            this.OperatorComboBox.Items.AddRange(new object[] {
            resources.GetString("OperatorComboBox.Items"),
            resources.GetString("OperatorComboBox.Items1"),
            resources.GetString("OperatorComboBox.Items2")});
            this.OperatorComboBox.Name = "OperatorComboBox";
            this.OperatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OperatorComboBox_SelectedIndexChanged);
            // 
            // OperatorLabel
            // 
            resources.ApplyResources(this.OperatorLabel, "OperatorLabel");
            this.OperatorLabel.Name = "OperatorLabel";
            // 
            // SimpleOperatorPanel
            // 
            this.SimpleOperatorPanel.Controls.Add(this.ChannelALabel);
            this.SimpleOperatorPanel.Controls.Add(this.OperatorLabel);
            this.SimpleOperatorPanel.Controls.Add(this.ChannelBLabel);
            this.SimpleOperatorPanel.Controls.Add(this.OperatorComboBox);
            this.SimpleOperatorPanel.Controls.Add(this.ChannelBComboBox);
            resources.ApplyResources(this.SimpleOperatorPanel, "SimpleOperatorPanel");
            this.SimpleOperatorPanel.Name = "SimpleOperatorPanel";
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.combinedChannelsTabPage);
            this.TabControl.Controls.Add(this.fftTabPage);
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControl_Selected);
            // 
            // combinedChannelsTabPage
            // 
            this.combinedChannelsTabPage.Controls.Add(this.SimpleOperatorPanel);
            resources.ApplyResources(this.combinedChannelsTabPage, "combinedChannelsTabPage");
            this.combinedChannelsTabPage.Name = "combinedChannelsTabPage";
            this.combinedChannelsTabPage.UseVisualStyleBackColor = true;
            // 
            // fftTabPage
            // 
            this.fftTabPage.Controls.Add(this.FftPanel);
            resources.ApplyResources(this.fftTabPage, "fftTabPage");
            this.fftTabPage.Name = "fftTabPage";
            this.fftTabPage.UseVisualStyleBackColor = true;
            // 
            // FftPanel
            // 
            this.FftPanel.Controls.Add(this.label2);
            this.FftPanel.Controls.Add(this.WindowFunctionComboBox);
            this.FftPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.FftPanel, "FftPanel");
            this.FftPanel.Name = "FftPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // WindowFunctionComboBox
            // 
            resources.ApplyResources(this.WindowFunctionComboBox, "WindowFunctionComboBox");
            this.WindowFunctionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WindowFunctionComboBox.FormattingEnabled = true;
            this.WindowFunctionComboBox.Name = "WindowFunctionComboBox";
            this.WindowFunctionComboBox.SelectedIndexChanged += new System.EventHandler(this.WindowFunctionComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // MathChannelConfigurationView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ChannelAComboBox);
            this.Controls.Add(this.TabControl);
            this.Name = "MathChannelConfigurationView";
            this.SimpleOperatorPanel.ResumeLayout(false);
            this.SimpleOperatorPanel.PerformLayout();
            this.TabControl.ResumeLayout(false);
            this.combinedChannelsTabPage.ResumeLayout(false);
            this.fftTabPage.ResumeLayout(false);
            this.FftPanel.ResumeLayout(false);
            this.FftPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label ChannelALabel;
        private System.Windows.Forms.Label ChannelBLabel;
        private System.Windows.Forms.ComboBox ChannelAComboBox;
        private System.Windows.Forms.ComboBox ChannelBComboBox;
        private System.Windows.Forms.ComboBox OperatorComboBox;
        private System.Windows.Forms.Label OperatorLabel;
        private System.Windows.Forms.Panel SimpleOperatorPanel;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage combinedChannelsTabPage;
        private System.Windows.Forms.TabPage fftTabPage;
        private System.Windows.Forms.Panel FftPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox WindowFunctionComboBox;
    }
}

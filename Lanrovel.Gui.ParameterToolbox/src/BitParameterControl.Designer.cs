namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// Control to be used on a parameter toolbox form which represents a single parameter of the bit parameter type.
    /// </summary>
    public partial class BitParameterControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.ToolTip toolTip;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BitParameterControl));
            this.label = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            this.label.UseMnemonic = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Image = global::Lanrovel.Gui.ParameterToolbox.Properties.Resources.code_control;
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            this.pbIcon.MouseEnter += new System.EventHandler(this.pbIcon_MouseEnter);
            // 
            // BitParameterControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.label);
            this.Name = "BitParameterControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

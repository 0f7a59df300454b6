namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    public partial class SlotOutofRangeControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labelType;

        private System.Windows.Forms.TextBox textBoxSlotNo;

        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SlotOutofRangeControl));
            this.labelType = new System.Windows.Forms.Label();
            this.textBoxSlotNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // textBoxSlotNo
            // 
            resources.ApplyResources(this.textBoxSlotNo, "textBoxSlotNo");
            this.textBoxSlotNo.Name = "textBoxSlotNo";
            this.textBoxSlotNo.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SlotOutofRangeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.textBoxSlotNo);
            this.Controls.Add(this.label1);
            this.Name = "SlotOutofRangeControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

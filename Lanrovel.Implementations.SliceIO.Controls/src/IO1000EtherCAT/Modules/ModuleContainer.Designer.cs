namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    public partial class ModuleContainer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The panel hosting the module specific control.
        /// </summary>
        private System.Windows.Forms.Panel moduleContainerPanel;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.moduleContainerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // moduleContainerPanel
            // 
            this.moduleContainerPanel.AutoScroll = true;
            this.moduleContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.moduleContainerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.moduleContainerPanel.Name = "moduleContainerPanel";
            this.moduleContainerPanel.Size = new System.Drawing.Size(519, 545);
            this.moduleContainerPanel.TabIndex = 0;
            // 
            // ModuleContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.moduleContainerPanel);
            this.Name = "ModuleContainer";
            this.Size = new System.Drawing.Size(519, 545);
            this.ResumeLayout(false);
        }
    }
}

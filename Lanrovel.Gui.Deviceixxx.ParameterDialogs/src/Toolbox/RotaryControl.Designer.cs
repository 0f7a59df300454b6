using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox
{
    partial class RotaryControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotaryControl));
            this.pictureBoxSwitch = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxSwitch
            // 
            this.pictureBoxSwitch.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSwitch.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Rotary_switch_0_100x100;
            resources.ApplyResources(this.pictureBoxSwitch, "pictureBoxSwitch");
            this.pictureBoxSwitch.Name = "pictureBoxSwitch";
            this.pictureBoxSwitch.TabStop = false;
            // 
            // RotaryControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Ethernet_switch_Background_100x100;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pictureBoxSwitch);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(100, 100);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "RotaryControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitch)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox pictureBoxSwitch;
    }
}

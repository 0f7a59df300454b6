namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox
{
    partial class RotarySwitchControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RotarySwitchControl));
            this.rotaryControlHighByte = new RotaryControl();
            this.rotaryControlLowByte = new RotaryControl();
            this.SuspendLayout();
            // 
            // rotaryControlHighByte
            // 
            resources.ApplyResources(this.rotaryControlHighByte, "rotaryControlHighByte");
            this.rotaryControlHighByte.Name = "rotaryControlHighByte";
            this.rotaryControlHighByte.SwitchValue = 0;
            // 
            // rotaryControlLowByte
            // 
            resources.ApplyResources(this.rotaryControlLowByte, "rotaryControlLowByte");
            this.rotaryControlLowByte.Name = "rotaryControlLowByte";
            this.rotaryControlLowByte.SwitchValue = 0;
            // 
            // RotarySwitchControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.rotaryControlLowByte);
            this.Controls.Add(this.rotaryControlHighByte);
            this.MaximumSize = new System.Drawing.Size(225, 100);
            this.MinimumSize = new System.Drawing.Size(225, 100);
            this.Name = "RotarySwitchControl";
            this.ResumeLayout(false);

        }

        #endregion

        private RotaryControl rotaryControlHighByte;
        private RotaryControl rotaryControlLowByte;
    }
}

namespace Lanrovel.Gui.DataTransfer
{
    partial class DownloadParameterSetOptionsForm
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadParameterSetOptionsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.radioButtonAxis1 = new System.Windows.Forms.RadioButton();
            this.radioButtonAxis2 = new System.Windows.Forms.RadioButton();
            this.radioButtonBoth = new System.Windows.Forms.RadioButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonAbort
            // 
            resources.ApplyResources(this.buttonAbort, "buttonAbort");
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // radioButtonAxis1
            // 
            resources.ApplyResources(this.radioButtonAxis1, "radioButtonAxis1");
            this.radioButtonAxis1.Name = "radioButtonAxis1";
            this.radioButtonAxis1.TabStop = true;
            this.radioButtonAxis1.UseVisualStyleBackColor = true;
            // 
            // radioButtonAxis2
            // 
            resources.ApplyResources(this.radioButtonAxis2, "radioButtonAxis2");
            this.radioButtonAxis2.Name = "radioButtonAxis2";
            this.radioButtonAxis2.TabStop = true;
            this.radioButtonAxis2.UseVisualStyleBackColor = true;
            // 
            // radioButtonBoth
            // 
            resources.ApplyResources(this.radioButtonBoth, "radioButtonBoth");
            this.radioButtonBoth.Name = "radioButtonBoth";
            this.radioButtonBoth.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // DownloadParameterSetOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonAbort;
            this.Controls.Add(this.radioButtonBoth);
            this.Controls.Add(this.radioButtonAxis2);
            this.Controls.Add(this.radioButtonAxis1);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DownloadParameterSetOptionsForm";
            this.Load += new System.EventHandler(this.DownloadParameterSetOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.RadioButton radioButtonAxis1;
        private System.Windows.Forms.RadioButton radioButtonAxis2;
        private System.Windows.Forms.RadioButton radioButtonBoth;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}

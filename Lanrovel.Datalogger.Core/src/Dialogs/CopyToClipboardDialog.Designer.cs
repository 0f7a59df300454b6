#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class CopyToClipboardDialog
    {
        private IContainer components;
        private Button cmdHelp;
        private Button cmdCancel;
        private Label lblBottom;
        private GroupBox Frame1;
        private Button cmdOK;
        private Panel fraButtons;
        private RadioButton screenshot;
        private RadioButton curvePoints;

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyToClipboardDialog));
            this.cmdHelp = new Button();
            this.cmdCancel = new Button();
            this.lblBottom = new Label();
            this.Frame1 = new GroupBox();
            this.screenshot = new RadioButton();
            this.curvePoints = new RadioButton();
            this.cmdOK = new Button();
            this.fraButtons = new Panel();
            this.Frame1.SuspendLayout();
            this.fraButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            this.cmdHelp.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            // 
            // lblBottom
            // 
            resources.ApplyResources(this.lblBottom, "lblBottom");
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Text = Strings.ClipboardCopy;
            // 
            // Frame1
            // 
            this.Frame1.BackColor = SystemColors.Control;
            this.Frame1.Controls.Add(this.screenshot);
            this.Frame1.Controls.Add(this.curvePoints);
            this.Frame1.Controls.Add(this.lblBottom);
            this.Frame1.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.Frame1, "Frame1");
            this.Frame1.Name = "Frame1";
            this.Frame1.TabStop = false;
            // 
            // screenshot
            // 
            resources.ApplyResources(this.screenshot, "screenshot");
            this.screenshot.Name = "screenshot";
            this.screenshot.TabStop = true;
            this.screenshot.UseVisualStyleBackColor = true;
            this.screenshot.CheckedChanged += new System.EventHandler(this.screenshot_CheckedChanged);
            // 
            // curvePoints
            // 
            resources.ApplyResources(this.curvePoints, "curvePoints");
            this.curvePoints.Name = "curvePoints";
            this.curvePoints.TabStop = true;
            this.curvePoints.UseVisualStyleBackColor = true;
            this.curvePoints.CheckedChanged += new System.EventHandler(this.curvePoints_CheckedChanged);
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            // 
            // fraButtons
            // 
            this.fraButtons.BackColor = SystemColors.Control;
            this.fraButtons.Controls.Add(this.cmdHelp);
            this.fraButtons.Controls.Add(this.cmdCancel);
            this.fraButtons.Controls.Add(this.cmdOK);
            this.fraButtons.Cursor = Cursors.Default;
            this.fraButtons.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.fraButtons, "fraButtons");
            this.fraButtons.Name = "fraButtons";
            // 
            // CopyToClipboardDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.Frame1);
            this.Controls.Add(this.fraButtons);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CopyToClipboardDialog";
            this.ShowInTaskbar = false;
            this.Frame1.ResumeLayout(false);
            this.Frame1.PerformLayout();
            this.fraButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

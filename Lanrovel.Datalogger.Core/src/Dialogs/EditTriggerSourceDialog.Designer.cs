#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Datalogger.Core.Properties;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class EditTriggerSourceDialog
    {
        private IContainer components;
        internal Button btnChangeVar;
        internal RadioButton optForceTrigger;
        internal ComboBox cboChannel;
        internal RadioButton optChannel;
        internal Button btnCancel;
        internal Button btnOK;
        internal GroupBox frameTriggerSource;
        internal Label lblVariable;
        internal RadioButton optVariable;
        internal Panel fraButtons;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTriggerSourceDialog));
            this.btnChangeVar = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.optForceTrigger = new System.Windows.Forms.RadioButton();
            this.cboChannel = new System.Windows.Forms.ComboBox();
            this.optChannel = new System.Windows.Forms.RadioButton();
            this.frameTriggerSource = new System.Windows.Forms.GroupBox();
            this.lblVariable = new System.Windows.Forms.Label();
            this.optVariable = new System.Windows.Forms.RadioButton();
            this.fraButtons = new System.Windows.Forms.Panel();
            this.frameTriggerSource.SuspendLayout();
            this.fraButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChangeVar
            // 
            resources.ApplyResources(this.btnChangeVar, "btnChangeVar");
            this.btnChangeVar.Name = "btnChangeVar";
            this.btnChangeVar.Click += new System.EventHandler(this.btnChangeVar_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // optForceTrigger
            // 
            resources.ApplyResources(this.optForceTrigger, "optForceTrigger");
            this.optForceTrigger.Name = "optForceTrigger";
            this.optForceTrigger.CheckedChanged += new System.EventHandler(this.optForceTrigger_CheckedChanged);
            // 
            // cboChannel
            // 
            resources.ApplyResources(this.cboChannel, "cboChannel");
            this.cboChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChannel.Name = "cboChannel";
            this.cboChannel.SelectedIndexChanged += new System.EventHandler(this.cboChannel_SelectedIndexChanged);
            // 
            // optChannel
            // 
            resources.ApplyResources(this.optChannel, "optChannel");
            this.optChannel.Name = "optChannel";
            this.optChannel.CheckedChanged += new System.EventHandler(this.optChannel_CheckedChanged);
            // 
            // frameTriggerSource
            // 
            this.frameTriggerSource.BackColor = System.Drawing.SystemColors.Control;
            this.frameTriggerSource.Controls.Add(this.btnChangeVar);
            this.frameTriggerSource.Controls.Add(this.optChannel);
            this.frameTriggerSource.Controls.Add(this.cboChannel);
            this.frameTriggerSource.Controls.Add(this.optForceTrigger);
            this.frameTriggerSource.Controls.Add(this.lblVariable);
            this.frameTriggerSource.Controls.Add(this.optVariable);
            resources.ApplyResources(this.frameTriggerSource, "frameTriggerSource");
            this.frameTriggerSource.ForeColor = System.Drawing.SystemColors.ControlText;
            this.frameTriggerSource.Name = "frameTriggerSource";
            this.frameTriggerSource.TabStop = false;
            // 
            // lblVariable
            // 
            resources.ApplyResources(this.lblVariable, "lblVariable");
            this.lblVariable.BackColor = System.Drawing.SystemColors.Control;
            this.lblVariable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVariable.Name = "lblVariable";
            // 
            // optVariable
            // 
            resources.ApplyResources(this.optVariable, "optVariable");
            this.optVariable.Checked = true;
            this.optVariable.Name = "optVariable";
            this.optVariable.TabStop = true;
            this.optVariable.Click += new System.EventHandler(this.optVariable_CheckedChanged);
            // 
            // fraButtons
            // 
            this.fraButtons.BackColor = System.Drawing.SystemColors.Control;
            this.fraButtons.Controls.Add(this.btnCancel);
            this.fraButtons.Controls.Add(this.btnOK);
            this.fraButtons.Cursor = System.Windows.Forms.Cursors.Default;
            this.fraButtons.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.fraButtons, "fraButtons");
            this.fraButtons.Name = "fraButtons";
            // 
            // EditTriggerSourceDialog
            // 
            this.Icon = Resources.Icon;
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.frameTriggerSource);
            this.Controls.Add(this.fraButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditTriggerSourceDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.frameTriggerSource.ResumeLayout(false);
            this.fraButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

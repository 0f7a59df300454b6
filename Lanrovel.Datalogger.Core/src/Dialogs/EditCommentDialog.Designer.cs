#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class EditCommentDialog : Form
    {
        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private SplitContainer splitContainerBack;
        private TextBox txtComment;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCommentDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.splitContainerBack = new System.Windows.Forms.SplitContainer();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.splitContainerBack.Panel1.SuspendLayout();
            this.splitContainerBack.Panel2.SuspendLayout();
            this.splitContainerBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // splitContainerBack
            // 
            resources.ApplyResources(this.splitContainerBack, "splitContainerBack");
            this.splitContainerBack.Name = "splitContainerBack";
            // 
            // splitContainerBack.Panel1
            // 
            this.splitContainerBack.Panel1.Controls.Add(this.txtComment);
            resources.ApplyResources(this.splitContainerBack.Panel1, "splitContainerBack.Panel1");
            // 
            // splitContainerBack.Panel2
            // 
            this.splitContainerBack.Panel2.Controls.Add(this.btnOK);
            this.splitContainerBack.Panel2.Controls.Add(this.btnCancel);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.AcceptsTab = true;
            this.txtComment.AllowDrop = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // EditCommentDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainerBack);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCommentDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.splitContainerBack.Panel1.ResumeLayout(false);
            this.splitContainerBack.Panel1.PerformLayout();
            this.splitContainerBack.Panel2.ResumeLayout(false);
            this.splitContainerBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

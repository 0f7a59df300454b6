#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class EditMergeChannelsDialog
    {
        private IContainer components;
        internal Button btnOK;
        internal Button btnCancel;
        internal Label lblMerge;
        private Panel panel1;
        internal ListView lvChannels;
        internal ColumnHeader colSet;
        internal ColumnHeader colChannel;
        internal ColumnHeader colVarName;

        #region Dispose
        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMergeChannelsDialog));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lblMerge = new Label();
            this.panel1 = new Panel();
            this.lvChannels = new ListView();
            this.colSet = new ColumnHeader();
            this.colChannel = new ColumnHeader();
            this.colVarName = new ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.OnBtnOKClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // lblMerge
            // 
            resources.ApplyResources(this.lblMerge, "lblMerge");
            this.lblMerge.Name = "lblMerge";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lvChannels
            // 
            this.lvChannels.Columns.AddRange(new ColumnHeader[] {
            this.colSet,
            this.colChannel,
            this.colVarName});
            resources.ApplyResources(this.lvChannels, "lvChannels");
            this.lvChannels.FullRowSelect = true;
            this.lvChannels.GridLines = true;
            this.lvChannels.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvChannels.HideSelection = false;
            this.lvChannels.MultiSelect = false;
            this.lvChannels.Name = "lvChannels";
            this.lvChannels.UseCompatibleStateImageBehavior = false;
            this.lvChannels.View = View.Details;
            this.lvChannels.SelectedIndexChanged += new EventHandler(this.OnListViewSelectedIndexChanged);
            this.lvChannels.DoubleClick += new EventHandler(this.OnListViewDoubleClick);
            // 
            // colSet
            // 
            resources.ApplyResources(this.colSet, "colSet");
            // 
            // colChannel
            // 
            resources.ApplyResources(this.colChannel, "colChannel");
            // 
            // colVarName
            // 
            resources.ApplyResources(this.colVarName, "colVarName");
            // 
            // EditMergeChannelsDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lvChannels);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblMerge);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMergeChannelsDialog";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

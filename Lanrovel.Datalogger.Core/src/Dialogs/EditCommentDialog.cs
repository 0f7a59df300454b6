/*
 * Edits the Comment of one data set through a multi-line text box. The comment is copied into the
 * box when the dialog is built and written back to the data set only on OK. Cancel leaves the data
 * set unchanged.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class EditCommentDialog : Form
    {
        private IDataSet activeDataSet;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EditCommentDialog(IDataSet dataSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();


            // With a null data set the box stays empty and activeDataSet stays null. OK then
            // writes nothing.
            if (dataSet == null)
            {
                return;
            }

            this.activeDataSet = dataSet;
            this.txtComment.Text = this.activeDataSet.Comment;
        }
        #endregion


        #region Private Method

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so Close is not needed here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
                if (this.activeDataSet != null)
                {
                    this.activeDataSet.Comment = this.txtComment.Text;
                }
                this.DialogResult = DialogResult.OK;
           }
        #endregion
    }
}

/*
 * Shows a small fixed-size dialog whose text box is prefilled with a variable's user unit.
 * Clicking OK writes the edited text back through the variable's min/max setter. Cancel closes the
 * dialog through its DialogResult and leaves the variable untouched.
 */
namespace Lanrovel.Datalogger.Core.Dialogs
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Edits the user unit of a channel's variable.
    /// </summary>
    public class EditUnitDialog : Form
    {
        private readonly IVariable variable;
        private readonly TextBox txtUnit = new TextBox { Left = 12, Top = 12, Width = 200 };

        public EditUnitDialog(IVariable variable)
        {
            this.variable = variable;
            this.Text = Strings.Variable + " " + variable.DisplayName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ClientSize = new System.Drawing.Size(224, 76);
            this.txtUnit.Text = variable.UserUnit;
            var btnOk = new Button { Text = "OK", Left = 56, Top = 44, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Left = 137, Top = 44, DialogResult = DialogResult.Cancel };
            btnOk.Click += this.OnOkClick;
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { this.txtUnit, btnOk, btnCancel });
        }

        /// <summary>
        /// Runs on OK before the dialog closes. The limit arguments are read from the variable
        /// itself, so only the unit text comes from the dialog. That text is passed exactly as
        /// typed, with no trimming or check.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            this.variable.SetUserMinMaxValues(this.variable.UserMaxValue, this.variable.UserMinValue, this.txtUnit.Text);
        }
    }
}

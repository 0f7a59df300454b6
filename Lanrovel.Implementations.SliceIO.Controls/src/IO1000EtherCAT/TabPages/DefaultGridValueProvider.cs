using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.EditControls;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// Default grid value provider implementation.
    /// </summary>
    internal class DefaultGridValueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        #region Members

        /// <summary>
        /// Member variable for the control currently used as edit control for parameter value.
        /// </summary>
        private ValueEditControl control;

        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="cell">The view parameter cell.</param>
        /// <param name="parameter">Current parameter value to display/edit.</param>
        public DefaultGridValueProvider(DataGridViewCell cell, IParameterValue parameter)
            : base(cell, parameter)
        {
        }

        #endregion

        #region IGridValueProvider members

        /// <summary>
        /// Called when a cell in parameter grid requests to go into edit mode.
        /// </summary>
        public override void BeginEdit()
        {
            // Check if the value edit is allowed for this value.
            if (Cell == null)
                return;
            // A read-only cell never gets an edit control, so nothing here can start a write for
            // it.
            if (Cell.ReadOnly)
                return;

            // Initialize needs both the value and its parameter definition; without either the
            // editor cannot be built.
            if (ParameterValue == null)
                return;
            if (ParameterValue.Parameter == null)
                return;

            control = new ValueEditControl { Dock = DockStyle.Fill, Tag = Cell };
            if (HasError)
                control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            else if (IsOnline)
                control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            else
                control.BackColor = ModuleGridControl.OfflineWriteableBackColor;

            // Prepare edit control.
            control.EditCanceled += control_EditCanceled;
            // Any editor left from a previous cell is removed first, so Controls[0] below is
            // always the control just added.
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);
            // Initialize runs after the control is on the panel and before the handlers are
            // attached, so events raised while it fills in the value do not trigger a write.
            control.Initialize(ParameterValue.Parameter, ParameterValue);
            control.ValueConfirmed += ValueConfirmed;
            control.Validating += control_Validating;

            // The check looks at the first child of the edit control; when it is a combo box, only
            // focus is given and the text is not selected.
            if (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
                return;
            }

            if (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is TextBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
                ((TextBox)Cell.DataGridView.EditorPanel().Controls[0].Controls[0]).SelectAll();
            }
        }

        /// <summary>
        /// Called when a cell in parameter grid requests to leave edit mode.
        /// </summary>
        public override void EndEdit()
        {
            // EndEdit can come before any BeginEdit that reached the point of creating a control.
            if (control is null)
                return;

            // The handlers are detached so a later Validating on the old control cannot write to
            // the device again after the edit is over.
            control.ValueConfirmed -= ValueConfirmed;
            control.EditCanceled -= control_EditCanceled;
            control.Validating -= control_Validating;
        }

        /// <summary>
        /// Sets focus to control inside the cell for this provider.
        /// </summary>
        public override void SetFocus()
        {
            if (Cell.ReadOnly) return;
            if (Cell.DataGridView.EditorPanel().Controls.Count > 0 &&
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
                return;
            }

            if (Cell.DataGridView.EditorPanel().Controls.Count > 0 &&
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is TextBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
                ((TextBox)Cell.DataGridView.EditorPanel().Controls[0].Controls[0]).SelectAll();
            }
        }

        #endregion

        /// <summary>
        /// Value is confirmed by the value edit control. Write the value to device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_Validating(object sender, CancelEventArgs e)
        {
            // Leaving the editor counts as confirming it, but only a valid and changed value is
            // written; an unchanged value does not start a write.
            if (control.IsValueValid && control.IsValueChanged)
                ValueConfirmed(sender, new EventArgs());
        }

        /// <summary>
        /// Escape pressed in an editor control, indicating an edit cancell request.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_EditCanceled(object sender, EventArgs e)
        {
            if (Cell != null)
            {
                // CancelEdit drops the pending value before EndEdit leaves edit mode, so the old
                // cell value stays.
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
            }
        }

        #region Implementation of IParameterResultNotification

        /// <summary>
        /// Notification from parameter responder is finished.
        /// </summary>
        /// <param name="result">Structure with parameter write result</param>
        public void NotifyFinished(IParameterResult result)
        {
            // A failed write is only traced; the cell is not reset or marked here.
            if (result.HasError)
                Tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
        }

        #endregion

        /// <summary>
        /// Value is confirmed by the value edit control. Write the value to device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValueConfirmed(object sender, EventArgs e)
        {
            ValueEditControl control = sender as ValueEditControl;

            if (control is null)
                return;

            // The cell shows the new text at once, before the write finishes, and keeps it even if
            // the write later fails.
            Cell.Value = control.ParameterValue.ValueText;
            ParameterManager.StartWrite(this, control.ParameterValue);
            // Ending the edit runs EndEdit, which detaches the handlers so the same confirmation
            // cannot write twice.
            Cell.DataGridView.EndEdit();
        }
    }
}

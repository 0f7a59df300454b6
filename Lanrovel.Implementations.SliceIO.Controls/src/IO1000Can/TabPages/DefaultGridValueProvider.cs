/*
 * Lets a grid cell be edited through a ValueEditControl placed in the grid's editor panel, and
 * writes the confirmed value to the device parameter. BeginEdit builds the control, colours it,
 * wires its events and focuses its first inner control; EndEdit unhooks the same three handlers. A
 * value is confirmed in one of two ways: by the control's ValueConfirmed event, or by losing focus
 * while holding a valid, changed value. Both paths update the cell text, start the parameter write
 * with this object as the result target, and close the grid edit. NotifyFinished receives the
 * write result and only traces failures.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.EditControls;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    internal class DefaultGridValueProvider : BaseGridValueProvider, IParameterResultNotification
    {
        #region Private Attributes

        /// <summary>
        /// Edit control created by the latest BeginEdit that got past its guards; it stays null if
        /// no such call has happened, which EndEdit checks before unhooking.
        /// </summary>
        private ValueEditControl control;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Allocates an instance of DefaultGridValueProvider class.
        /// </summary>
        public DefaultGridValueProvider(DataGridViewCell cell, IParameterValue parameter)
            : base(cell, parameter)
        {
        }

        #endregion

        #region IGridValueProvider Members

        /// <summary>
        /// Initializes a new edit.
        /// </summary>
        public override void BeginEdit()
        {
            // Returning here leaves the editor panel and the control field untouched; an edit
            // needs a cell, a writable cell, a value and its parameter.
            if (Cell == null)
            {
                return;
            }

            if (Cell.ReadOnly)
            {
                return;
            }

            if (ParameterValue == null)
            {
                return;
            }

            if (ParameterValue.Parameter == null)
            {
                return;
            }

            // create the control
            control = new ValueEditControl()
            {
                Dock = DockStyle.Fill,
                Tag = Cell
            };

            // Background priority: an error colour wins over online, and online wins over offline.
            if (HasError)
            {
                control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (IsOnline)
            {
                control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                control.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            // register to the events
            control.EditCanceled += control_EditCanceled;

            // add the control onto the datagridview
            Cell.DataGridView.EditorPanel().Controls.Clear();
            // The panel is cleared first, so the edit control becomes its only child, which the
            // focus code below reads as Controls[0].
            Cell.DataGridView.EditorPanel().Controls.Add(control);

            // move the focus to the control
            control.Initialize(ParameterValue.Parameter, ParameterValue);
            // ValueConfirmed is hooked only after Initialize, so anything raised during
            // initialisation does not reach it.
            control.ValueConfirmed += ValueConfirmed;
            control.Validating += new CancelEventHandler(control_Validating);

            // Focus goes to the edit control's first inner control, read after Initialize has run;
            // a text box also gets its text selected so typing replaces it, and other control
            // types get no focus here.
            if (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is ComboBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
            }
            else if (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is TextBox)
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();        
                ((TextBox)(Cell.DataGridView.EditorPanel().Controls[0].Controls[0])).SelectAll();
            }
        }

        /// <summary>
        /// Ends current edit.
        /// </summary>
        public override void EndEdit()
        {
            // Covers the case where BeginEdit returned before creating a control.
            if (control == null)
            {
                return;
            }

            // Only the event links are removed; this method does not take the control out of the
            // editor panel.
            control.ValueConfirmed -= ValueConfirmed;
            control.EditCanceled -= control_EditCanceled;
            control.Validating -= control_Validating;
        }

        /// <summary>
        /// Sets the focus to the control.
        /// </summary>
        public override void SetFocus()
        {
            // The Count test keeps the index lookup from running on an empty panel, for example
            // when BeginEdit returned before adding a control.
            if (Cell.ReadOnly)
            {
                return;
            }

            if (Cell.DataGridView.EditorPanel().Controls.Count > 0 && (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is ComboBox))
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
            }
            else if (Cell.DataGridView.EditorPanel().Controls.Count > 0 && (Cell.DataGridView.EditorPanel().Controls[0].Controls[0] is TextBox))
            {
                Cell.DataGridView.EditorPanel().Controls[0].Controls[0].Focus();
                ((TextBox)(Cell.DataGridView.EditorPanel().Controls[0].Controls[0])).SelectAll();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Losing focus with a valid, changed value confirms it just as the control's own
        /// ValueConfirmed event would; the sender is the edit control, which ValueConfirmed needs
        /// for its cast.
        /// </summary>
        private void control_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (control.IsValueValid && control.IsValueChanged)
                ValueConfirmed(sender, new EventArgs());
        }

        /// <summary>
        /// CancelEdit discards the grid's pending edit before EndEdit closes it.
        /// </summary>
        private void control_EditCanceled(object sender, EventArgs e)
        {
            if (this.Cell != null)
            {
                Cell.DataGridView.CancelEdit();
                Cell.DataGridView.EndEdit();
            }
        }

        /// <summary>
        /// Shared handler for both confirmation paths; the local control shadows the field and
        /// comes from the sender, so a sender of any other type does nothing.
        /// </summary>
        private void ValueConfirmed(object sender, EventArgs e)
        {
            ValueEditControl control = sender as ValueEditControl;
            if (control == null)
            {
                return;
            }
            Cell.Value = control.ParameterValue.ValueText;
            // This object is passed as the notification target, so the write result comes back
            // through NotifyFinished.
            ParameterManager.StartWrite(this, control.ParameterValue);

            Cell.DataGridView.EndEdit();
        }

        #endregion

        #region Implementation of IParameterResultNotification

        /// <summary>
        /// Only failed writes are acted on, by tracing the parameter name and the error; a
        /// successful result changes nothing here.
        /// </summary>
        public void NotifyFinished(IParameterResult result)
        {
            if (result.HasError)
            {
                Tracing.Error("Error writing parameter's: {0} value. Error: {1}", result.Parameter.DisplayName, result.Error.ToString());
            }
        }

        #endregion
    }
}

/*
 * Binds one data-grid cell to a pair of byte parameters, high and low, and shows their combined
 * value as the display text of a matching item. BeginEdit replaces the cell's editor with a
 * drop-down list of those items. Choosing an entry there starts two writes through the parameter
 * manager, high byte first. UpdateCell draws either the last error text or the matched text, and
 * colors the cell from the error flag, the action manager's execution level and the online flag.
 * SetParameterValue swaps in fresh values by matching parameter, and EndEdit detaches the
 * selection handler that BeginEdit attached.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Services.Action;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Model.Parameter;

    using Unity;

    internal class HighLowByteGridValueProvider : IGridValueProvider, IParameterResultNotification
    {
        private readonly ITracing tracing;
        private readonly IActionManager actionManager;

        /// <summary>
        /// Wraps the list built in the constructor rather than parameterBytes, so values later
        /// swapped in by SetParameterValue do not show up here; it keeps the two values first
        /// passed in.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> parameters;
        private readonly IParameterValue[] parameterBytes;
        private readonly HighLowByteComboBoxItem[] valueText;

        private ComboBox control;
        private string lastErrorText = "";

        public HighLowByteGridValueProvider(DataGridViewCell cell, IParameterValue parHighByte, IParameterValue parLowByte, HighLowByteComboBoxItem[] valueText)
        {
            this.tracing = SystemManager.GetTracing(this);
            // ParameterManager is injected only when the system is initialized; otherwise it stays
            // unset, and a selection change then fails inside the try block and is only traced.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            // May be null; UpdateCell then treats the execution level as Idle.
            this.actionManager = SystemManager.GetService<IActionManager>();

            this.Cell = cell;
            this.parameterBytes = new IParameterValue[2];
            List<IParameterValue> parameters = new List<IParameterValue>(2);
            this.parameterBytes[0] = parHighByte;
            parameters.Add(this.parameterBytes[0]);
            this.parameterBytes[1] = parLowByte;
            parameters.Add(this.parameterBytes[1]);
            this.parameters = parameters.AsReadOnly();

            this.valueText = valueText;
        }

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        private void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores any sender that is not a visible combo box tagged with a cell, so only the
            // editor built by BeginEdit triggers writes.
            this.control = sender as ComboBox;
            if (this.control == null)
            {
                return;
            }

            if (!this.control.Visible)
            {
                return;
            }

            if (!(this.control.Tag is DataGridViewCell))
            {
                return;
            }

            try
            {
                // An index outside valueText, such as -1 when nothing is selected, throws here and
                // is traced by the catch, so nothing is written.
                byte hiByteVal = this.valueText[this.control.SelectedIndex].HighByteValue;
                byte loByteVal = this.valueText[this.control.SelectedIndex].LowByteValue;

                IParameterValue pvalue = this.ParameterManager.CreateParameterValue(
                    this.parameterBytes[0].Parameter, hiByteVal, null);
                // The high and low bytes are written as two separate writes; if the second fails,
                // the high byte may already be written on its own.
                this.ParameterManager.StartWrite(this, pvalue);

                pvalue = this.ParameterManager.CreateParameterValue(
                    this.parameterBytes[1].Parameter, loByteVal, null);
                this.ParameterManager.StartWrite(this, pvalue);
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
            }
        }

        private String GetValueString()
        {
            try
            {
                int[] inputByteValue = new int[2];
                // A null slot leaves its byte at 0; a value that cannot convert to int throws and
                // yields NotDefined.
                for (int i = 0; i < 2; i++)
                {
                    if (parameterBytes[i] != null)
                        inputByteValue[i] = Convert.ToInt32(parameterBytes[i].Value);
                }

                // The first item with both bytes equal wins, e.g. high 1 and low 2 match an item
                // with HighByteValue 1 and LowByteValue 2; with no match, NotDefined is shown.
                foreach (HighLowByteComboBoxItem b in valueText)
                {
                    if (b.HighByteValue == inputByteValue[0] && b.LowByteValue == inputByteValue[1])
                        return (b.Display);
                }
                return Resources.NotDefined;
            }
            catch (Exception ex)
            {
                this.tracing.Exception(ex);
                return Resources.NotDefined;
            }
        }

        #region IGridValueProvider Members

        public bool IsOnline { get; set; }

        public DataGridViewCell Cell { get; private set; }

        public void UpdateCell()
        {
            // While the error flag is set, the error text replaces the value text.
            Cell.Value = HasError ? lastErrorText : GetValueString();
            ActionManagerExecutionLevel lvl = ActionManagerExecutionLevel.Idle;
            if (this.actionManager != null)
            {
                lvl = this.actionManager.ExecutionLevel;
            }

            // Order of checks is the priority: error color first, then read-only colors while the
            // action manager is busy, then the writeable color for the online or offline state.
            if (HasError)
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (lvl != ActionManagerExecutionLevel.Idle)
            {
                Cell.Style.BackColor = this.IsOnline
                    ? ModuleGridControl.OnlineReadonlyBackColor
                    : ModuleGridControl.OfflineReadonlyBackColor;
            }
            else if (this.IsOnline)
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                Cell.Style.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }
        }

        public bool HasError { get; protected set; }

        public virtual void SetError(string errorText)
        {
            // SetParameterValue(null) only clears the flag and returns, so the flag must be set
            // after it; reversing these lines would leave no error.
            this.SetParameterValue(null);
            this.HasError = true;
            this.lastErrorText = errorText;
        }

        public void BeginEdit()
        {
            if (Cell.ReadOnly)
            {
                return;
            }

            this.control = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Dock = DockStyle.Fill,
                Tag = Cell
            };

            if (this.HasError)
            {
                this.control.BackColor = ModuleGridControl.OnlineErrorWriteableBackColor;
            }
            else if (this.IsOnline)
            {
                control.BackColor = ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                control.BackColor = ModuleGridControl.OfflineWriteableBackColor;
            }

            foreach (HighLowByteComboBoxItem item in this.valueText)
            {
                control.Items.Add(item.Display);
            }

            // FindString matches an item beginning with the cell's text and gives -1 when none
            // does. The handler is attached afterwards, so this initial selection starts no write.
            control.SelectedIndex = control.FindString(Cell.Value.ToString());
            control.SelectedIndexChanged += new EventHandler(control_SelectedIndexChanged);

            // Clearing first ensures this list is the panel's only control.
            Cell.DataGridView.EditorPanel().Controls.Clear();
            Cell.DataGridView.EditorPanel().Controls.Add(control);
        }

        public void EndEdit()
        {
            if (this.control != null)
            {
                // A new delegate for the same method on this instance compares equal, so this
                // removes the one added in BeginEdit.
                this.control.SelectedIndexChanged -= new EventHandler(control_SelectedIndexChanged);
            }
        }

        public void SetFocus()
        {
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<IParameterValue> Parameters
        {
            get { return this.parameters; }
        }

        public void SetParameterValue(IParameterValue paramValue)
        {
            this.HasError = false;
            if (paramValue == null)
            {
                return;
            }

            for (int i = 0; i < 2; i++)
            {
                // Only non-null slots whose parameter equals the incoming one are replaced, so a
                // value for an unrelated parameter changes nothing.
                if (this.parameterBytes[i] != null && paramValue.Parameter == this.parameterBytes[i].Parameter)
                {
                    this.parameterBytes[i] = paramValue;        
                }
            }
        }

        #endregion

        #region IParameterResultNotification Member

        /// <summary>
        /// Write results are ignored here, so a finished or failed write does not change the cell
        /// or the error flag through this method.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void NotifyFinished(IParameterResult result)
        {
        }

        #endregion
    }
}

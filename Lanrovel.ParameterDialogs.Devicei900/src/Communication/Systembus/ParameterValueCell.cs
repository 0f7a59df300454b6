/*
 * A DataGridView text cell whose value is an IParameterValue object: it shows the object's
 * ValueText and edits it through a CellEditControl. Formatting reads the text from the object, and
 * parsing hands the edited object back unchanged, so the cell never converts to or from a string
 * itself. When editing starts, the cell takes the GridRow from its owning row's Tag and looks up
 * the parameter and value for its own column. The parameter manager is fetched from SystemManager
 * on first access and cached.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;

using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// DataGridView-Cell für im Grid anzuzeigende Parameter und Parameterwerte.
    /// </summary>
    public class ParameterValueCell : System.Windows.Forms.DataGridViewTextBoxCell
    {
        #region private member

        /// <summary>
        /// Null until ParameterManager is first read; after that it holds the cached service.
        /// </summary>
        private IParameterManager parameterManager;
        #endregion

        #region properties

        public IParameterManager ParameterManager
        {
            get 
            {
                // If the service lookup returns null, the field stays null and the lookup is
                // repeated on the next access.
                if (this.parameterManager == null)
                {
                    this.parameterManager = SystemManager.GetService<IParameterManager>();
                }

                return this.parameterManager; 
            }
        }

        public override Type ValueType
        {
            get
            {
                // Reports object, so the cell accepts any stored value; GetFormattedValue sorts
                // out the IParameterValue case.
                return typeof(object);
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(IParameterValue);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Bildet den Text zum Anzeigen in der Zelle auf Basis des ausgewählten Datentyps. 
        /// Der Datentyp der Zelle ist immer „IParameterValue“. Wie der Zellenwert angezeigt wird, 
        /// wird in der GetFormattedValue-Methode festgelegt.
        /// </summary>
        protected override object GetFormattedValue(object value, 
            int rowIndex, 
            ref DataGridViewCellStyle cellStyle, 
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter, 
            DataGridViewDataErrorContexts context)
        {
            // A null value also resets the background to the default control color, so an emptied
            // cell does not keep an earlier color.
            if (value == null)
            {
                cellStyle.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                return "";
            }
            // A row without a Tag shows empty text even when the cell holds a value. This check
            // runs before the type test.
            if (this.OwningRow.Tag == null) return string.Empty;

            // das value-Property sollte immer das IParameteryValue enthalten.
            IParameterValue parameterValue = value as IParameterValue;
            // A value that is not an IParameterValue is shown as empty text rather than throwing.
            if (parameterValue == null)
            {
                return string.Empty;
            }

            return parameterValue.ValueText;
        }

        public override Type EditType
        {
            get
            {
                return typeof(CellEditControl);
            }
        }

        public override void InitializeEditingControl(
          int rowIndex,
          object initialFormattedValue,
          DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The base call has already created the editing control. If it is not a
            // CellEditControl, nothing more is set up.
            CellEditControl editControl = DataGridView.EditingControl as CellEditControl;
            if (editControl == null) return;

            GridRow gridRow = this.OwningRow.Tag as GridRow;
            if (gridRow != null)
            {
                IParameter parameter = gridRow.GetParameterByColumnIndex(this.ColumnIndex);
                IParameterValue parameterValue = gridRow.GetParameterValueByColumnIndex(this.ColumnIndex);
                
                // Both lookups return null for columns other than 2, 4, 6 and 8. In that case, or
                // when either property is unset, the edit control is left uninitialized.
                if (parameter != null && parameterValue != null)
                {
                    editControl.Initialize(parameter, parameterValue);
                }
            }
        }

        /// <summary>
        /// Whatever object the edit control supplies becomes the cell value as is. This keeps the
        /// IParameterValue itself in the cell instead of a parsed string.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
        TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue;
        }
    }
}

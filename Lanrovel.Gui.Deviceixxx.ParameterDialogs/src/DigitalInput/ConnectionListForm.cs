/*
 * Shows a list of connection names in a read-only, single-column grid. The analog-input title is
 * set when requested; otherwise the designer's title is kept.
 */
using System ;
using System.Collections.Generic ;
using System.Windows.Forms ;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalInput
{
    public partial class ConnectionListForm : Form
    {
        /// <summary>
        /// Type of the input, determines used sorting method
        /// </summary>
        public enum InputType
        {
            DigitalInput = 0,
            AnalogInput = 1
        }

        #region ctor
        /// <summary>
        /// Defaults to digital inputs, whose texts are shortened by ConnectionHelper.GetSortText.
        /// </summary>
        public ConnectionListForm(IList<string> rows)
            : this(rows, ConnectionListForm.InputType.DigitalInput)
        {
        }

        public ConnectionListForm(IList<string> rows, InputType inputType)
        {
            this.InitializeComponent() ;

            if (inputType == InputType.AnalogInput)
            {
                this.Text = Resource.AIx ;
            }

            // A null list leaves the grid empty.
            if (rows != null)
            {
                // Rows are added first and filled afterwards. RowCount equals rows.Count because
                // the grid disallows user-added rows, so there is no trailing new-row placeholder.
                for (int indx = 0 ; indx < rows.Count ; indx++)
                {
                    var row = new DataGridViewRow() ;
                    this.grid.Rows.Add(row) ;
                }

                for (int i = 0 ; i < this.grid.RowCount ; i++)
                {
                    string text = rows[i] ;
                    // Only digital-input texts lose the prefix before their first colon; analog
                    // texts are shown as given.
                    if (inputType == InputType.DigitalInput)
                    {
                        text = ConnectionHelper.GetSortText(text) ;
                    }

                    this.grid.Rows[i].Cells[0].Value = text ;
                }
            }
        }
        #endregion
    }
}

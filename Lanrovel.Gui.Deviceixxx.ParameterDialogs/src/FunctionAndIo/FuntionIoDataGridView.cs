/*
 * A DataGridView that, when ShowFunctionsHidden is set, draws a notice from the resources after
 * the normal paint, placed in the ColumnIndexFunction cell of the second-to-last row.
 */
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.FunctionAndIo
{
    public class FuntionIoDataGridView : DataGridView
    {
        public bool ShowFunctionsHidden { get; set; }

        public int ColumnIndexFunction { get; set; }    

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            try
            {
                if (ShowFunctionsHidden)
                {
                    // Rows.Count - 2 picks the row above the last one; with no rows the index is
                    // out of range, and the exception is swallowed by the empty catch below.
                    var rect = GetCellDisplayRectangle(ColumnIndexFunction, Rows.Count - 2, true);

                    using(var blackBrush = new SolidBrush(Color.Black))
                    {
                        var stringFormat = new StringFormat();
                        // Text starts at the cell's left edge, 3 pixels below its top edge.
                        e.Graphics.DrawString( Resource.NotConnectedFunctionsHidden, this.Font, blackBrush, new PointF(rect.X, rect.Y + 3), stringFormat);                    
                    }
                }
            }
            catch ( System.Exception)
            {                          
            }
        }
    }
}

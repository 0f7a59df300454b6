using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    /// <summary>
    /// Data grid view that suppresses exceptions raised while painting.
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Any exception thrown while painting is swallowed, so that frame may stay partly drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception)
            {
            }
        }
    }
}

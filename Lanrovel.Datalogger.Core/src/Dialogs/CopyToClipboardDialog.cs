/*
 * Shows a choice between copying a screenshot or copying curve points to the clipboard, and
 * remembers it in static fields. The constructor loads the remembered choice into the two radio
 * buttons. Each CheckedChanged handler then writes the new state back. Callers read the static
 * properties after the dialog closes.
 */
#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class CopyToClipboardDialog : Form
    {
        /// <summary>
        /// Static, so the choice lasts for the process and is shared by every instance. It is
        /// written as soon as a button changes, so Cancel does not undo it.
        /// </summary>
        private static bool graphicSelected = false;
        private static bool textSelected = true;

        public CopyToClipboardDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Setting curvePoints to true raises its handler, which also clears screenshot. The
            // two flags therefore start out consistent.
            screenshot.Checked = graphicSelected;
            curvePoints.Checked = textSelected;       
        }

        /// <summary>
        /// returns true if "copy text" option is selected
        /// </summary>
        public static bool IsTextSelected
        {
            get
            {
                return textSelected;
            }
        }

        /// <summary>
        /// returns true if "copy graphic" option is selected
        /// </summary>
        public static bool IsGraphicSelected
        {
            get
            {
                return graphicSelected;
            }
        }

        #region Private methods

        /// <summary>
        /// Each handler sets the other button to the opposite value. That raises the other handler
        /// once, which writes back a value that is already set, so the chain stops there.
        /// </summary>
        private void curvePoints_CheckedChanged(object sender, EventArgs e)
        {
            textSelected = curvePoints.Checked;
            screenshot.Checked = !curvePoints.Checked;
        }

        private void screenshot_CheckedChanged(object sender, EventArgs e)
        {
            graphicSelected = screenshot.Checked;
            curvePoints.Checked = !screenshot.Checked;            
        }

        #endregion
    }
}

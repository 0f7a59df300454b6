using Lanrovel.Gui.CustomPrintDialog;

namespace Lanrovel.Gui.PrintParameterList
{
    public partial class PrintParameterListDialog
    {
        /// <summary>
        /// The texts and device sections the dialog hands its document's report maker.
        /// </summary>
        private PrintDialogProperties PrintDialogProperties => this.printerSelectionControl.Document.PrintDialogProperties;
    }
}

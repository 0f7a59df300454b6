namespace Lanrovel.Gui.DataTransfer
{
    partial class DownloadParameterSetOptionsForm
    {
        // components, Dispose and InitializeComponent are those of DownloadParameterSetOptionsForm.AxisSelection.Designer.cs.

        private System.Windows.Forms.Label labelInfoText;
        private System.Windows.Forms.RadioButton radioBtnAxisRight;
        private System.Windows.Forms.RadioButton radioBtnAxisLeft;
    }
}

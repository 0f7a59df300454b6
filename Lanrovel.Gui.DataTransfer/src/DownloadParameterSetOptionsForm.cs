using System.Windows.Forms;

namespace Lanrovel.Gui.DataTransfer
{
    public partial class DownloadParameterSetOptionsForm : Form
    {
        // The constructor, SelectedAxis and InfoText of this form are those of DownloadParameterSetOptionsForm.AxisSelection.cs
        // (its designer's radio buttons, settings binding and OK button); this file's copies repeated them.
    }
}

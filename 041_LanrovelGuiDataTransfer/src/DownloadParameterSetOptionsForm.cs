using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.DataTransfer
{
    public partial class DownloadParameterSetOptionsForm : Form
    {
        public DownloadParameterSetOptionsForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the dialog setup applies to controls that already
            // exist.
            FormLayout.InitializeOkCancelDialog(this);
        }

        public ParameterAxis SelectedAxis
        {
            get
            {
                if (this.radioBtnAxisLeft.Checked)
                {
                    return ParameterAxis.AXIS_LEFT;
                }

                if (this.radioBtnAxisRight.Checked)
                {
                    return ParameterAxis.AXIS_RIGHT;
                }

                // Fallback when neither radio button is checked, so the getter always yields an
                // axis; the left axis matches the designer default.
                return ParameterAxis.AXIS_LEFT;
            }
        }

        public string InfoText
        {
            get { return this.labelInfoText.Text; }
            set { this.labelInfoText.Text = value; }
        }
    }
}

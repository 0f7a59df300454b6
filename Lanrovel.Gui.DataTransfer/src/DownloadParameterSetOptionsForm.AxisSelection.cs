/*
 * A modal dialog that asks which axis of a parameter file to download: axis 1, axis 2 or both.
 * Three radio buttons are bound to a settings object, and every change recomputes SelectedAxis.
 * The caller sets InfoText, shows the dialog and reads SelectedAxis after OK.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using System;
using System.Windows.Forms;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Form which enables the user to determine which axis parameters should
    /// be downloaded into the device.
    /// </summary>
    public partial class DownloadParameterSetOptionsForm : Form
    {
        #region Constructor

        /// <summary>
        /// The handlers are attached before Load adds the bindings, so the initial values from
        /// settings already update SelectedAxis.
        /// </summary>
        public DownloadParameterSetOptionsForm()
        {
            InitializeComponent();
            Icon = Gui.Common.Icons.NetworkIcon;
            radioButtonAxis1.CheckedChanged += RadioButtonAxis_CheckedChanged;
            radioButtonAxis2.CheckedChanged += RadioButtonAxis_CheckedChanged;
            radioButtonBoth.CheckedChanged += RadioButtonAxis_CheckedChanged;
            FormLayout.InitializeCommonDialog(this);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Keeps the enum's default until a radio button changes, and is meant to be read after OK.
        /// </summary>
        public ParameterAxis SelectedAxis
        {
            get;
            private set;
        }

        /// <summary>
        /// Must be set before ShowDialog so the text appears.
        /// </summary>
        public string InfoText
        {
            get
            {
                return labelInfo.Text;
            }
            set
            {
                labelInfo.Text = value;
            }
        }
        #endregion

        #region Methods

        private void DownloadParameterSetOptionsForm_Load(object sender, EventArgs e)
        {
            // Bindings write the choice back to the settings object as each button changes.
            openFileDialog.InitialDirectory = PathManager.GetPath(Pathname.MyDevices);

            // Bind radio buttons to property on App.Config
            radioButtonAxis1.DataBindings.Add(
                new Binding("Checked", Settings.Default.DownloadParameterSetOptionsForm, "OptionAxis1", true, DataSourceUpdateMode.OnPropertyChanged));
            radioButtonAxis2.DataBindings.Add(
                new Binding("Checked", Settings.Default.DownloadParameterSetOptionsForm, "OptionAxis2", true, DataSourceUpdateMode.OnPropertyChanged));
            radioButtonBoth.DataBindings.Add(
                new Binding("Checked", Settings.Default.DownloadParameterSetOptionsForm, "OptionBothAxes", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog with OK.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Set dialog result
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Axis1 takes priority, then Axis2, and anything else means All.
        /// </summary>
        private void RadioButtonAxis_CheckedChanged(object sender, EventArgs e)
        {
            // Determine specified axis
            SelectedAxis =
                radioButtonAxis1.Checked ? ParameterAxis.Axis1 :
                radioButtonAxis2.Checked ? ParameterAxis.Axis2 :
                ParameterAxis.All;
        }
        #endregion
    }
}

/*
 * Modal dialog, exported as ISetServiceStateDialog, that lets the user pick between the SS1 and
 * STO radio buttons and then confirm or cancel. The radio handlers record the choice in
 * IsSTOChecked. The OK and Cancel handlers set DialogResult, which closes the dialog opened by
 * ShowControl; the result is read back through ControlResult.
 */
using System.ComponentModel.Composition;
using System.Windows;

namespace Lanrovel.SafetyParameterEditor.Views
{
    using Lanrovel.Safety.Services;

    [Export(typeof(ISetServiceStateDialog))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SetServiceStateDialog : Window, ISetServiceStateDialog
    {
        /// <summary>
        /// Defaults to false, so if neither radio button fires its Checked handler, the result
        /// reads as not STO.
        /// </summary>
        private bool isStoChecked;

        [ImportingConstructor]
        public SetServiceStateDialog()
        {
            this.InitializeComponent();
        }

        public void ShowControl()
        {
            this.ShowDialog();
        }

        public bool? ControlResult
        {
            get { return this.DialogResult; }
            set { this.DialogResult = value; }
        }

        public bool IsSTOChecked
        {
            get { return this.isStoChecked; }
            set { this.isStoChecked = value; }
        }

        private void RdbSS1_OnChecked(object sender, RoutedEventArgs e)
        {
            this.IsSTOChecked = false;
        }

        private void RdbSTO_OnChecked(object sender, RoutedEventArgs e)
        {
            this.IsSTOChecked = true;
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}

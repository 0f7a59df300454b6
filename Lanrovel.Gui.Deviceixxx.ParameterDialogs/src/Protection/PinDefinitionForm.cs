#region Usings

using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Protection
{
    /// <summary>
    ///     Form to retrieve Pin1 or Pin2 from the user.
    /// </summary>
    public partial class PinDefinitionForm : Form
    {
        #region Constants and Fields

        /// <summary>
        ///     The pin value that is not accepted.
        /// </summary>
        private const string DefaultPin = "0";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PinDefinitionForm" /> class.
        /// </summary>
        public PinDefinitionForm()
        {
            // OK is not disabled here. Initialize must run before the form is shown, because it
            // disables OK and fills in the label texts.
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets the pin.
        /// </summary>
        /// <value>The pin.</value>
        public int Pin
        {
            get
            {
                // Empty text yields 0. Text above int.MaxValue makes Convert.ToInt32 throw an
                // OverflowException.
                return !string.IsNullOrEmpty(textBoxPin.Text) ? Convert.ToInt32(textBoxPin.Text, CultureInfo.InvariantCulture) : 0;
            }
        }

        /// <summary>
        ///     Gets the selected pin.
        /// </summary>
        /// <value>The selected pin.</value>
        internal PinSelection SelectedPin { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Initializes the form.
        /// </summary>
        /// <param name="selectedPin">The selected pin.</param>
        internal void Initialize(PinSelection selectedPin)
        {
            SelectedPin = selectedPin;
            buttonOk.Enabled = false;

            // The resource texts are used as format strings, and {0} becomes the numeric enum
            // value, so Pin2 gives 2. A second call formats text that was already formatted, so no
            // placeholder is left.
            labelText.Text = string.Format(CultureInfo.InvariantCulture, labelText.Text, (int)SelectedPin);
            labelPin.Text = string.Format(CultureInfo.InvariantCulture, labelPin.Text, (int)SelectedPin);
            labelPinRepeat.Text = string.Format(CultureInfo.InvariantCulture, labelPinRepeat.Text, (int)SelectedPin);
        }

        /// <summary>
        ///     Handles the KeyPress event of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every hint is hidden on each key press, so at most the box being typed in shows one.
            labelHintPin.Visible = false;
            labelHintPinRepeat.Visible = false;

            // Control characters such as Backspace pass. Any other non-digit is dropped via
            // e.Handled, and the hint for its box is shown, matched by Tag.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                var textBox = sender as TextBox;

                if (textBox != null && textBox.Tag != null)
                {
                    string textBoxName = textBox.Tag.ToString();

                    if (textBoxName == "Pin")
                    {
                        labelHintPin.Visible = true;
                    }
                    else if (textBoxName == "PinRepeat")
                    {
                        labelHintPinRepeat.Visible = true;
                    }
                }

                e.Handled = true;
            }
        }

        /// <summary>
        ///     Checks if the pins are entered and are the same.
        /// </summary>
        private void CheckPinRepeat()
        {
            // The PIN must be filled with digits only, must not be exactly "0" and must equal its repeat as text.
            // Because the check compares text, "00" passes.
            if (!string.IsNullOrEmpty(textBoxPin.Text) && textBoxPin.Text != DefaultPin &&
                !string.IsNullOrEmpty(textBoxPinRepeat.Text) && textBoxPin.Text == textBoxPinRepeat.Text &&
                textBoxPin.Text.All(c => c >= '0' && c <= '9'))
            {
                buttonOk.Enabled = true;
            }
            else
            {
                buttonOk.Enabled = false;
            }
        }

        /// <summary>
        ///     Handles the TextChanged event of the textBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            CheckPinRepeat();
        }

        /// <summary>
        ///     Handles the Click event of the buttonOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that ShowDialog returns OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        #region Constants, Enum

        /// <summary>
        /// The numeric values (None 0, Pin1 1, Pin2 2) are what Initialize prints into the labels.
        /// Reordering the members changes the number shown.
        /// </summary>
        internal enum PinSelection
        {
            None,
            Pin1,
            Pin2
        }

        #endregion
    }
}

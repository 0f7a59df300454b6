#region Usings

using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Protection
{
    /// <summary>
    ///     Form to retrieve Pin1 and Pin2 from the user.
    /// </summary>
	public partial class Pin1And2DefinitionForm : Form
	{
        #region Constants and Fields

        /// <summary>
        /// The pin value that is not accepted.
        /// </summary>
        private const string DefaultPin = "0";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Pin1And2DefinitionForm"/> class.
        /// </summary>
        public Pin1And2DefinitionForm()
        {
			InitializeComponent();
			// OK starts disabled and only CheckPinRepeat enables it, so the dialog cannot close
			// with OK until both PINs pass its checks.
			buttonOk.Enabled = false;
        }

        #endregion

        #region Public Properties

		/// <summary>
		/// Gets the pin 1.
		/// </summary>
		/// <value>The pin 1.</value>
        public int Pin1
        {
            get
            {
                // Empty text yields 0. Text above int.MaxValue makes Convert.ToInt32 throw an
                // OverflowException.
                return !string.IsNullOrEmpty(textBoxPin1.Text) ? Convert.ToInt32(textBoxPin1.Text, CultureInfo.InvariantCulture) : 0;
            }
        }

		/// <summary>
		/// Gets the pin 2.
		/// </summary>
		/// <value>The pin 2.</value>
	    public int Pin2
	    {
	        get
	        {
                return !string.IsNullOrEmpty(textBoxPin2.Text) ? Convert.ToInt32(textBoxPin2.Text, CultureInfo.InvariantCulture) : 0;
            }
	    }
        #endregion

        #region Methods

		/// <summary>
		/// Handles the KeyPress event of the textBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
		private void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Every hint is hidden on each key press, so at most the box being typed in shows one.
			labelHintPin1.Visible = false;
			labelHintPin1Repeat.Visible = false;
			labelHintPin2.Visible = false;
			labelHintPin2Repeat.Visible = false;

			// Control characters such as Backspace and Ctrl+V get through. Any other non-digit is
			// swallowed and the hint for its box is shown, found through the Tag set in the
			// designer.
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				var textBox = sender as TextBox;

				if (textBox != null && textBox.Tag != null)
				{
					string textBoxName = textBox.Tag.ToString();

					if (textBoxName == "Pin1")
					{
						labelHintPin1.Visible = true;
					}
					else if (textBoxName == "Pin1Repeat")
					{
						labelHintPin1Repeat.Visible = true;
					}
                    else if (textBoxName == "Pin2")
                    {
                        labelHintPin2.Visible = true;
                    }
                    else if (textBoxName == "Pin2Repeat")
                    {
                        labelHintPin2Repeat.Visible = true;
                    }
				}

				e.Handled = true;
			}
		}

		/// <summary>
		/// Checks if the pins are entered and are the same.
		/// </summary>
		private void CheckPinRepeat()
		{
		    // Both PINs must be filled with digits only, neither may be exactly "0", each must match its repeat,
		    // and the two must differ. The checks compare text, so "00" is not treated as "0", and
		    // "1" and "01" count as different.
		    if (!string.IsNullOrEmpty(textBoxPin1.Text) &&
		        textBoxPin1.Text != DefaultPin &&
                textBoxPin2.Text != DefaultPin &&
		        !string.IsNullOrEmpty(textBoxPin1Repeat.Text) &&
		        textBoxPin1.Text == textBoxPin1Repeat.Text &&
                !string.IsNullOrEmpty(textBoxPin2.Text) &&
                !string.IsNullOrEmpty(textBoxPin2Repeat.Text) &&
                textBoxPin2.Text == textBoxPin2Repeat.Text &&
                textBoxPin1.Text.All(c => c >= '0' && c <= '9') &&
                textBoxPin2.Text.All(c => c >= '0' && c <= '9') &&
                textBoxPin1.Text != textBoxPin2.Text)
		    {
                buttonOk.Enabled = true;
            }
		    else
		    {
                buttonOk.Enabled = false;
            }
		}

		/// <summary>
		/// Handles the TextChanged event of the textBox control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			CheckPinRepeat();
		}

		/// <summary>
		/// Handles the Click event of the buttonOk control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			// DialogResult is set before Close so that ShowDialog returns OK. Cancel gets its
			// result from the button's own DialogResult.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
        #endregion
    }
}

/*
 * Lets the user pick a copy source and a copy target for the value sets in a fixed dialog with two
 * drop-down lists. Each list is filled from its enum, so an item's index equals that member's
 * underlying value. The two selection properties cast SelectedIndex straight back to the enum.
 * Both lists start on their first item, and the caller reads SourceSelection and TargetSelection
 * after ShowDialog.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Asks which values of the changeover table are copied where: from the active values or one
    /// value set into another value set.
    /// </summary>
    public class CopyValuesFrom : Form
    {
        private readonly ComboBox comboBoxSource = new ComboBox { Name = "comboBoxSource", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(90, 12), Width = 150 };

        private readonly ComboBox comboBoxTarget = new ComboBox { Name = "comboBoxTarget", DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(90, 42), Width = 150 };

        public CopyValuesFrom()
        {
            this.Text = Resources.ToolTipCopy;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new System.Drawing.Size(252, 110);

            // Enum.GetValues returns the members sorted by value, which with the default numbering
            // 0 to 4 is declaration order, so list index and enum value match.
            this.comboBoxSource.Items.AddRange(Enum.GetValues(typeof(SourceValues)).Cast<object>().Select(ValueText).ToArray());
            this.comboBoxTarget.Items.AddRange(Enum.GetValues(typeof(TargetValues)).Cast<object>().Select(ValueText).ToArray());
            this.comboBoxSource.SelectedIndex = 0;
            this.comboBoxTarget.SelectedIndex = 0;

            var buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(84, 76) };
            var buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(165, 76) };
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.Controls.AddRange(new Control[]
            {
                new Label { Text = "From", Location = new System.Drawing.Point(12, 15), AutoSize = true },
                this.comboBoxSource,
                new Label { Text = "To", Location = new System.Drawing.Point(12, 45), AutoSize = true },
                this.comboBoxTarget,
                buttonOK,
                buttonCancel,
            });
        }

        /// <summary>
        /// The selection properties cast list indexes to these members, so members must keep
        /// default consecutive numbering starting at 0.
        /// </summary>
        public enum SourceValues
        {
            ActiveValue,
            Value1,
            Value2,
            Value3,
            Value4,
        }

        /// <summary>
        /// This enum has no ActiveValue, so index 0 in the target list is Value1, while index 0 in
        /// the source list is ActiveValue.
        /// </summary>
        public enum TargetValues
        {
            Value1,
            Value2,
            Value3,
            Value4,
        }

        public SourceValues SourceSelection
        {
            // DropDownList style and the initial index of 0 keep SelectedIndex in range. Example:
            // the third source item has index 2 and casts to Value2.
            get { return (SourceValues)this.comboBoxSource.SelectedIndex; }
        }

        public TargetValues TargetSelection
        {
            get { return (TargetValues)this.comboBoxTarget.SelectedIndex; }
        }

        /// <summary>
        /// ActiveValue maps to its own resource text. Any other name loses its "Value" prefix, and
        /// the rest fills the ValueN format: Value3 puts "3" into it.
        /// </summary>
        private static object ValueText(object value)
        {
            string name = value.ToString();
            return name == "ActiveValue" ? Resources.ActiveValue : string.Format(CultureInfo.CurrentCulture, Resources.ValueN, name.Substring("Value".Length));
        }
    }
}

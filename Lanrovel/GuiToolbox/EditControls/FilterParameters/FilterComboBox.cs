using System;
using System.Linq;
using System.Windows.Forms;

namespace Lanrovel.GuiToolbox.EditControls.FilterParameters
{
    /// <summary>
    /// A drop-down list of the parameter filters (<see cref="FilterTypes"/> but None).
    /// </summary>
    public class FilterComboBox : ComboBox
    {
        public FilterComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Items.AddRange(Enum.GetValues(typeof(FilterTypes)).Cast<object>().Where(value => (FilterTypes)value != FilterTypes.None).ToArray());
            SelectedIndexChanged += (sender, e) => FilterSelectedIndexChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when another filter is selected.
        /// </summary>
        public event EventHandler FilterSelectedIndexChanged;

        /// <summary>
        /// The selected filter; None while nothing is selected.
        /// </summary>
        public FilterTypes FilterSelectedValue
        {
            get => SelectedItem is FilterTypes value ? value : FilterTypes.None;
            set => SelectedItem = value;
        }

        /// <summary>
        /// The text of the selected filter.
        /// </summary>
        public string FilterSelection => Text;
    }
}

// Stand-in for Xceed.Editors (not served by any registry): plain WinForms controls with the
// properties and events the designer code sets, used as the grid's cell editors.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Xceed.Editors
{
    /// <summary>Holds the licence key the code sets; nothing checks it.</summary>
    public static class Licenser
    {
        /// <summary>
        /// The real Xceed editors do not run without a valid key; here any value, null included, is
        /// accepted.
        /// </summary>
        public static string LicenseKey { get; set; }
    }

    public enum EnhancedBorderStyle
    {
        None,
        Fixed3D,
        FixedSingle,
    }

    public enum ColumnSortDirection
    {
        None,
        Ascending,
        Descending,
    }

    public struct Margins
    {
        public Margins(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }

    /// <summary>A column of a combo box's drop-down list.</summary>
    public class ColumnInfo
    {
        public ColumnInfo(string name, Type dataType, int width, int imageIndex, ColumnSortDirection sortDirection, bool visible)
        {
            Name = name;
            DataType = dataType;
            Width = width;
            ImageIndex = imageIndex;
            SortDirection = sortDirection;
            Visible = visible;
        }

        public string Name { get; }

        public Type DataType { get; }

        public int Width { get; }

        public int ImageIndex { get; }

        public ColumnSortDirection SortDirection { get; }

        public bool Visible { get; }
    }

    public class ColumnInfoCollection : Collection<ColumnInfo>
    {
        public void AddRange(ColumnInfo[] columns)
        {
            foreach (var column in columns)
            {
                Add(column);
            }
        }
    }

    /// <summary>The drop-down part of an editor.</summary>
    public class DropDownControl : Control, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A text box with a drop-down part; its text is the text of its TextBoxArea.</summary>
    public class WinTextBoxBase : Control, ISupportInitialize
    {
        /// <summary>
        /// TextBoxArea is never added to Controls, so nothing can be typed into this control on
        /// screen, unlike the real editor, which shows its text area.
        /// </summary>
        public TextBox TextBoxArea { get; } = new TextBox();

        public DropDownControl DropDownControl { get; } = new DropDownControl();

        public EnhancedBorderStyle BorderStyle { get; set; }

        public Margins TextPadding { get; set; }

        public Margins ImagePadding { get; set; }

        public bool AllowDropDown { get; set; } = true;

        public override string Text
        {
            get => TextBoxArea.Text;
            set => TextBoxArea.Text = value;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class WinNumericTextBox : WinTextBoxBase
    {
    }

    /// <summary>An item of a combo box: the values of its columns.</summary>
    public class ComboBoxItem
    {
        internal ComboBoxItem(object[] values)
        {
            Values = values;
        }

        public object Values { get; }
    }

    public class ComboBoxItemList : Collection<ComboBoxItem>
    {
        public ComboBoxItem Add(object[] values)
        {
            var item = new ComboBoxItem(values);
            Add(item);
            return item;
        }

        /// <summary>Whether an item holds these values.</summary>
        public bool Contains(object[] values) => this.Any(item => ((object[])item.Values).SequenceEqual(values));
    }

    public class WinComboBox : WinTextBoxBase
    {
        private ComboBoxItem selectedItem;

        /// <summary>
        /// AllowFreeText and AllowDropDown are never read, so any text is kept and no drop-down
        /// list of Columns and Items ever opens, unlike the real combo box.
        /// </summary>
        public bool AllowFreeText { get; set; } = true;

        public ColumnInfoCollection Columns { get; } = new ColumnInfoCollection();

        public ComboBoxItemList Items { get; } = new ComboBoxItemList();

        public ComboBoxItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    Text = value == null ? string.Empty : Convert.ToString(((object[])value.Values).FirstOrDefault());
                    SelectedValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int SelectedIndex
        {
            get => selectedItem == null ? -1 : Items.IndexOf(selectedItem);
            set => SelectedItem = value < 0 ? null : Items[value];
        }

        public event EventHandler SelectedValueChanged;
    }

    public class WinCheckBox : CheckBox
    {
    }
}

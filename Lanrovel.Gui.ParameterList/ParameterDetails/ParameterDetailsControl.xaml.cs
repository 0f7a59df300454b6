namespace Lanrovel.Engineering.Parameters.Gui.Wpf.Controls.ParameterDetails
{
    using System.Windows.Controls;

    /// <summary>
    /// The WPF view of the parameter list's current parameter: name, id, value, default value and
    /// the last error. Its owner calls <c>InitializeComponent</c>.
    /// </summary>
    public partial class ParameterDetailsControl : UserControl
    {
        public ParameterProperty ParameterProperty
        {
            get => this.DataContext as ParameterProperty;
            set => this.DataContext = value;
        }
    }
}

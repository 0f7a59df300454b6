/*
 * Editor region view whose data context is the EditorViewModel that MEF supplies through
 * ViewModel, so its XAML bindings resolve against that view model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.EditorModule.ViewModels;

namespace Lanrovel.Safety.EditorModule.Views
{
    /// <summary>
    /// Interaction logic for EditorControl.xaml
    /// </summary>
    [Export]
    public partial class EditorControl : UserControl
    {
        public EditorControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The getter returns null if the data context holds any other type.
        /// </summary>
        [Import]
        public EditorViewModel ViewModel
        {
            get { return this.DataContext as EditorViewModel; }
            set { this.DataContext = value; }
        }
    }
}

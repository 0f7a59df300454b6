/*
 * Plausibility check region view whose data context is the PlausibilityCheckViewModel that MEF
 * injects through ViewModel, so the XAML binds to it.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.EditorModule.ViewModels;

namespace Lanrovel.Safety.EditorModule.Views
{
    /// <summary>
    /// Interaction logic for PlausibilityCheckControl.xaml
    /// </summary>
    [Export]
    public partial class PlausibilityCheckControl : UserControl
    {
        public PlausibilityCheckControl()
        {
            InitializeComponent();
        }

        [Import]
        public PlausibilityCheckViewModel ViewModel
        {
            // Returns null if the data context holds another type.
            get { return DataContext as PlausibilityCheckViewModel; }
            set { DataContext = value; }
        }
    }
}

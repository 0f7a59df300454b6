/*
 * Hosts the editor view and binds it to the MEF-imported EditorViewModel. The DataContext is
 * assigned in OnImportsSatisfied because the import is not yet filled when the constructor runs.
 */
namespace Lanrovel.SafetyParameterEditor.Views
{
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using Microsoft.Practices.Prism.MefExtensions.Modularity;

    using ViewModels;

    [Export]
    public partial class SafetyParameterEditorControl : UserControl, IPartImportsSatisfiedNotification
    {
        [Import]
        internal EditorViewModel ViewModel { get; set; }

        public SafetyParameterEditorControl()
        {
            this.InitializeComponent();
        }

        public void OnImportsSatisfied()
        {
            this.DataContext = ViewModel;
        }
    }
}

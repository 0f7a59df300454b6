/*
 * Hosts the install button area. A change to the Group dependency property runs a callback that
 * passes the new group to the view model held in DataContext, so DataContext must already hold a
 * GenericInstallViewModel before Group is set.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericInstall
{
    /// <summary>
    ///     Interaction logic for GenericInstallControl.xaml
    /// </summary>
    public partial class GenericInstallControl : UserControl
    {
        /// <summary>
        /// This runs on every change of Group, including a reset to null. SetInstallGroup ignores
        /// null, so the view model keeps its previous group.
        /// </summary>
        public static readonly DependencyProperty GroupProperty = DependencyProperty.Register("Group",
            typeof(IInstallGroup),
            typeof(GenericInstallControl), new PropertyMetadata(null, (sender, e) =>
            {
                var hc = (GenericInstallControl) sender;
                hc.ViewModel.SetInstallGroup(e.NewValue as IInstallGroup);
            }));

        public GenericInstallControl()
        {
            // Called before InitializeComponent, so it runs before the XAML content is loaded.
            this.UpdateLanguage();
            InitializeComponent();
        }

        public GenericInstallControl(GenericInstallViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        public IInstallGroup Group
        {
            get => (IInstallGroup) GetValue(GroupProperty);
            set => SetValue(GroupProperty, value);
        } 

        private GenericInstallViewModel ViewModel => (GenericInstallViewModel) DataContext;
    }
}

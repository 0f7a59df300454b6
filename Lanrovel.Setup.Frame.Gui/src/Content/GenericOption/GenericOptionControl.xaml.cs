/*
 * Hosts one optional install group. Group is a plain property that reads and writes the view model
 * held in DataContext.
 */
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Common.Events;

namespace Lanrovel.Setup.Frame.Gui.Content.GenericOption
{
    /// <summary>
    ///     Interaction logic for GenericOptionControl.xaml
    /// </summary>
    public partial class GenericOptionControl : UserControl
    {
        public GenericOptionControl()
        {
            this.UpdateLanguage();
            InitializeComponent();
        }

        public GenericOptionControl(GenericOptionViewModel viewmodel) : this()
        {
            DataContext = viewmodel;
        }

        /// <summary>
        /// Requires DataContext to hold a GenericOptionViewModel. With the parameterless
        /// constructor it is unset, and this cast gives null.
        /// </summary>
        public IInstallGroup Group
        {
            get => ViewModel.Group;
            set => ViewModel.Group = value;
        }

        private GenericOptionViewModel ViewModel => (GenericOptionViewModel)DataContext;
    }
}

/*
 * Hosts the license dialog over a LicenseDialogViewModel: language texts are applied before
 * InitializeComponent, the view model becomes the DataContext, SetCloseCallback passes the close
 * action on to it, and on Loaded it reads the current license except in the designer.
 */
using Lanrovel.Setup.Frame.Gui.Content.LicenseDialog;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Lanrovel.Setup.Frame.Gui.Content.LicenseDialog
{
    using Contracts.Gui;

    /// <summary>
    /// Interaction logic for License_DialogControl.xaml
    /// </summary>
    public partial class LicenseDialogControl : UserControl, ICloseable
    {
        public LicenseDialogControl()
        {
            // Call UpdateLanguage as early as possible so the texts are already set.
            Extensions.UpdateLanguage(this);
            InitializeComponent();
        }

        public LicenseDialogControl(LicenseDialogViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Direct cast, so DataContext must hold a LicenseDialogViewModel before SetCloseCallback
        /// or Loaded run.
        /// </summary>
        private LicenseDialogViewModel ViewModel => (LicenseDialogViewModel)DataContext;

        public void SetCloseCallback(Action cb)
        {
            ViewModel.SetCloseCallback(cb);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            ViewModel.OnLoaded();
        }
    }
}

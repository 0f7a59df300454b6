/*
 * Hosts one package in the selection list through a bindable Package dependency property. When
 * that property changes, the callback hands the new package to the PackageViewModel that serves as
 * MainGrid's DataContext, and that view model then feeds the bindings inside the control.
 * MainGrid's DataContext must already be a PackageViewModel when Package is first set.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    public partial class PackageControl : UserControl
    {
        #region dependency properties
        /// <summary>
        /// The change callback runs on each new value, whether it comes from a binding or from the
        /// CLR setter.
        /// </summary>
        public static readonly DependencyProperty PackageProperty = DependencyProperty.Register(
                                                                                                        nameof(Package), 
                                                                                                        typeof(IPackage),
                                                                                                        typeof(PackageControl), 
                                                                                                        new PropertyMetadata(
                                                                                                                             null,
                                                                                                            (sender, e) =>
                                                                        {
                                                                            PackageControl control = (PackageControl)sender;
                                                                            // A null package is passed through, and SetPackage
                                                                            // ignores it, so clearing Package leaves the last
                                                                            // package on display.
                                                                            control.ViewModel.SetPackage(e.NewValue as IPackage);
                                                                        }));
        #endregion
        

        #region construction
        public PackageControl()
        {
            // Runs before InitializeComponent, so it takes effect before the XAML content is
            // built.
            this.UpdateLanguage();
            InitializeComponent();
        }
        #endregion

        #region properties
        public IPackage Package
        {
            get => (IPackage)GetValue(PackageProperty);
            set => SetValue(PackageProperty, value);
        }

        /// <summary>
        /// A DataContext of any other type makes this cast throw, and a null DataContext makes the
        /// call in the change callback fail.
        /// </summary>
        private PackageViewModel ViewModel => (PackageViewModel)this.MainGrid.DataContext;
        #endregion
    }
}

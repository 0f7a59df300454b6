/*
 * Header strip of the window. Any exception from the language update or from loading the XAML is
 * swallowed, so the control is still created, possibly without content. Pressing the left button
 * on it drags the main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Gui;

namespace Lanrovel.Setup.Frame.Gui.Content.Header
{
    /// <summary>
    ///     Interaction logic for HeaderControl.xaml
    /// </summary>
    public partial class HeaderControl : UserControl
    {
        public HeaderControl()
        {
            try
            {
                this.UpdateLanguage();
                InitializeComponent();
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
        }

        public HeaderControl(HeaderViewModel model) : this()
        {
            DataContext = model;
        }

        /// <summary>
        /// DragMove is only called while the left button is pressed; without a main window nothing
        /// happens.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed) Application.Current.MainWindow?.DragMove();
        }
    }
}

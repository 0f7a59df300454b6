/*
 * Hosts the confirmation dialog's content and forwards four dependency properties into a
 * ConfirmationDialogViewModel that must already be its DataContext. Each property's change
 * callback casts the DataContext and copies the new value onto the matching view model property,
 * so the XAML binds to the view model rather than to these properties. The callbacks use the view
 * model without checks, so the constructor that takes a view model has to be used before any
 * property is set. DialogService follows that order: it resolves the control and then sets
 * caption, message, icon and buttons in turn.
 */
using System.Windows;
using System.Windows.Controls;

using Contracts = Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Common.Dialogs.ConfirmationDialog
{
    public partial class ConfirmationDialogControl : UserControl
    {
        #region Fields

        /// <summary>
        /// WPF runs this callback only when the effective value changes, so assigning the default
        /// OKCancel to a fresh control leaves the view model's Buttons as it was.
        /// </summary>
        public static readonly DependencyProperty ButtonModeProperty =
            DependencyProperty.Register("ButtonMode", typeof(DialogButtons), typeof(ConfirmationDialogControl), new PropertyMetadata(DialogButtons.OKCancel, (sender, e) =>
            {
                var ctrl = (ConfirmationDialogControl)sender;
                ctrl.ViewModel.Buttons = (DialogButtons)e.NewValue;
            }));

        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(ConfirmationDialogControl), new PropertyMetadata("", (sender, e) =>
            {
                var ctrl = (ConfirmationDialogControl)sender;
                // The property is registered as string, so this yields either the text or null.
                ctrl.ViewModel.Caption = e.NewValue as string;
            }));

        public static readonly DependencyProperty IconTypeProperty =
            DependencyProperty.Register("IconType", typeof(DialogIcon), typeof(ConfirmationDialogControl), new PropertyMetadata(DialogIcon.Info, (sender, e) =>
            {
                var ctrl = (ConfirmationDialogControl)sender;
                ctrl.ViewModel.Icon = (DialogIcon)e.NewValue;
            }));

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(ConfirmationDialogControl), new PropertyMetadata("", (sender, e) =>
            {
                var ctrl = (ConfirmationDialogControl)sender;
                ctrl.ViewModel.Message = e.NewValue as string;
            }));

        #endregion

        #region Constructor

        public ConfirmationDialogControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the default constructor so InitializeComponent runs first; the supplied view
        /// model then receives every change callback.
        /// </summary>
        public ConfirmationDialogControl(ConfirmationDialogViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }
        #endregion

        #region Properties

        public DialogButtons ButtonMode
        {
            get => (DialogButtons)this.GetValue(ButtonModeProperty);
            set => this.SetValue(ButtonModeProperty, value);
        }
        public string Caption
        {
            get => (string)this.GetValue(CaptionProperty);
            set => this.SetValue(CaptionProperty, value);
        }

        public DialogIcon IconType
        {
            get => (DialogIcon)this.GetValue(IconTypeProperty);
            set => this.SetValue(IconTypeProperty, value);
        }

        public string Message
        {
            get => (string)this.GetValue(MessageProperty);
            set => this.SetValue(MessageProperty, value);
        }

        /// <summary>
        /// A cast rather than a check, so a DataContext of another type throws InvalidCastException
        /// when a property changes.
        /// </summary>
        private ConfirmationDialogViewModel ViewModel => (ConfirmationDialogViewModel)this.DataContext;
        #endregion
    }
}

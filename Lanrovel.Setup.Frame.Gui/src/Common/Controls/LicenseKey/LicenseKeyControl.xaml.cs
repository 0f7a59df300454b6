/*
 * Hosts the license key editor as a WPF control, passing four dependency properties between the
 * host's bindings and a view model that the markup supplies. Changes to IsWriteable, LicenseKey
 * and LicenseKeyState are sent down through property-changed callbacks to the view model. The view
 * model sends an accepted key and the editor's open state back up through two callbacks that the
 * constructor registers. The round trip settles because the view model's SetProperty and WPF's
 * dependency properties only raise changes when a value really differs.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Setup.Frame.Contracts.License;

namespace Lanrovel.Setup.Frame.Gui.Common.Controls.LicenseKey
{
	/// <summary>Interaction logic for LicenseKeyControl.xaml</summary>
	public partial class LicenseKeyControl : UserControl
	{
		public static readonly DependencyProperty IsEditingProperty;
		public static readonly DependencyProperty IsWriteableProperty;
		public static readonly DependencyProperty LicenseKeyProperty;
		public static readonly DependencyProperty LicenseKeyStateProperty;

		/// <summary>
		/// Registers the properties in a static constructor so that their callbacks can cast the
		/// sender back to the control. The default of true for IsWriteable and the empty string for
		/// LicenseKey match the view model's own constructor defaults.
		/// </summary>
		static LicenseKeyControl()
		{
			IsWriteableProperty = DependencyProperty.Register( "IsWriteable",
															   typeof(bool),
															   typeof(LicenseKeyControl),
															   new PropertyMetadata(true, (sender, e) => {
																   var self = (LicenseKeyControl) sender;
																   self.ViewModel.SetWriteEnable((bool) e.NewValue);
															   }));
			LicenseKeyProperty = DependencyProperty.Register( "LicenseKey",
															   typeof(string),
															   typeof(LicenseKeyControl),
															   new PropertyMetadata("", (sender, e) => {
																   var self = (LicenseKeyControl) sender;
																   self.ViewModel.SetKey(e.NewValue as string);
															   }));
			LicenseKeyStateProperty = DependencyProperty.Register( "LicenseKeyState",
															   typeof(LicenseNumberValidationResult),
															   typeof(LicenseKeyControl),
															   new PropertyMetadata(LicenseNumberValidationResult.Ok, (sender, e) => {
																   var self = (LicenseKeyControl) sender;
																   self.ViewModel.SetKeyState((LicenseNumberValidationResult) e.NewValue);
															   }));
			// Has no change callback, so IsEditing only reports the view model's editor state
			// outward and setting it from outside changes nothing inside.
			IsEditingProperty = DependencyProperty.Register( "IsEditing",
															   typeof(bool),
															   typeof(LicenseKeyControl),
															   new PropertyMetadata(false));															   
		}

		public LicenseKeyControl()
		{
			// The callbacks can only be wired after InitializeComponent, because ViewModel reads
			// the data context of MainGrid.
			InitializeComponent();
			ViewModel.SetKeyChangedCallback(c => LicenseKey = c);
			ViewModel.SetIsOpenCallback(c=>IsEditing=c);
		}

		public bool IsEditing
		{
			get => (bool) GetValue(IsEditingProperty);
			set => SetValue(IsEditingProperty, value);
		}

		public bool IsWriteable
		{
			get => (bool) GetValue(IsWriteableProperty);
			set => SetValue(IsWriteableProperty, value);
		}

		public string LicenseKey
		{
			get => (string) GetValue(LicenseKeyProperty);
			set => SetValue(LicenseKeyProperty, value);
		}
		public LicenseNumberValidationResult LicenseKeyState
		{
			get => (LicenseNumberValidationResult) GetValue(LicenseKeyStateProperty);
			set => SetValue(LicenseKeyStateProperty, value);
		}
		/// <summary>
		/// Casts on every access, so MainGrid's data context must be a LicenseKeyViewModel or any
		/// use throws.
		/// </summary>
		private LicenseKeyViewModel ViewModel => (LicenseKeyViewModel) MainGrid.DataContext;
		private void UserControl_Loaded( object sender, RoutedEventArgs e)
		{
			ViewModel.OnLoaded();
		}
	}
}

/*
 * WPF window exported through MEF as IVerificationWindow; its imported VerificationViewModel is
 * stored as the DataContext, and the interface members forward to it. With no view model present,
 * adding a set does nothing, reading the type gives the enum default, and setting it is ignored.
 */
namespace Lanrovel.Safety.VerificationsModule.Views
{
   using ViewModels;
   using Model;
   using Services;
   using System.ComponentModel.Composition;
   using System.Windows;

   [Export(typeof(View.IVerificationWindow))]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   public partial class VerificationWindow : View.SafetyWindowBase, View.IVerificationWindow
   {
      public VerificationWindow()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// The DataContext is the only store, so if it holds anything other than a
      /// VerificationViewModel, this returns null.
      /// </summary>
      [Import]
      internal VerificationViewModel ViewModel
      {
         get => this.DataContext as VerificationViewModel;
          set => this.DataContext = value;
      }

      public void AddAddressVerificationSet(object engineeringDevice, string deviceType, string deviceName, IVerificationParameters parameters)
      {
         this.ViewModel?.AddAddressVerificationSet(engineeringDevice, deviceType, deviceName, parameters);
      }

      public View.VerificationType VerificationType
      {
         get => this.ViewModel?.VerificationType ?? default(View.VerificationType);
          set
         {
            if (this.ViewModel != null)
            {
               this.ViewModel.VerificationType = value;
            }
         }
      }

      private void Button_Click(object sender, RoutedEventArgs e)
      {
         this.Close();
      }
   }
}

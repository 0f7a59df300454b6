/*
 * A Freezable that holds one arbitrary object in its Data dependency property, so XAML can declare
 * it as a resource and bind through it to a value such as a view model.
 */
namespace Lanrovel.Safety.VerificationsModule.ViewModels
{
   using System.Windows;

   public class BindingProxy : Freezable
   {
      #region Overrides of Freezable

      /// <summary>
      /// Freezable requires this override for cloning, and returning a new BindingProxy keeps the
      /// clone's type.
      /// </summary>
      protected override Freezable CreateInstanceCore()
      {
         return new BindingProxy();
      }

      #endregion

      public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

      public object Data
      {
         get => GetValue(DataProperty);
         set => SetValue(DataProperty, value);
      }
   }
}

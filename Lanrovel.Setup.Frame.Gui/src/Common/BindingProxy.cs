/*
 * Holds one arbitrary object in the Data dependency property. Because it is a Freezable, an
 * instance declared in XAML resources can be reached by bindings.
 */
using System.Windows;


namespace Lanrovel.Setup.Frame.Gui.Common
{
  public class BindingProxy : Freezable
  {
    public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data"
      , typeof(object)
      , typeof(BindingProxy)
      , new UIPropertyMetadata(null));

    #region Overrides of Freezable

    /// <summary>
    /// Freezable requires this override to create the new empty instance used when the proxy is
    /// cloned.
    /// </summary>
    protected override Freezable CreateInstanceCore()
    {
      return new BindingProxy();
    }

    #endregion
    public object Data
    {
      get => this.GetValue(DataProperty);
      set => this.SetValue(DataProperty, value);
    }
  }
}

/*
 * Small helpers used across the GUI: a display text for a license, the Prism thread option that
 * matches the calling thread, package-mode checks, and reapplying the current culture to an
 * element's language.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using System.Globalization;
  using System.Reflection;
  using System.Threading;
  using System.Windows;
  using System.Windows.Markup;

  using Lanrovel.Setup.Frame.Contracts;
  using Lanrovel.Setup.Frame.Contracts.License;

  using Prism.Events;

  public static class Extensions
  {
    /// <summary>
    /// Trimming spaces and dashes drops missing parts: with Level null and Type "Full", the raw
    /// text " - Full" becomes "Full", and both null gives an empty string.
    /// </summary>
    public static string GetUiText(this LicenseDescription lic) => $"{lic?.Level} - {lic?.Type}".Trim(' ', '-');

    public static ThreadOption GetValidThreadOption(this IEventAggregator agg)
    {
      var dispatcherThread = Application.Current?.Dispatcher?.Thread;
      var current = Thread.CurrentThread;

      return Equals(dispatcherThread, current) ? ThreadOption.UIThread : ThreadOption.PublisherThread;
    }
    public static bool IsMainPackage(this IPackage pack) => pack?.Settings?.Mode.HasFlag(PackageModeFlags.MainPackage) == true;

    public static bool IsRemovable(this IPackage package) => package?.Flags.HasFlag(PackageFlags.NonRemovable) != true && package?.Settings?.Mode.HasFlag(PackageModeFlags.AlwaysInstalled) != true;

    public static void UpdateLanguage(this FrameworkElement e)
    {
      if (e == null) return;
      var newLanguage = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.Name);

      // Sets the private culture field of the XmlLanguage instance by reflection so that it holds
      // CurrentCulture itself; if the field is not found, the null-conditional call skips it.
      typeof(System.Windows.Markup.XmlLanguage).GetField("_compatibleCulture", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(newLanguage, CultureInfo.CurrentCulture);
      e.Language = newLanguage;
    }
  }
}

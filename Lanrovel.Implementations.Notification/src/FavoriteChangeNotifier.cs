using System;
using Lanrovel.Engineering;
using Lanrovel.Services.Notification;

namespace Lanrovel.Implementations.Notification
{
  // To have an immutable instance this component has no canststructor and has singleton lifetime type
  [Component(LifetimeType.Singleton)]
  class FavoriteChangeNotifier : IFavoriteChangeNotifier
  {
    /// <summary>
    /// Raised only through RaiseMonitorWindowFavoritesModified; handlers get this notifier as
    /// sender and EventArgs.Empty, so they must re-read favourites themselves.
    /// </summary>
    public event EventHandler MonitorWindowFavoritesModified;
    public event EventHandler MenuFavoritesModified;

    public void RaiseMonitorWindowFavoritesModified()
    {
      // The null-conditional invoke makes raising with no subscribers a no-op instead of throwing.
      MonitorWindowFavoritesModified?.Invoke(this, EventArgs.Empty);         
    }

    public void RaiseMenuFavoritesModified()
    {
      MenuFavoritesModified?.Invoke(this, EventArgs.Empty);
    }
  }
}

using System;
using Lanrovel.Engineering;

namespace Lanrovel.Services.Notification
{
    /// <summary>
    /// Tells the views that the user's favourites changed.
    /// </summary>
    [Service]
    public interface IFavoriteChangeNotifier
    {
        event EventHandler MonitorWindowFavoritesModified;

        event EventHandler MenuFavoritesModified;

        void RaiseMonitorWindowFavoritesModified();

        void RaiseMenuFavoritesModified();
    }
}

using System;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// When a package was created and updated, and what changed.
    /// </summary>
    public interface IPackageHistory
    {
        void AddHistoryItem(DateTime dateTime, string text);

        ReadOnlyCollection<IHistoryItem> HistoryItems { get; }

        DateTime CreatedAt { get; set; }

        DateTime UpdatedAt { get; set; }
    }
}

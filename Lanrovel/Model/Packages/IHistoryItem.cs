using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// One entry of a package history.
    /// </summary>
    public interface IHistoryItem
    {
        DateTime DateTime { get; }

        string Text { get; }
    }
}

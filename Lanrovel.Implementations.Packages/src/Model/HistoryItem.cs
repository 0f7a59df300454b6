/*
 * Immutable pair of a timestamp and a text, both fixed in the constructor and exposed through
 * get-only properties.
 */
using Lanrovel.Model.Packages;
using System;

namespace Lanrovel.Implementations.Packages.Model
{
    internal class HistoryItem : IHistoryItem
    {
        public HistoryItem(
          DateTime dateTime,
          string text)
        {
            this.DateTime = dateTime;
            this.Text = text;
        }

        public DateTime DateTime { get; }

        public string Text { get; }
    }
}

/*
 * Holds a package's created and updated times and a list of dated notes. ReadFromXml replaces the
 * notes from the History element, and WriteToXml appends one such element. Times are written as
 * invariant-culture text and parsed back through ReadDate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace LanrovelPackage.Manifest
{
    /// <summary>
    /// When a package was created and updated, and the history entries, written as the History
    /// element (CreatedAt, UpdatedAt and each HistoryItem's DateTime in the invariant culture).
    /// </summary>
    public class PackageHistory
    {
        /// <summary>
        /// A list of pairs keeps insertion order and allows several notes with the same time.
        /// </summary>
        private readonly List<KeyValuePair<DateTime, string>> items = new List<KeyValuePair<DateTime, string>>();

        public DateTime CreatedAt { get; set; }

        public DateTime UpdatedAt { get; set; }

        public IEnumerable<KeyValuePair<DateTime, string>> Items => this.items;

        public void AddHistoryItem(DateTime dateTime, string text)
        {
            this.items.Add(new KeyValuePair<DateTime, string>(dateTime, text));
        }

        internal void ReadFromXml(XmlNode parent)
        {
            // Notes are cleared, but without a History element CreatedAt and UpdatedAt keep their
            // current values.
            this.items.Clear();
            if (!(parent.SelectSingleNode("History") is XmlElement history))
            {
                return;
            }
            // A missing or unparsable attribute gives DateTime.MinValue, through ReadDate.
            this.CreatedAt = ReadDate(history.GetAttribute("CreatedAt"));
            this.UpdatedAt = ReadDate(history.GetAttribute("UpdatedAt"));
            foreach (XmlElement item in history.SelectNodes("HistoryItem"))
            {
                this.AddHistoryItem(ReadDate(item.GetAttribute("DateTime")), item.InnerText);
            }
        }

        internal void WriteToXml(XmlNode parent)
        {
            var document = parent.OwnerDocument;
            var history = document.CreateElement("History");
            // The invariant general format holds whole seconds, so times that are read back lose
            // any fraction of a second.
            history.SetAttribute("CreatedAt", this.CreatedAt.ToString(CultureInfo.InvariantCulture));
            history.SetAttribute("UpdatedAt", this.UpdatedAt.ToString(CultureInfo.InvariantCulture));
            foreach (var entry in this.items)
            {
                var item = document.CreateElement("HistoryItem");
                item.SetAttribute("DateTime", entry.Key.ToString(CultureInfo.InvariantCulture));
                // A CDATA section keeps the note text as written; reading takes it back through
                // InnerText.
                item.AppendChild(document.CreateCDataSection(entry.Value));
                history.AppendChild(item);
            }
            parent.AppendChild(history);
        }

        private static DateTime ReadDate(string text)
        {
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// Contains the package history
    /// </summary>
    internal class PackageHistory : IPackageHistory
    {
        /// <summary>
        /// Holds all history items.
        /// </summary>
        private readonly List<IHistoryItem> historyItems = new List<IHistoryItem>();

        /// <summary>
        /// Serving as history root element.
        /// </summary>
        private const string HistoryElementName = "History";

        /// <summary>
        /// Serving as name of elements representing history items.
        /// </summary>
        private const string HistoryItemElementName = "HistoryItem";

        /// <summary>
        /// Possible attribute holding created date.
        /// </summary>
        private const string CreatedAtAttributeName = "CreatedAt";

        /// <summary>
        /// Possible attribute holding updated date.
        /// </summary>
        private const string UpdatedAtAttributeName = "UpdatedAt";

        /// <summary>
        /// Possible attribute holding date and time for a history entry.
        /// </summary>
        private const string DateTimeAttributeName = "DateTime";

        /// <summary>
        /// Adds an history item for a specified date.
        /// </summary>
        /// <param name="dateTime">The date and time, the changes took place.</param>
        /// <param name="text">Further details.</param>
        public void AddHistoryItem(DateTime dateTime, string text)
        {
            historyItems.Add(new HistoryItem(dateTime, text));
        }

        /// <summary>
        /// Gets all history items in the order they were added.
        /// </summary>
        public ReadOnlyCollection<IHistoryItem> HistoryItems
        {
            // Each call wraps the internal list in a new read-only view; callers cannot add items
            // except through AddHistoryItem.
            get { return new ReadOnlyCollection<IHistoryItem>(historyItems); }
        }

        /// <summary>
        /// Gets or sets the date when the package was created.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the date when the package was updated.
        /// </summary>
        public DateTime UpdatedAt { get; set; }

        /// <summary>
        /// Returns the <see cref="History"/> containing the document history.
        /// </summary>
        /// <param name="doc">The parent document for the new node, may not be null.</param>
        /// <returns>Builds and returns a History node.</returns>
        public XmlNode ToXml(XmlDocument doc)
        {
            var historyNode = doc.CreateElement(HistoryElementName);
            var createdAtAttribute = doc.CreateAttribute(CreatedAtAttributeName);
            // Dates are written in invariant culture so that FromXml, which also parses with
            // invariant culture, reads them back on any machine locale.
            createdAtAttribute.Value = CreatedAt.ToString(CultureInfo.InvariantCulture);
            historyNode.Attributes.Append(createdAtAttribute);
            var updatedAtAttribute = doc.CreateAttribute(UpdatedAtAttributeName);
            updatedAtAttribute.Value = UpdatedAt.ToString(CultureInfo.InvariantCulture);
            historyNode.Attributes.Append(updatedAtAttribute);

            // Items are written in list order, which is the order they were added, and FromXml
            // reads them back in document order.
            foreach (var entry in historyItems)
            {
                // Create new node named for each item.
                var historyItemNode = doc.CreateElement(HistoryItemElementName);

                // Set history time stamp content accordingly.
                var historyTimeAttribute = doc.CreateAttribute(DateTimeAttributeName);
                // The item timestamp uses the same invariant format as CreatedAt and UpdatedAt.
                historyTimeAttribute.Value = entry.DateTime.ToString(CultureInfo.InvariantCulture);
                historyItemNode.Attributes.Append(historyTimeAttribute);

                // CDATA section holding items text.
                var cdata = doc.CreateCDataSection(entry.Text);
                historyItemNode.AppendChild(cdata);

                // Append history item to history node.
                historyNode.AppendChild(historyItemNode);
            }
            return historyNode;
        }

        /// <summary>
        /// Returns the <see cref="History"/> Object containing all history items from the given parentNode.
        /// </summary>
        /// <param name="parentNode">The XmlNode to be searched for History node, may not be null.</param>
        /// <returns>Retrieves the history information from the given XmlNode as parent node and returns it.</returns>
        public static IPackageHistory FromXml(XmlNode parentNode)
        {
            var historyNode = parentNode.SelectSingleNode(HistoryElementName) as XmlElement;
            // A missing History element yields an empty history with default dates instead of
            // null.
            if (historyNode == null)
            {
                return new PackageHistory();
            }
            var history = new PackageHistory();

            if (historyNode.HasAttribute(CreatedAtAttributeName))
            {
                DateTime parsedDateTime;
                // An unparsable CreatedAt is ignored and leaves the default DateTime value rather
                // than failing the read.
                if (DateTime.TryParse(historyNode.Attributes[CreatedAtAttributeName].Value, CultureInfo.InvariantCulture,
                                      DateTimeStyles.None, out parsedDateTime))
                {
                    history.CreatedAt = parsedDateTime;
                }
            }
            if (historyNode.HasAttribute(UpdatedAtAttributeName))
            {
                DateTime parsedDateTime;
                if (DateTime.TryParse(historyNode.Attributes[UpdatedAtAttributeName].Value, CultureInfo.InvariantCulture,
                                      DateTimeStyles.None, out parsedDateTime))
                {
                    history.UpdatedAt = parsedDateTime;
                }
            }

            var historyItems = historyNode.SelectNodes(HistoryItemElementName);
            if (historyItems != null)
            {
                foreach (XmlElement elementNode in historyItems)
                {
                    // A missing or unparsable item timestamp falls back to DateTime.MinValue, but
                    // the item is still kept.
                    var dateTime = DateTime.MinValue;
                    if (elementNode.HasAttribute(DateTimeAttributeName))
                    {
                        DateTime parsedDateTime;
                        var fineParsed = DateTime.TryParse(elementNode.Attributes[DateTimeAttributeName].Value,
                                                           CultureInfo.InvariantCulture, DateTimeStyles.None,
                                                           out parsedDateTime);
                        // TryParse already sets the output to MinValue on failure; this line makes
                        // that fallback explicit.
                        dateTime = fineParsed ? parsedDateTime : DateTime.MinValue;
                    }

                    // InnerText joins all text and CDATA children of the item, so surrounding
                    // whitespace is kept as written.
                    history.AddHistoryItem(dateTime, elementNode.InnerText);
                }
            }

            return history;
        }
    }
}

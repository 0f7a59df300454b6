/*
 * Wraps one loaded LogbookItem and renders its fields as text through a LogbookItemParser shared
 * by all items of a logbook. Values gives the whole row in the StrategyLogbook column order,
 * GetValue gives one cell by column key, and Text and ErrorCode expose the event text and id.
 * Items sort by entry number, so a list of them can be ordered as the device numbered its entries.
 * Every text is computed on access, with nothing cached.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Logbook
{
    using System;
    using System.Collections.Generic;
    using Properties;
    using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
    using Lanrovel.Model.ServiceDataUpload;

    internal class StrategyLogbookItem : ILogbookItem, IComparable
    {
        private readonly LogbookItem logbookItem;
        private readonly LogbookItemParser logbookItemParser;

        public StrategyLogbookItem(StrategyLogbook logbook, LogbookItem logbookItem, LogbookItemParser logbookItemParser)
        {
            Logbook = logbook;
            this.logbookItem = logbookItem;
            this.logbookItemParser = logbookItemParser;
        }

        public StrategyLogbook Logbook { get; }

        /// <summary>
        /// Compares entry numbers, e.g. entry 3 against entry 7 is negative. Null or a different
        /// type returns 1, so this item sorts after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            var item = obj as StrategyLogbookItem;
            return item == null ? 1 : logbookItem.EntryNumber.CompareTo(item.logbookItem.EntryNumber);
        }

        public string Text => logbookItemParser.GetEventText(logbookItem);

        /// <summary>
        /// The event id is cast to uint and never null.
        /// </summary>
        public uint? ErrorCode => new uint?((uint)logbookItem.EventId);
        /// <summary>
        /// Built anew on each access; its seven entries follow the order Number, Time, Counter,
        /// Severity, Id, Event, Layer.
        /// </summary>
        public ReadOnlyCollection<string> Values => new ReadOnlyCollection<string>(new List<string>
            {
                logbookItem.EntryNumber.ToString(),
                logbookItemParser.GetTime(logbookItem),
                logbookItemParser.GetCounter(logbookItem),
                logbookItemParser.GetSeverityText(logbookItem.Severity),
                logbookItemParser.GetEventId(logbookItem),
                logbookItemParser.GetEventText(logbookItem),
                logbookItemParser.GetLayerText((int)logbookItem.Layer)
            });

        /// <summary>
        /// Keys are matched case-sensitively against the StrategyLogbook column keys; any other
        /// name returns null.
        /// </summary>
        public string GetValue(string columnName)
        {
            switch (columnName)
            {
                case "Number":
                    return logbookItem.EntryNumber.ToString();
                case "Time":
                    return logbookItemParser.GetTime(logbookItem);
                case "Counter":
                    return logbookItemParser.GetCounter(logbookItem);
                case "Severity":
                    return logbookItemParser.GetSeverityText(logbookItem.Severity);
                case "Id":
                    return logbookItemParser.GetEventId(logbookItem);
                case "Event":
                    return logbookItemParser.GetEventText(logbookItem);
                case "Layer":
                    return logbookItemParser.GetLayerText((int)logbookItem.Layer);
            }
            return null;
        }
    }
}

namespace Lanrovel.StrategyLibrary.Device8400.LogbookBaseLine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lanrovel.Engineering;
    using Lanrovel.Model.ServiceDataUpload;
    using Lanrovel.StrategyLibrary.Device8400;
    using DorsaVo;

    /// <summary>
    /// Diagnostics logbook as raw container for all diagnostics items read from device.
    /// </summary>
    internal class LogbookDevice8400BaseLine : LogbookBase
    {
        private List<LogbookColumn> columns;

        /// <summary>
        /// Columns that should be used for the diagnostics log.
        /// </summary>
        /// <Returns>Returns list of DiagnosticsLogColumn objects.</Returns>
        public override ReadOnlyCollection<LogbookColumn> Columns
        {
            get
            {
                // Columns are built lazily on first access and reused afterwards.
                if (columns == null)
                {
                    InitLogbookColumns();
                }

                // Each call wraps the same list in a new read-only view, so callers cannot add or
                // remove columns.
                return new ReadOnlyCollection<LogbookColumn>(columns);
            }
        }

        /// <summary>
        /// Initializes the diagnostic logbook columns.
        /// </summary>
        public void InitLogbookColumns()
        {
            if (columns == null)
            {
                // The column order must match the order of Values in the logbook item, or the
                // cells land under the wrong headers.
                columns = new List<LogbookColumn>
                {
                    new LogbookColumn("ColumnConsNo", Strings.ColumnConsNo),
                    new LogbookColumn("ColumnNumerator", Strings.ColumnNumerator),
                    new LogbookColumn("ColumnType", Strings.ColumnType),
                    new LogbookColumn("ColumnSubjectMatter", Strings.ColumnSubjectMatter),
                    new LogbookColumn("ColumnErrorText", Strings.ColumnErrorText),
                    new LogbookColumn("ColumnTimestamp", Strings.ColumnTimestamp),
                    new LogbookColumn("ColumnErrorNumber", Strings.ColumnErrorNumber),
                };
            }
        }

        /// <summary>
        /// Checks if the item is alredy contained in the list.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>True, if item is already contained in logbook.</returns>
        public bool Contains(LogbookItemDevice8400BaseLine item)
        {
            // This goes through the sorted Items copy, and the check uses the item's Equals, which
            // is not overridden here, so it matches by reference.
            return this.Items.Contains(item);
        }


        /// <summary>
        /// the diagnostic logbook items ordered by line number
        /// </summary>
        public override ReadOnlyCollection<ILogbookItem> Items
        {
            get
            {
                // all diagnostic items ordered by line number beginning by 1.
                List<LogbookItemDevice8400BaseLine> logbookItems = new List<LogbookItemDevice8400BaseLine>();
                foreach (ILogbookItem item in base.Items)
                {
                    // The cast throws if the base holds any item that is not of this item type.
                    logbookItems.Add((LogbookItemDevice8400BaseLine)item);
                }

                // OrderBy is a stable sort, so items with equal line numbers keep the order they
                // had in the base collection.
                logbookItems = logbookItems.OrderBy(o => o.LineNumber).ToList();

                // copy them to a empty list to jump over the sort logic in base class
                List<ILogbookItem> orderedLogbookItems = new List<ILogbookItem>();
                foreach (LogbookItemDevice8400BaseLine item in logbookItems)
                {
                    orderedLogbookItems.Add(item);
                }

                return new ReadOnlyCollection<ILogbookItem>(orderedLogbookItems);
            }
        }
    }
}

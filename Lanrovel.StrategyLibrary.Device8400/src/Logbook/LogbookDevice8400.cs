/*
 * Holds the column layout of an 8400 logbook and returns its stored entries sorted by line number.
 * The column list is built lazily with eight fixed columns, and the reader then appends trace
 * columns to it. Entries come from base.Items, and Items re-reads them on every access, casts each
 * one to LogbookItemDevice8400 and returns a sorted copy.
 */
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    internal class LogbookDevice8400 : LogbookBase
    {
        /// <summary>
        /// Null until first needed. Once built it is only appended to and never reset.
        /// </summary>
        private List<LogbookColumn> columns;

        #region · Columns ·

        /// <summary>
        /// The returned wrapper sits over the live list, so columns appended later also show
        /// through a wrapper obtained earlier.
        /// </summary>
        public override ReadOnlyCollection<LogbookColumn> Columns
        {
            get
            {
                if (columns == null)
                {
                    InitLogbookColumns();
                }
                return new ReadOnlyCollection<LogbookColumn>(columns);
            }
        }

        /// <summary>
        /// Does nothing if the list already exists, so calling it after AddLogbookColumns keeps the
        /// added columns. The order of these eight columns matches the first eight strings of
        /// LogbookItemDevice8400.Values.
        /// </summary>
        public void InitLogbookColumns()
        {
            if (columns == null)
            {
                columns = new List<LogbookColumn>
                              {
                                  new LogbookColumn("ColumnConsNo", Strings.ColumnConsNo),
                                  new LogbookColumn("ColumnActive", Strings.ColumnActive),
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
        /// Builds the eight base columns first when needed, so added columns always come after
        /// them.
        /// </summary>
        public void AddLogbookColumns(LogbookColumn column)
        {
            if (columns == null)
            {
                InitLogbookColumns();
            }
            columns.Add(column);
        }

        #endregion


        #region · Items ·

        /// <summary>
        /// Checks against the sorted snapshot from Items, so each call rebuilds and sorts the whole
        /// list.
        /// </summary>
        public bool Contains(LogbookItemDevice8400 item)
        {
            return Items.Contains(item);
        }

        /// <summary>
        /// Builds a new sorted copy on each access. An entry that is not a LogbookItemDevice8400
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public override ReadOnlyCollection<ILogbookItem> Items
        {
            get
            {
                var l8400List = new List<LogbookItemDevice8400>();

                foreach (var item in base.Items)
                {
                    l8400List.Add((LogbookItemDevice8400)item);
                }

                // OrderBy is stable, so entries with the same line number keep the order in which
                // base.Items returned them.
                l8400List = l8400List.OrderBy(o => o.LineNumber).ToList();

                var itemsList = new List<ILogbookItem>();

                foreach (var item in l8400List)
                {
                    itemsList.Add(item as ILogbookItem);
                }

                return new ReadOnlyCollection<ILogbookItem>(itemsList);
            }
        }

        #endregion
    }
}

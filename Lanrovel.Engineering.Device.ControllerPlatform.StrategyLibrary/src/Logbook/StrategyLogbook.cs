/*
 * Holds a loaded logbook's file version and checksum and defines its seven columns, whose keys are
 * the ones StrategyLogbookItem.GetValue answers. Column order matches the order of
 * StrategyLogbookItem.Values.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Logbook
{
    using System.Collections.Generic;
    using Properties;
    using Lanrovel.Model.ServiceDataUpload;

    internal class StrategyLogbook : LogbookBase
    {
        public StrategyLogbook()
        {
            // ColumnList is static and rebuilt by every construction, so all instances share the
            // most recently created list with the current resource texts.
            ColumnList = new List<LogbookColumn>
                {
                        new LogbookColumn("Number", Resources.ColumnNumber),
                        new LogbookColumn("Time",Resources.ColumnTime),
                        new LogbookColumn("Counter", Resources.ColumnCounter),
                        new LogbookColumn("Severity", Resources.ColumnSeverity),
                        new LogbookColumn("Id", Resources.ColumnId),
                        new LogbookColumn("Event", Resources.ColumnEvent),
                        new LogbookColumn("Layer", Resources.ColumnLayer),
                    };

            Columns = new ReadOnlyCollection<LogbookColumn>(ColumnList);
        }

        /// <summary>
        /// Chains to the parameterless constructor so the columns are always set up.
        /// </summary>
        public StrategyLogbook(uint logbookFileVersion) : this()
        {
            LogbookFileVersion = logbookFileVersion;
        }

        public uint LogbookFileVersion { get; private set; }
        public override ReadOnlyCollection<LogbookColumn> Columns { get; }
        public uint Checksum { get; set; }

        #region Internals

        internal static IList<LogbookColumn> ColumnList { get; private set; }

        #endregion
    }
}

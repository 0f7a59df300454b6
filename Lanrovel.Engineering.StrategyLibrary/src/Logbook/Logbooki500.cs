/*
 * Supplies the column layout for i500 logbooks: the same five columns as the EtherCAT layout plus
 * a trailing "Count" column, whose value LogbookItemi500 provides. The list is built once on first
 * access and cached in this class's own field, separate from the base class cache.
 */
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Engineering.StrategyLibrary;
using System.Collections.Generic;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    /// <since>1.16</since>
    internal class Logbooki500 : LogbookEtherCAT
    {
        #region Members

        /// <summary>
        /// Separate cache; the base class field is private and not touched by this override.
        /// </summary>
        private List<LogbookColumn> columns;
        #endregion

        #region Public Properties


        public override ReadOnlyCollection<LogbookColumn> Columns
        {
            get
            {
                if (columns == null)
                {
                    // Built only on the first read of Columns.
                    columns = new List<LogbookColumn>()
                    {                        
                        new LogbookColumn("TimeStamp", Resources.LogbookColumnTime),
                        new LogbookColumn("MessageType", Resources.LogbookColumnMessageType),
                        new LogbookColumn("Source", Resources.LogbookColumnErrorSource),
                        new LogbookColumn("CiA402ErroCode", Resources.LogbookColumnCiA402ErrorCode),                        
                        new LogbookColumn("Text", Resources.LogbookColumnText),
                        new LogbookColumn("Count", Resources.LogbookColumnCount),
                    };
                }
                // A new read-only wrapper per call over the same cached list.
                return new ReadOnlyCollection<LogbookColumn>(columns);
            }
        }
        #endregion
    }
}

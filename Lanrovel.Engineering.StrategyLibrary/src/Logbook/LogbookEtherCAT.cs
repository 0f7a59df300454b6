/*
 * Defines the column layout for EtherCAT logbooks. There are five columns, each pairing a key used
 * to look up item values with a localized header from Resources, built on first access and cached.
 */
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Engineering.StrategyLibrary;
using System.Collections.Generic;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    /// <since>1.16</since>
    internal class LogbookEtherCAT : LogbookBase
    {
        #region Members

        /// <summary>
        /// Cached column definitions; null until Columns is first read.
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
                    // Built only once; later reads reuse the same list.
                    columns = new List<LogbookColumn>()
                    {                        
                        new LogbookColumn("TimeStamp", Resources.LogbookColumnTime),
                        new LogbookColumn("MessageType", Resources.LogbookColumnMessageType),
                        new LogbookColumn("Source", Resources.LogbookColumnErrorSource),
                        new LogbookColumn("CiA402ErroCode", Resources.LogbookColumnCiA402ErrorCode),                        
                        new LogbookColumn("Text", Resources.LogbookColumnText)
                    };
                }
                // A fresh read-only wrapper is returned each time, so callers cannot add or remove
                // entries in the cached list.
                return new ReadOnlyCollection<LogbookColumn>(columns);
            }
        }
        #endregion
    }
}

/*
 * Logbook whose three columns (Text, PowerOnTime, Quantity) match the keys that
 * LogbookItemParameters.GetValue answers.
 */
using System.Collections.Generic;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    internal class LogbookParameters : LogbookBase
    {
        private List<LogbookColumn> columns;
        public override ReadOnlyCollection<LogbookColumn> Columns
        {
            get
            {
                // Built once on first access; each call wraps the same list in a new read-only
                // view.
                if (columns == null)
                {
                    columns = new List<LogbookColumn>()
                    {
                        new LogbookColumn("Text", Resources.LogbookColumnErrorDescription),
                        new LogbookColumn("PowerOnTime", Resources.LogbookColumnPoweronTimeMeter),
                        new LogbookColumn("Quantity", Resources.LogbookColumnQuantity)
                    };
                }

                return new ReadOnlyCollection<LogbookColumn>(columns);
            }
        }
    }
}

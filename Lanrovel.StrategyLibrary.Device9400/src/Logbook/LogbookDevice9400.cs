/*
 * Holds the logbook entries read from a 9400 drive and gives them a fixed six-column layout. The
 * column keys are the same strings that LogbookItemDevice9400.GetValue switches on. Contains lets
 * the reader skip an entry it has already added.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.StrategyLibrary.Device9400.Logbook
{
  internal class LogbookDevice9400 : LogbookBase
  {
    private List<LogbookColumn> columns;

    public override ReadOnlyCollection<LogbookColumn> Columns
    {
      get
      {
        // On the first access the list is built and stored in the field within this expression.
        // Later calls wrap the stored list, so every call returns a new read-only view of one
        // list.
        return this.columns == null ? new ReadOnlyCollection<LogbookColumn>(this.columns = new List<LogbookColumn>()
        {
          new LogbookColumn("Reaction", Properties.Resources.LogbookColumnMessageType),
          new LogbookColumn("Text", Properties.Resources.LogbookColumnEvent),
          new LogbookColumn("Counter", Properties.Resources.LogbookColumnQuantity),
          new LogbookColumn("PowerUpTime", Properties.Resources.LogbookColumnPowerOn),
          new LogbookColumn("Time", Properties.Resources.LogbookColumnInternalClock),
          new LogbookColumn("Module", Properties.Resources.LogbookColumnModule)
        }) : new ReadOnlyCollection<LogbookColumn>(this.columns);
      }
    }

    public bool Contains(LogbookItemDevice9400 item)
    {
      return this.Items.Contains(item);
    }
  }
}

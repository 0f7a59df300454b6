/*
 * Reuses the EtherCAT reading loop for i500 devices, changing only the object index base, the
 * logbook created and the item type each message is parsed into.
 */
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    [StrategyComponent]
    public class LogbookReaderi500 : LogbookReaderEtherCAT
    {
        protected override ILogbook CreateLogbook()
        {
            return new Logbooki500();
        }

        protected override int LogbookIndex
        {
            get
            {
                return 8198;
            }
        }

        protected override ILogbookItem CreateLogbookItem(LogbookReaderEtherCAT logbookReader, byte[] diagnosisMessage, IDevice context, CultureInfo culture)
        {
            return new LogbookItemi500(logbookReader, diagnosisMessage, context, culture);
        }
    }
}

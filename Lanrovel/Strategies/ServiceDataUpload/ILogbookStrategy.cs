using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Strategies.ServiceDataUpload
{
    /// <summary>
    /// How a kind of device reads, converts and deletes its logbook; the strategy manager hands it its device.
    /// </summary>
    [Strategy]
    public interface ILogbookStrategy : IDeviceStrategy
    {
        ILogbook Read(ILogbookReaderObserver subscriber);

        void Abort();

        ReadOnlyCollection<LogbookColumn> LogbookColumns { get; }

        ILogbookItem ConvertToLogbookItem(object data);

        bool CanDeleteLogbook { get; }

        IResult<bool> DeleteLogbook();
    }
}

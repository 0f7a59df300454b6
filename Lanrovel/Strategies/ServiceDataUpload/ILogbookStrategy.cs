using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Strategies.ServiceDataUpload
{
    /// <summary>
    /// How a kind of device reads, converts and deletes its logbook.
    /// </summary>
    [Strategy]
    public interface ILogbookStrategy
    {
        ILogbook Read(ILogbookReaderObserver subscriber);

        void Abort();

        ReadOnlyCollection<LogbookColumn> LogbookColumns { get; }

        ILogbookItem ConvertToLogbookItem(object data);

        bool CanDeleteLogbook { get; }

        IResult<bool> DeleteLogbook();
    }
}

using Lanrovel.Engineering;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Strategies.ServiceDataUpload
{
    /// <summary>
    /// A device's way of reading and deleting its logbook.
    /// </summary>
    [Strategy]
    public interface ILogbookStrategy
    {
        ILogbook Read(ILogbookReaderObserver subscriber);

        ReadOnlyCollection<LogbookColumn> LogbookColumns { get; }

        void Abort();

        ILogbookItem ConvertToLogbookItem(object data);

        bool CanDeleteLogbook { get; }

        IResult<bool> DeleteLogbook();
    }
}

/*
 * Declares the service for a device's service data: it checks support, hands out a transfer and
 * writes that transfer to a named file. It also gives a logbook reader and converts raw data into
 * logbook items.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Services.ServiceDataUpload
{
    [Service]
    public interface IServiceDataUpload
    {
        bool HasServiceDataUpload(IDevice device);

        IServiceDataUploadTransfer GetServiceDataUploadTransfer(IDevice device);

        void WriteServiceDataFile(IServiceDataUploadTransfer transfer, string filename);

        ILogbookReader GetLogbookReader(IDevice device);

        ILogbookItem ConvertToLogbookItem(object data, IDevice device);
    }
}

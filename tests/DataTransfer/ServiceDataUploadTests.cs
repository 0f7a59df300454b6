using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.ServiceDataUpload;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    [Collection("SystemManager")]
    public class ServiceDataUploadTests
    {
        [Fact]
        public void ServiceDataAreUploadedAndWrittenToTheirFile()
        {
            IDevice device = SimulatedDrive.Create();
            var serviceData = SystemManager.GetService<IServiceDataUpload>();
            var transferManager = SystemManager.GetService<IDataTransferManager>();
            var transfer = serviceData.GetServiceDataUploadTransfer(device);
            var process = transferManager.CreateTransferProcess();
            transferManager.Add(process, transfer);
            var handler = new RecordingHandler();
            transferManager.Start(process, handler);
            Assert.True(handler.ProcessFinished.WaitOne(10000));
            Assert.Equal(TransferState.Successful, transfer.State);
            Assert.False(transfer.HasError);

            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            serviceData.WriteServiceDataFile(transfer, file);

            // The simulated drive has no logbook: the file says so after the service parameters.
            Assert.Contains("Service data not available.", File.ReadAllText(file));
        }
    }
}

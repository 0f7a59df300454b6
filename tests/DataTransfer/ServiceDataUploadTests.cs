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
            // As at the program's start, the strategy libraries next to it are registered.
            Lanrovel.Tests.Strategies.LogbookStrategyTests.RegisterStrategyLibraries();
            IDevice device = SimulatedDrive.Create();
            var serviceData = SystemManager.GetService<IServiceDataUpload>();
            var transferManager = SystemManager.GetService<IDataTransferManager>();
            var transfer = serviceData.GetServiceDataUploadTransfer(device);
            var process = transferManager.CreateTransferProcess();
            transferManager.Add(process, transfer);
            var handler = new RecordingHandler();
            transferManager.Start(process, handler);
            Assert.True(handler.ProcessFinished.WaitOne(10000));
            // The drive names the 8400 logbook strategy, whose reading needs the drive online: offline
            // the logbook part fails, and the file still holds what was read.
            Assert.Equal(TransferState.Failed, transfer.State);

            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            serviceData.WriteServiceDataFile(transfer, file);

            // The file opens with the service data's topics, the file name first.
            Assert.StartsWith("Topic,Value", File.ReadAllText(file));
            Assert.Contains(file, File.ReadAllText(file));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.StrategyLibrary.ParameterSetTransfer;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    /// <summary>
    /// Records what a transfer process reports; optionally holds the first progress report until the process is aborted.
    /// </summary>
    internal class RecordingHandler : ITransferMessageHandler
    {
        public readonly ManualResetEvent Started = new ManualResetEvent(false);
        public readonly ManualResetEvent Aborting = new ManualResetEvent(false);
        public readonly ManualResetEvent ProcessFinished = new ManualResetEvent(false);
        public readonly List<string> Errors = new List<string>();
        public bool HoldUntilAborted;

        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            this.Started.Set();
            if (this.HoldUntilAborted)
            {
                // The process tells the handler that it aborts before it tells its transfers: the transfer goes on once they are told.
                if (this.Aborting.WaitOne(5000))
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void NotifyError(ITransfer transfer, string message) => this.Errors.Add(message);

        public void NotifyMessage(ITransfer transfer, string message)
        {
        }

        public void NotifyFinished(ITransfer transfer)
        {
        }

        public void NotifyAborting(ITransferProcess transferProcess) => this.Aborting.Set();

        public void NotifyProcessFinished(ITransferProcess transferProcess) => this.ProcessFinished.Set();
    }

    [Collection("SystemManager")]
    public class ParameterSetTransferTests
    {
        private readonly IParameterManager parameters = SystemManager.GetService<IParameterManager>();
        private readonly IDataTransferManager transferManager = SystemManager.GetService<IDataTransferManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        public ParameterSetTransferTests()
        {
            // As the program's start does with each *StrategyLibrary*.dll next to it.
            SystemManager.RegisterStrategyComponents(typeof(ParameterManagerParameterSetUpload).Assembly);
        }

        private object Value(int code) => this.parameters.Read(this.parameters.GetParameter(this.device, new CodeId(code, 0))).ParameterValue.Value;

        private void Write(int code, object value) => Assert.False(this.parameters.Write(this.parameters.CreateParameterValue(this.parameters.GetParameter(this.device, new CodeId(code, 0)), value)).HasError);

        private ITransferProcess Run(ITransfer transfer, RecordingHandler handler)
        {
            var process = this.transferManager.CreateTransferProcess();
            this.transferManager.Add(process, transfer);
            this.transferManager.Start(process, handler);
            Assert.True(handler.ProcessFinished.WaitOne(10000));
            return process;
        }

        [Fact]
        public void ParameterSetIsUploadedToAFileAndDownloadedBack()
        {
            this.Write(11, 12.5);
            var upload = SystemManager.GetService<IParameterSetUpload>();
            Assert.True(upload.HasParameterSetUpload(this.device));
            var uploadTransfer = upload.GetParameterSetUploadTransfer(this.device);
            Assert.True(this.Run(uploadTransfer, new RecordingHandler()).Successful);
            Assert.Equal(TransferState.Successful, uploadTransfer.State);

            var fileManager = SystemManager.GetService<IParameterFileManager>();
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".gdc"));
            fileManager.WriteParameterFile(file, this.device, uploadTransfer.ParameterValues);

            this.Write(11, 3.0);
            var set = fileManager.EvaluateParameterFile(fileManager.ReadParameterFile(file), this.device, true).ParameterSets.Single();
            var download = SystemManager.GetService<IParameterSetDownload>();
            var downloadTransfer = download.GetParameterSetDownloadTransfer(this.device);
            download.SetStartStopOptions(downloadTransfer, false, false, false, false, false, false);
            download.SetValuesToDownload(downloadTransfer, 0, new Dictionary<int, IEnumerable<IParameterValue>> { { 0, set.ValidParameterValues } });
            Assert.True(this.Run(downloadTransfer, new RecordingHandler()).Successful);

            Assert.Equal(12.5, this.Value(11));
        }

        [Fact]
        public void DownloadWithoutValuesEndsInError()
        {
            var download = SystemManager.GetService<IParameterSetDownload>();
            var transfer = download.GetParameterSetDownloadTransfer(this.device);
            download.SetValuesToDownload(transfer, 0, new Dictionary<int, IEnumerable<IParameterValue>>());
            var handler = new RecordingHandler();

            Assert.False(this.Run(transfer, handler).Successful);
            Assert.Equal(TransferState.Error, transfer.State);
            Assert.Single(handler.Errors);
        }

        [Fact]
        public void SaveInADeviceWithoutSaveStrategyEndsInError()
        {
            var save = SystemManager.GetService<ISaveParameterSet>();
            Assert.False(save.CanSaveParameterSet(this.device));
            var transfer = save.GetSaveParameterSetTransfer(this.device);
            var handler = new RecordingHandler();

            Assert.False(this.Run(transfer, handler).Successful);
            Assert.Equal(TransferState.Error, transfer.State);
            Assert.Single(handler.Errors);
        }

        [Fact]
        public void TransferAbortedMidwayReportsItsState()
        {
            var transfer = SystemManager.GetService<IParameterSetUpload>().GetParameterSetUploadTransfer(this.device);
            var handler = new RecordingHandler { HoldUntilAborted = true };
            var process = this.transferManager.CreateTransferProcess();
            this.transferManager.Add(process, transfer);
            this.transferManager.Start(process, handler);
            Assert.True(handler.Started.WaitOne(10000));

            this.transferManager.Abort(process);

            Assert.True(handler.ProcessFinished.WaitOne(10000));
            Assert.Equal(TransferState.Aborted, transfer.State);
            Assert.False(process.Successful);
            Assert.False(process.IsRunning);
        }
    }
}

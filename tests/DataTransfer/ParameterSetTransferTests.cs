/*
 * Drives parameter-set transfers through the data transfer manager on simulated devices. The cases
 * are an upload to a file and download back, errors when values or a save strategy are missing, an
 * abort mid-transfer, and the multi-set 9300 download that activates sets through C358.
 * RecordingHandler is every process's message handler. It signals start, abort and end through
 * events the test thread waits on, and can hold the first progress report so an abort lands
 * mid-transfer. ParameterSetControl9300 records what is written to C358.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.StrategyLibrary.ParameterSetTransfer;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Parameters;
using Lanrovel.Tests.Strategies;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    /// <summary>
    /// Records what a transfer process reports; optionally holds the first progress report until the process is aborted.
    /// </summary>
    internal class RecordingHandler : ITransferMessageHandler
    {
        /// <summary>
        /// Started is set on every progress report; the abort test waits on it to know the transfer
        /// is running.
        /// </summary>
        public readonly ManualResetEvent Started = new ManualResetEvent(false);
        public readonly ManualResetEvent Aborting = new ManualResetEvent(false);
        /// <summary>
        /// Run waits on ProcessFinished, which only NotifyProcessFinished sets.
        /// </summary>
        public readonly ManualResetEvent ProcessFinished = new ManualResetEvent(false);
        /// <summary>
        /// The tests read Errors only after ProcessFinished is set, and expect exactly one entry
        /// for each failed transfer.
        /// </summary>
        public readonly List<string> Errors = new List<string>();
        public bool HoldUntilAborted;

        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            this.Started.Set();
            // When holding, the first report blocks the transfer for up to 5 seconds until
            // NotifyAborting sets Aborting. On a timeout the transfer simply carries on.
            if (this.HoldUntilAborted)
            {
                // The process tells the handler that it aborts before it tells its transfers: the transfer goes on once they are told.
                if (this.Aborting.WaitOne(5000))
                {
                    // The 200 ms pause after the signal gives the process time to tell its
                    // transfers before this report returns.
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

    /// <summary>
    /// A 9300's parameter set control (C358): it takes the command to activate a set, the set's number times 10000,
    /// and clears itself once the set is active.
    /// </summary>
    internal class ParameterSetControl9300 : WriteHandler
    {
        public readonly List<object> Commands = new List<object>();

        public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
        {
            // Only C358 subindex 0 is handled; null is returned for any other parameter.
            if (parameterId != new CodeId(358, 0))
            {
                return null;
            }

            this.Commands.Add(newValue);
            // The command is answered with 0 of the written value's own type. A uint command of
            // 20000 (set 2 × 10000) thus reads back as 0u, which is how the control clears itself.
            return Convert.ChangeType(0, newValue.GetType());
        }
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

        /// <summary>
        /// Value reads code n, subindex 0, and returns the raw value. Write asserts the write had
        /// no error, so a failed write stops the test at that point.
        /// </summary>
        private object Value(int code) => this.parameters.Read(this.parameters.GetParameter(this.device, new CodeId(code, 0))).ParameterValue.Value;

        private void Write(int code, object value) => Assert.False(this.parameters.Write(this.parameters.CreateParameterValue(this.parameters.GetParameter(this.device, new CodeId(code, 0)), value)).HasError);

        /// <summary>
        /// The transfer is added before Start. The test fails if the process has not reported its
        /// end within 10 seconds.
        /// </summary>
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
            // The upload captures 12.5. Later 3.0 overwrites it on the device, so reading 12.5 at
            // the end can only come from the download.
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
            // Single fixes that the written file holds exactly one parameter set.
            var set = fileManager.EvaluateParameterFile(fileManager.ReadParameterFile(file), this.device, true).ParameterSets.Single();
            var download = SystemManager.GetService<IParameterSetDownload>();
            var downloadTransfer = download.GetParameterSetDownloadTransfer(this.device);
            download.SetStartStopOptions(downloadTransfer, false, false, false, false, false, false);
            // The values go under key 0, the same set number passed as the second argument.
            download.SetValuesToDownload(downloadTransfer, 0, new Dictionary<int, IEnumerable<IParameterValue>> { { 0, set.ValidParameterValues } });
            Assert.True(this.Run(downloadTransfer, new RecordingHandler()).Successful);

            Assert.Equal(12.5, this.Value(11));
        }

        [Fact]
        public void DownloadWithoutValuesEndsInError()
        {
            var download = SystemManager.GetService<IParameterSetDownload>();
            var transfer = download.GetParameterSetDownloadTransfer(this.device);
            // An empty dictionary is accepted here. The failure shows only when the process runs:
            // one error report and TransferState.Error.
            download.SetValuesToDownload(transfer, 0, new Dictionary<int, IEnumerable<IParameterValue>>());
            var handler = new RecordingHandler();

            Assert.False(this.Run(transfer, handler).Successful);
            Assert.Equal(TransferState.Error, transfer.State);
            Assert.Single(handler.Errors);
        }

        [Fact]
        public void SaveInADeviceWithoutSaveStrategyEndsInError()
        {
            // The simulated c550 names no save strategy.
            var device = SimulatedDrive.CreateOfPackage("SimulatedC550");
            var save = SystemManager.GetService<ISaveParameterSet>();
            // CanSaveParameterSet being false does not stop the transfer from being created;
            // running it ends in Error with one message.
            Assert.False(save.CanSaveParameterSet(device));
            var transfer = save.GetSaveParameterSetTransfer(device);
            var handler = new RecordingHandler();

            Assert.False(this.Run(transfer, handler).Successful);
            Assert.Equal(TransferState.Error, transfer.State);
            Assert.Single(handler.Errors);
        }

        [Fact]
        public void TransferAbortedMidwayReportsItsState()
        {
            var transfer = SystemManager.GetService<IParameterSetUpload>().GetParameterSetUploadTransfer(this.device);
            // HoldUntilAborted blocks the first progress report, so when Started fires the
            // transfer is still mid-way when Abort is called.
            var handler = new RecordingHandler { HoldUntilAborted = true };
            var process = this.transferManager.CreateTransferProcess();
            this.transferManager.Add(process, transfer);
            this.transferManager.Start(process, handler);
            Assert.True(handler.Started.WaitOne(10000));

            // Abort leads to NotifyAborting, which releases the held report; the transfer then
            // ends as Aborted.
            this.transferManager.Abort(process);

            Assert.True(handler.ProcessFinished.WaitOne(10000));
            Assert.Equal(TransferState.Aborted, transfer.State);
            Assert.False(process.Successful);
            Assert.False(process.IsRunning);
        }

        /// <summary>
        /// The four-set download of a simulated 9300 online (Lanrovel/Data/LDP/Simulated9300): a set is written, then
        /// activated through C358; all sets go from 4 down to 1, those without values left out.
        /// </summary>
        [Fact]
        public void NineThreeHundredDownloadWritesEachSetAndActivatesIt()
        {
            // The strategy libraries are registered before the 9300 device is created from its
            // package.
            LogbookStrategyTests.RegisterStrategyLibraries();
            var nineThreeHundred = SimulatedDrive.CreateOfPackage("Simulated9300");
            // Unlike the other tests, this one goes online. A device is created on the program's
            // adapter from the 9300's description, with the C358 handler registered on it, and
            // connected to nineThreeHundred. Writes therefore land in drive and can be read back
            // from it.
            var channel = ProgramDevice.OpenChannel();
            var drive = ProgramDevice.Adapter.CreateDevice(ProgramDevice.Adapter.CalculateFreeDeviceId(), SystemManager.GetService<ILxdDescriptionManager>().GetLxd(nineThreeHundred));
            var control = new ParameterSetControl9300();
            drive.Register(control);
            SystemManager.GetService<IConnectionManager>().Connect(nineThreeHundred, SystemManager.GetService<ICommunication>().CreateConnection(channel, drive.Id).ResultObject);
            var maximumSpeed = this.parameters.GetParameter(nineThreeHundred, new CodeId(11, 0));
            // set builds one set's values, which is only C11 at the given speed.
            Func<uint, IEnumerable<IParameterValue>> set = speed => new[] { this.parameters.CreateParameterValue(maximumSpeed, speed) };
            var download = SystemManager.GetService<ICompleteParameterSetDownload>();
            // run downloads the given sets, with number as the set argument, and reports whether
            // the process succeeded.
            Func<int, Dictionary<int, IEnumerable<IParameterValue>>, bool> run = (number, values) =>
            {
                var transfer = download.GetParameterSetDownloadTransfer(nineThreeHundred);
                download.SetStartStopOptions(transfer, false, false, false, false);
                download.SetValuesToDownload(transfer, number, values);
                return this.Run(transfer, new RecordingHandler()).Successful;
            };

            // With set 2 alone, C11 becomes 1500 and C358 receives 2 × 10000 = 20000 as a uint.
            Assert.True(run(2, new Dictionary<int, IEnumerable<IParameterValue>> { { 2, set(1500) } }));
            Assert.Equal(1500u, drive.GetParameterValue(new CodeId(11, 0)));
            Assert.Equal(new object[] { 20000u }, control.Commands);

            control.Commands.Clear();
            // With number 5 and values for sets 1 and 4, the sets go from 4 down to 1 and sets 2
            // and 3 are skipped. The commands are therefore 40000 then 10000, and C11 ends at set
            // 1's 1000, the last value written.
            Assert.True(run(5, new Dictionary<int, IEnumerable<IParameterValue>> { { 1, set(1000) }, { 4, set(4000) } }));
            Assert.Equal(new object[] { 40000u, 10000u }, control.Commands);
            Assert.Equal(1000u, drive.GetParameterValue(new CodeId(11, 0)));
        }
    }
}

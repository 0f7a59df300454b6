/*
 * Reads a description package from the device into a new temporary folder and checks it before
 * reporting success. Execute drives the run. UploadDescriptionFile streams the device file through
 * the GCI service into a local file and passes progress on to the handler. ValidateDescription
 * then exports the first .ldp module, checks its main LXD document against LXD.xsd beside the
 * executable, and asks the device's identification strategy whether the description fits the
 * connected device. Each stage turns its failures into an ApplicationException with its own
 * localized message, which Execute passes to NotifyError, and after a run SaveFile can copy the
 * downloaded package elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.GciManager;
using Lanrovel.Model.GciManager;
using System.IO;
using Lanrovel.Services.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Strategies.Device;
using System.Windows.Forms;
using System.Xml.Schema;
using DorsaVo;

namespace Lanrovel.AddIn.DeviceI900.DeviceDescriptionUpload
{
    /// <summary>
    /// Class for the progress bar when the device description is up-/downloaded.
    /// </summary>
    class DescriptionUploadTransfer : ITransfer
    {
        /// <summary>
        /// Receives each upload or validation exception before it is rethrown or reported to the
        /// handler; failures inside SaveFile are not traced.
        /// </summary>
        private readonly ITracing tracing;

        #region construction

        /// <summary>
        /// initializes an instance of a transfer for a device description upload or download
        /// </summary>
        /// <param name="device">the device, the description is transfered from/to</param>
        public DescriptionUploadTransfer(IDevice device)
        {
            // State starts as Waiting and is changed only inside Execute, to Running and then to
            // Fulfilled or Failed.
            this.tracing = SystemManager.GetTracing(this);
            this.Device = device;
            this.State = TransferState.Waiting;
        }

        #endregion

        #region ITransfer

        /// <summary>
        /// reading/writing the device onnected with the transfer
        /// </summary>
        public IDevice Device
        {
            get; private set;
        }

        /// <summary>
        /// the actual transfer state
        /// </summary>
        public TransferState State
        {
            get; private set;
        }

        /// <summary>
        /// true only when the transfer can be waited after or before another transfer to be finished
        /// </summary>
        public bool IsSequential
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// run the device description upload or download.
        /// <para/>
        /// show status messages and upload progress to the user via messageHandler.
        /// <para/>
        /// display occurring errors to the user via NotifyError();
        /// </summary>
        /// <param name="messageHandler">interface of the calling framework for upload/download and error handling</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            this.State = TransferState.Running;
            try
            {
                // The same fixed name is used for the file requested from the device and for the
                // local copy written below.
                this.LpkFileName = GetLpkFileName();

                // A new GUID-named folder per run keeps the files of repeated runs apart; nothing
                // here deletes it, so SaveFile can still find the package after Execute returns.
                this.TempDir =
                    new DirectoryInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName,
                                                   Guid.NewGuid().ToString()));
                if (!this.TempDir.Exists)
                {
                    this.TempDir.Create();
                    // Refresh reloads the cached state of the DirectoryInfo so that later checks
                    // see the folder that was just created.
                    this.TempDir.Refresh();
                }

                this.LpkTempFile = new FileInfo(Path.Combine(this.TempDir.FullName, LpkFileName));
                var writer = new BinaryWriter(this.LpkTempFile.Open(FileMode.Create));

                try
                {
                    UploadDescriptionFile(messageHandler, writer);
                    // The writer must be closed before validation so the bytes are flushed and the
                    // package file can be opened again for reading; the finally block closes it on
                    // the failure path, where this line is skipped.
                    writer.Close();
                    ValidateDescription();
                    this.State = TransferState.Fulfilled;
                }
                finally
                {
                    writer.Close();
                }
            }
            catch (Exception exception)
            {
                // Any failure ends as Failed with its message reported, including folder or file
                // creation errors that were not wrapped and so keep their own text.
                this.tracing.Exception(exception);
                messageHandler.NotifyError(this, exception.Message);
                this.State = TransferState.Failed;
            }
            // Reached after success and after a handled failure alike, so the handler always
            // learns that the transfer is over.
            messageHandler.NotifyFinished(this);
        }

        /// <summary>
        /// abort running download/upload.
        /// </summary>
        public void Abort()
        {
        }

        #endregion

        private DirectoryInfo TempDir { get; set; }

        public string LpkFileName { get; private set; }

        private FileInfo LpkTempFile { get; set; }

        private uint ProductCodeDevice { get; set; }

        /// <summary>
        /// Returns false when there is no package file or the copy throws; if Execute has not run,
        /// LpkTempFile is null and the resulting exception is caught here too, and an existing
        /// destination file is overwritten.
        /// </summary>
        public bool SaveFile(string fileName)
        {
            try
            {
                if (!LpkTempFile.Exists) return false;
                LpkTempFile.CopyTo(fileName, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string GetLpkFileName()
        {
            return "PTADeviceDescription.lpk";
        }

        /// <summary>
        /// The lambda passes each (current, max, message) report from the GCI read straight to the
        /// handler with this transfer as sender. The connection is closed before the result is
        /// checked. A false result and any exception, including the one thrown here, end up as one
        /// ApplicationException with DescriptionUploadFailed, so the original cause is visible only
        /// in the trace.
        /// </summary>
        private void UploadDescriptionFile(ITransferMessageHandler messageHandler, BinaryWriter writer)
        {
            try
            {
                IGciManager gciManager = SystemManager.GetService<IGciManager>();
                IGciConnection gciConnection = gciManager.GetGciConnection(Device);

                bool result = gciManager.ReadFile(gciConnection,
                    LpkFileName,
                    writer,
                    (current, max, message) => messageHandler.NotifyProgress(this, current, max, message));

                gciManager.CloseConnection(gciConnection);

                if (!result)
                {
                    throw new ApplicationException(Strings.DescriptionUploadFailed);
                }
            }

            catch (Exception exception)
            {
                this.tracing.Exception(exception);
                throw new ApplicationException(Strings.DescriptionUploadFailed);
            }
        }

        /// <summary>
        /// Two separate try blocks map failures to two messages: anything during extraction or the
        /// schema check gives DescriptionCheckFailed, and anything while building the description
        /// or checking compatibility gives ProductCodeMismatch. For example, a package without an
        /// .ldp module makes ExtractLdpFile return null, ExtractLxdFileStructure then throws on
        /// ldpFile.FullName, and the user sees DescriptionCheckFailed.
        /// </summary>
        private void ValidateDescription()
        {
            FileInfo file;

            try
            {
                var executionFile = new FileInfo(Application.ExecutablePath);

                // The schema is loaded from the executable's folder; when there is no folder name,
                // the throw sends the run into the catch below as a check failure.
                if (executionFile.DirectoryName == null)
                {
                    throw new Exception();
                }

                file = ExtractLdpFile();
                var lxdFileStructure = ExtractLxdFileStructure(file);
                var schema = LXDValidator.LoadXmlSchema(Path.Combine(executionFile.DirectoryName, "LXD.xsd"));

                LanrovelDocumentPackage.LXDFileStructure.Validate(
                    lxdFileStructure,
                    schema,
                    new LxdValidationOptions()
                    {
                        BeyondSchemaValidation = true,
                    });
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
                throw new ApplicationException(Strings.DescriptionCheckFailed);
            }

            // At this point file is always set, because the catch above always throws.
            try
            {
                ILxdDescriptionManager descriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
                IDeviceStrategyManager strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();

                var packageFile = new LanrovelDocumentPackage.LDP();
                packageFile.Open(file.FullName, FileAccess.Read);
                var deviceDescription = descriptionManager.CreateDeviceDescription(packageFile);
                // The strategy chosen for this description is given the live connection of this
                // device, so IsCompatible can check the description against the connected device;
                // a false result is turned into an exception so that it shares the
                // ProductCodeMismatch message.
                IIdentification identification = strategyManager.GetStrategy<IIdentification>(deviceDescription);
                identification.Connection = connectionManager.GetConnection(Device);
                var isValid = identification.IsCompatible(deviceDescription);
                packageFile.Close();

                if (!isValid) throw new Exception();
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
                throw new ApplicationException(Strings.ProductCodeMismatch);
            }
        }

        /// <summary>
        /// Returns the first module whose name ends in .ldp in any letter case (for example
        /// "Main.LDP"), exported as a file into this run's temporary folder, or null when the
        /// package has none.
        /// </summary>
        private FileInfo ExtractLdpFile()
        {
            LanrovelPackage.LPK lpk = LanrovelPackage.LPK.Open(this.LpkTempFile, FileAccess.Read);

            foreach (var module in lpk.Modules)
            {
                if (module.Name.EndsWith(".ldp", StringComparison.InvariantCultureIgnoreCase))
                {
                    return lpk.ExportModuleFile(module, this.TempDir);
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first main document name is used, because the loop stops after one pass; with
        /// no main documents, null is returned. The structure is exported into the temporary
        /// folder, and the package is closed before returning.
        /// </summary>
        private LanrovelDocumentPackage.LXDFileStructure ExtractLxdFileStructure(FileInfo ldpFile)
        {
            LanrovelDocumentPackage.LXDFileStructure result = null;

            var ldp = new LanrovelDocumentPackage.LDP();
            ldp.Open(ldpFile.FullName, FileAccess.Read);

            foreach (var documentType in ldp.GetMainDocumentNames())
            {
                result = ldp.ExportLXDFileStructure(documentType, this.TempDir.FullName);
                break;
            }

            ldp.Close();

            return result;
        }
    }
}

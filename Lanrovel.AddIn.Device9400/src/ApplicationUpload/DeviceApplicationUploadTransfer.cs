/*
 * Downloads three fixed files from the device's project folder over a GCI connection into a fresh
 * temporary folder, then parses the downloaded parameter set into ParameterValues. Execute does
 * all of this on the caller's thread and reports progress before each file. It always ends with
 * NotifyFinished, whether the run succeeded, was aborted or failed. Abort only sets a flag that
 * Execute checks between files, so the upload stops at the next file boundary and the parsing is
 * skipped.
 */
namespace Lanrovel.AddIn.Device9400.ApplicationUpload
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.AddIn.Device9400.DeviceFiles;
    using Lanrovel.Engineering;
    using Lanrovel.Model.DataTransferManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.GciManager;

    /// <summary>
    /// Uploads a 9400's application files (hardware configuration, parameter set, identification)
    /// from its project folder over GCI into a temporary folder, for writing a device application file.
    /// </summary>
    public class DeviceApplicationUploadTransfer : ITransfer
    {
        /// <summary>
        /// Every device path is this folder plus a name from ApplicationFiles, so both must use the
        /// device's path syntax.
        /// </summary>
        private const string ProjectFolder = @"Device:\NVM\Projects\AP00001\";
        private static readonly string[] ApplicationFiles = { "HWConfig.xml", "Par000.psf", "IdInfo.dat" };

        public DeviceApplicationUploadTransfer(IDevice device)
        {
            Device = device;
        }

        public IDevice Device { get; }

        public TransferState State { get; private set; }

        public bool IsSequential => false;

        /// <summary>The options chosen for the file; null until the options dialog was confirmed.</summary>
        public WriteDeviceApplicationFileOptions ExportOptions { get; set; }

        public DirectoryInfo UploadFolder { get; private set; }

        public DirectoryInfo SafetyFolder { get; private set; }

        /// <summary>Whether safety parameters were uploaded (the safety module's files are not read here).</summary>
        public bool HasSafetyData => false;

        /// <summary>Whether the device has a safety module's parameters.</summary>
        public bool DeviceSupportsSafety => Defines.ExistsParameter(Device, new CodeId(15900, 0));

        public IEnumerable<IParameterValue> ParameterValues { get; private set; }

        private bool IsAborted { get; set; }

        public void Execute(ITransferMessageHandler messageHandler)
        {
            State = TransferState.Running;
            // Reset here so that an instance aborted earlier can run again.
            IsAborted = false;
            var gciManager = SystemManager.GetService<IGciManager>();
            var connection = gciManager.GetGciConnection(Device);
            try
            {
                // Thrown inside the try, so a missing connection ends in the Error state with a
                // message instead of escaping to the caller.
                if (connection == null)
                {
                    throw new InvalidOperationException("The device cannot be reached.");
                }

                // A new GUID-named folder for each run keeps repeated runs and different devices
                // from overwriting each other's files.
                UploadFolder = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());
                SafetyFolder = UploadFolder.CreateSubdirectory("Safety");
                for (var index = 0; index < ApplicationFiles.Length && !IsAborted; index++)
                {
                    // Progress is reported before each file is read. With three files this gives
                    // 0, 1 and 2 of 3, and never 3 of 3.
                    messageHandler.NotifyProgress(this, index, ApplicationFiles.Length, ApplicationFiles[index]);
                    // The using block disposes the writer and its file even when ReadFile returns
                    // false or throws, which leaves a partial or empty file behind.
                    using (var writer = new BinaryWriter(File.Create(Path.Combine(UploadFolder.FullName, ApplicationFiles[index]))))
                    {
                        if (!gciManager.ReadFile(connection, ProjectFolder + ApplicationFiles[index], writer))
                        {
                            throw new IOException(ProjectFolder + ApplicationFiles[index]);
                        }
                    }
                }

                // Parsing reads the local copy of Par000.psf, which is complete only when the loop
                // ran to its end.
                if (!IsAborted)
                {
                    using (var reader = new BinaryReader(File.OpenRead(Path.Combine(UploadFolder.FullName, "Par000.psf"))))
                    {
                        ParameterValues = new PsfFileReader().ReadLesParameterValues(reader, Device);
                    }
                }

                // If Abort arrives after parsing has finished, the state is still Aborted even
                // though ParameterValues was filled.
                State = IsAborted ? TransferState.Aborted : TransferState.Successful;
            }
            catch (Exception exception)
            {
                State = TransferState.Error;
                messageHandler.NotifyError(this, exception.Message);
            }
            finally
            {
                // The connection is closed on every path, including errors, but only when one was
                // obtained.
                if (connection != null)
                {
                    gciManager.CloseConnection(connection);
                }
            }

            messageHandler.NotifyFinished(this);
        }

        public void Abort()
        {
            IsAborted = true;
        }
    }
}

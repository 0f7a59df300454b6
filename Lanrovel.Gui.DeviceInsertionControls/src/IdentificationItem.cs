/*
 * Holds the identification state of one connection for one row of the list: a result, a created
 * device, an abort or an error, along with a progress value and a status message. The Notify
 * methods and Abort each set their part of that state as the work reports it. Reset clears all of
 * that state but keeps the connection and its address. The row texts and the icon are computed
 * from this state on every read.
 */
using System;
using System.Drawing;
using Lanrovel.Common.Resources;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// One connection in the identification list and how far it has come: connection opened, identified
    /// (with its result), device created, aborted or failed; the row shows its texts.
    /// </summary>
    public class IdentificationItem
    {
        public IdentificationItem(IConnection connection)
        {
            Connection = connection;
            // Falls back to the connection's Id when the connection manager service is missing or
            // returns no display path.
            AddressText = SystemManager.GetService<IConnectionManager>()?.GetDisplayAddressPath(connection) ?? connection.Id;
        }

        public IConnection Connection { get; }

        public IIdentificationResult IdentificationResult { get; private set; }

        public IDevice Device { get; private set; }

        public bool Aborted { get; private set; }

        public Exception Error { get; private set; }

        public int Progress { get; private set; }

        public string Message { get; private set; } = "";

        /// <summary>
        /// An error or an abort takes precedence over a created device, so an aborted item that has
        /// a device still shows the error icon; with none of these, the plain device icon shows.
        /// </summary>
        public Image Icon => Error != null || Aborted ? Icons_16x16.ic_device_error_16x16 : Device != null ? Icons_16x16.ic_device_online_16x16 : Icons_16x16.ic_device_16x16;

        public string DeviceName { get; private set; } = "";

        /// <summary>
        /// This text and VersionText stay empty until a result arrives; the null-conditional chain
        /// also covers a result without a selected description.
        /// </summary>
        public string TypeText => IdentificationResult?.SelectedDescription?.ProductName ?? "";

        public string VersionText => IdentificationResult?.OnlineSoftwareVersion?.ToString() ?? "";

        public string AddressText { get; }

        /// <summary>
        /// Back to the start, to be identified again.
        /// </summary>
        public void Reset()
        {
            // Connection and AddressText are kept, so the same row can be identified again.
            IdentificationResult = null;
            Device = null;
            Aborted = false;
            Error = null;
            Progress = 0;
            Message = "";
            DeviceName = "";
        }

        public void Abort()
        {
            // Error and result are left unchanged; Icon shows the error icon either way.
            Aborted = true;
            Message = "Aborted";
        }

        public void NotifyConnectionOpened()
        {
            Message = "Connected";
        }

        public void NotifyIdentificationProgress(Percentage percentage)
        {
            Progress = Convert.ToInt32(percentage.Value);
        }

        public void NotifyIdentificationFinished(IIdentificationResult identificationResult)
        {
            IdentificationResult = identificationResult;
            // Progress is set to 100 regardless of the last progress reported.
            Progress = 100;
            // A result without a selected description counts as not identified and also leaves
            // TypeText empty.
            Message = identificationResult.SelectedDescription != null ? "Identified" : "Not identified";
        }

        public void NotifyDeviceCreated(IDevice device, string deviceName)
        {
            Device = device;
            DeviceName = deviceName;
        }

        public void NotifyError(Exception error)
        {
            Error = error;
            // The error's own message replaces the status text; the error must not be null.
            Message = error.Message;
        }
    }
}

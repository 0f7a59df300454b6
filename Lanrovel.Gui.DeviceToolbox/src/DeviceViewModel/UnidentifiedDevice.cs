/*
 * Tree element for a connection whose device could not be identified. The constructor looks up the
 * connection and the identification result once and derives a fail reason from them. The displayed
 * text is the connection's address path, fetched again on each read. CompareTo places these
 * elements after any other object and orders them among themselves by ordinal text.
 */
using System;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Communication;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class UnidentifiedDevice : Element, IComparable
    {
        private readonly IUnidentifiedDevice unidentifiedDevice;
        private readonly IConnection connection;
        private IConnectionManager connectionManager;
        private readonly IdentificationFailReason identificationFailReason;

        public UnidentifiedDevice(IUnidentifiedDevice unidentifiedDevice) : base(unidentifiedDevice)
        {
            this.unidentifiedDevice = unidentifiedDevice;
            connectionManager = SystemManager.GetService<IConnectionManager>();
            connection = connectionManager.GetConnection(unidentifiedDevice);

            // A missing result counts as NoDeviceDescription. With a result, a received response
            // without a selected description also gives NoDeviceDescription, and no response
            // without a description gives NoResponse. Any result with a selected description gives
            // Error.
            var identificationResult = connectionManager.GetIdentificationResult(unidentifiedDevice);
            if (identificationResult == null)
            {
                identificationFailReason = IdentificationFailReason.NoDeviceDescription;
            }
            else
            {
                var receivedResponse = identificationResult.ResponseReceived;
                var noDescriptionSelected = identificationResult.SelectedDescription == null;
                if (receivedResponse && noDescriptionSelected)
                {
                    identificationFailReason = IdentificationFailReason.NoDeviceDescription;
                }
                else if (!receivedResponse && noDescriptionSelected)
                {
                    identificationFailReason = IdentificationFailReason.NoResponse;
                }
                else
                {
                    identificationFailReason = IdentificationFailReason.Error;
                }
            }
        }

        public override string Text
        {
            get { return connectionManager.GetDisplayAddressPath(connection); }
        }

        public IUnidentifiedDevice UnidentifiedDeviceObject
        {
            get { return unidentifiedDevice; }
        }

        public IConnection Connection
        {
            get { return connection; }
        }

        public IdentificationFailReason IdentificationFailReason
        {
            get { return identificationFailReason; }
        }

        public int CompareTo(object obj)
        {
            var unidentifiedDevice = obj as UnidentifiedDevice;
            if (unidentifiedDevice == null)
            {
                return 1;  // Always list unidentified devices last
            }

            // Case-sensitive, unlike ElementComparer, which treats two unidentified devices as
            // equal.
            return string.Compare(Text, unidentifiedDevice.Text, StringComparison.Ordinal);
        }
    }
}

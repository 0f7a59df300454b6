// Stand-in for the WinUSBNet library (namespace MadWizard.WinUSBNet), as the Soltano USB link
// (part 184) uses it. USB devices and the WinUSB driver are hardware and are not rebuilt: this
// machine lists no device for any interface GUID, and opening a device reports that it is not
// present.
using System;
using System.Collections.Generic;

namespace MadWizard.WinUSBNet
{
    public class USBException : Exception
    {
        public USBException(string message) : base(message) { }
    }

    /// <summary>A device found by GetDevices.</summary>
    public class USBDeviceInfo
    {
        public string DevicePath { get; internal set; }
    }

    public class USBDeviceDescriptor
    {
        public string Manufacturer { get; internal set; }
        public string Product { get; internal set; }
        public string SerialNumber { get; internal set; }
    }

    public class USBInterface
    {
        public int Protocol { get; internal set; }
    }

    public class USBPipePolicy
    {
        public int PipeTransferTimeout { get; set; }
    }

    /// <summary>One endpoint of a device.</summary>
    public class USBPipe
    {
        public bool IsIn { get; internal set; }
        public bool IsOut { get; internal set; }
        public int MaximumPacketSize { get; internal set; }
        public USBPipePolicy Policy { get; } = new USBPipePolicy();

        public void Write(byte[] buffer) { throw new USBException("USB device is not present."); }
        public IAsyncResult BeginRead(byte[] buffer, int offset, int length, AsyncCallback userCallback, object stateObject) { throw new USBException("USB device is not present."); }
        public int EndRead(IAsyncResult asyncResult) { throw new USBException("USB device is not present."); }
        public void Abort() { }
    }

    public class USBDevice : IDisposable
    {
        /// <summary>No WinUSB device is attached to this machine.</summary>
        public static USBDeviceInfo[] GetDevices(string guidString)
        {
            Guid.Parse(guidString);
            return new USBDeviceInfo[0];
        }

        public USBDevice(USBDeviceInfo deviceInfo)
        {
            throw new USBException("USB device is not present: " + deviceInfo?.DevicePath);
        }

        public USBDeviceDescriptor Descriptor { get; private set; }
        public IList<USBInterface> Interfaces { get; } = new List<USBInterface>();
        public IList<USBPipe> Pipes { get; } = new List<USBPipe>();

        public void Dispose() { }
    }
}

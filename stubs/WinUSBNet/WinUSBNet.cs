// Stand-in for MadWizard.WinUSBNet (a WinUSB device library, not served by any registry): it
// lists no devices, so the USB driver (184) runs here and reports that no device is present.
using System;

namespace MadWizard.WinUSBNet
{
    public class USBException : Exception
    {
        public USBException(string message) : base(message)
        {
        }
    }

    public class USBDeviceInfo
    {
    }

    public class USBDeviceDescriptor
    {
        public string Manufacturer { get; }
    }

    public class USBInterface
    {
        public byte Protocol { get; }
    }

    public class USBPipePolicy
    {
        public int PipeTransferTimeout { get; set; }
    }

    public class USBPipe
    {
        public bool IsIn { get; }
        public bool IsOut { get; }
        public int MaximumPacketSize { get; }
        public USBPipePolicy Policy { get; } = new USBPipePolicy();

        public void Write(byte[] buffer)
        {
            throw new USBException("no USB device present");
        }

        public IAsyncResult BeginRead(byte[] buffer, int offset, int length, AsyncCallback userCallback, object stateObject)
        {
            throw new USBException("no USB device present");
        }

        public int EndRead(IAsyncResult asyncResult)
        {
            throw new USBException("no USB device present");
        }

        public void Abort()
        {
        }
    }

    public class USBDevice : IDisposable
    {
        /// <summary>
        /// The devices exposing the given interface GUID: none here.
        /// </summary>
        public static USBDeviceInfo[] GetDevices(string guidString)
        {
            return new USBDeviceInfo[0];
        }

        public USBDevice(USBDeviceInfo deviceInfo)
        {
            throw new USBException("no USB device present");
        }

        public USBDeviceDescriptor Descriptor { get; }
        public USBInterface[] Interfaces { get; } = new USBInterface[0];
        public USBPipe[] Pipes { get; } = new USBPipe[0];

        public void Dispose()
        {
        }
    }
}

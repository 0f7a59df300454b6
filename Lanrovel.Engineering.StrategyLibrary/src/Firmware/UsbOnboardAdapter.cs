namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using FTD2XX_NET;
  using MadWizard.WinUSBNet;

  /// <summary>
  /// The boot protocol over a device's onboard USB port (WinUSB): the device is found by the
  /// interface GUID given to <see cref="Open"/>, and the frames go through its bulk pipes. The
  /// statuses are the D2XX driver's, as the FTDI adapter reports them.
  /// </summary>
  [CLSCompliant(false)]
  public class UsbOnboardAdapter : IBootProtocolCommunicationAdapter
  {
    /// <summary>
    /// Bytes a USB transfer brought beyond those read so far.
    /// </summary>
    private readonly List<byte> received = new List<byte>();

    private USBDevice device;

    private USBPipe inPipe;

    private USBPipe outPipe;

    private bool IsOpen
    {
      get { return this.inPipe != null && this.outPipe != null; }
    }

    /// <summary>
    /// Opens the first device with the interface GUID.
    /// </summary>
    public int Open(string serialNo)
    {
      this.Close();
      var devices = USBDevice.GetDevices(serialNo);
      if (devices.Length == 0)
      {
        return (int)FTDI.FTStatus.FT_DEVICE_NOT_FOUND;
      }

      try
      {
        this.device = new USBDevice(devices[0]);
      }
      catch (USBException)
      {
        return (int)FTDI.FTStatus.FT_DEVICE_NOT_OPENED;
      }

      this.inPipe = this.device.Pipes.FirstOrDefault(pipe => pipe.IsIn);
      this.outPipe = this.device.Pipes.FirstOrDefault(pipe => pipe.IsOut);
      return this.IsOpen ? (int)FTDI.FTStatus.FT_OK : (int)FTDI.FTStatus.FT_IO_ERROR;
    }

    public int Close()
    {
      if (this.device == null)
      {
        return (int)FTDI.FTStatus.FT_OTHER_ERROR;
      }

      this.device.Dispose();
      this.device = null;
      this.inPipe = null;
      this.outPipe = null;
      this.received.Clear();
      return (int)FTDI.FTStatus.FT_OK;
    }

    /// <summary>
    /// Reads up to the given count; a transfer that times out ends the read with the bytes so far.
    /// </summary>
    public IFtdiAdapterResultHandler Read(uint bytesToRead)
    {
      var result = new BootProtocolCommunicationAdapter { Status = (uint)FTDI.FTStatus.FT_OTHER_ERROR };
      if (this.IsOpen)
      {
        result.Status = (uint)FTDI.FTStatus.FT_OK;
        try
        {
          while (this.received.Count < bytesToRead)
          {
            var buffer = new byte[Math.Max(this.inPipe.MaximumPacketSize, 1)];
            var count = this.inPipe.EndRead(this.inPipe.BeginRead(buffer, 0, buffer.Length, null, null));
            this.received.AddRange(buffer.Take(count));
          }
        }
        catch (USBException)
        {
          // A timeout, as the driver reports it: the bytes received so far are the answer.
        }
      }

      var data = new byte[bytesToRead];
      var got = (int)Math.Min(bytesToRead, (uint)this.received.Count);
      this.received.CopyTo(0, data, 0, got);
      this.received.RemoveRange(0, got);
      result.Value = (uint)got;
      result.Data = new ReadOnlyCollection<byte>(data);
      return result;
    }

    public IFtdiAdapterResultHandler Write(byte[] buffer, int bytesToWrite)
    {
      var result = new BootProtocolCommunicationAdapter { Status = (uint)FTDI.FTStatus.FT_OTHER_ERROR };
      if (this.IsOpen)
      {
        try
        {
          this.outPipe.Write(buffer.Take(bytesToWrite).ToArray());
          result.Status = (uint)FTDI.FTStatus.FT_OK;
          result.Value = (uint)bytesToWrite;
        }
        catch (USBException)
        {
          result.Status = (uint)FTDI.FTStatus.FT_IO_ERROR;
        }
      }

      return result;
    }

    public bool SetReadWriteTimeouts(uint readTimeout, uint writeTimeout)
    {
      if (!this.IsOpen)
      {
        return false;
      }

      this.inPipe.Policy.PipeTransferTimeout = (int)readTimeout;
      this.outPipe.Policy.PipeTransferTimeout = (int)writeTimeout;
      return true;
    }

    /// <summary>
    /// USB has no data rate to set: the port only has to be open.
    /// </summary>
    public bool SetFlowCtrl(uint baudRate)
    {
      return this.IsOpen;
    }

    public bool ClearRxBuffer()
    {
      this.received.Clear();
      return this.IsOpen;
    }
  }
}

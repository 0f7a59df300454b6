namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;
  using System.Collections.ObjectModel;
  using FTD2XX_NET;

  /// <summary>
  /// FTDI adapter (USB-Function-Treiberbasierte Implementierung des Boot-Protokolls)
  /// </summary>
  [CLSCompliant(false)]
  public class FtdiAdapter : IBootProtocolCommunicationAdapter
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FtdiAdapter"/> class.
    /// </summary>
    public FtdiAdapter()
    {
      this.Ftdi = null;
    }

    /// <summary>
    /// Gets or sets the FTDI.
    /// </summary>
    /// <value>
    /// The FTDI.
    /// </value>
    private FTDI Ftdi { get; set; }

    /// <summary>
    /// Open a new port by serial number
    /// </summary>
    /// <param name="serialNo">serial number</param>
    /// <returns>status</returns>
    public int Open(string serialNo)
    {
      FTDI.FTStatus state;

      if (this.Ftdi == null)
      {
        this.Ftdi = new FTDI();
        // The FTDI device is picked by its USB serial number, not by a COM port name.
        state = this.Ftdi.OpenBySerialNumber(serialNo);
      }
      else
      {
        // Close the port, if it is open
        if (this.Ftdi.IsOpen)
        {
          // A reused instance closes any open handle first so only one device is open at a time.
          this.Ftdi.Close();
        }

        // Open the new port
        state = this.Ftdi.OpenBySerialNumber(serialNo);
      }

      return (int)state;
    }

    /// <summary>
    /// Close the com port
    /// </summary>
    /// <returns>status</returns>
    public int Close()
    {
      FTDI.FTStatus state = 0;

      if (this.Ftdi == null)
      {
        // Closing without an open instance reports FT_OTHER_ERROR rather than success.
        return (int)FTDI.FTStatus.FT_OTHER_ERROR;
      }

      if (this.Ftdi.IsOpen)
      {
        state = this.Ftdi.Close();
      }

      // The instance is dropped even if Close failed, so the next Open starts fresh.
      this.Ftdi = null;

      return (int)state;
    }

    /// <summary>
    /// Read bytes
    /// </summary>
    /// <param name="bytesToRead">number of bytes to read</param>
    /// <returns>read data</returns>
    public IFtdiAdapterResultHandler Read(uint bytesToRead)
    {
      uint bytesReceived = 0;
      var byteArray = new byte[bytesToRead];
      // Status stays FT_OTHER_ERROR when no device is open, and Value then reports zero bytes
      // received.
      var ftdiResult = new BootProtocolCommunicationAdapter { Status = (uint)FTDI.FTStatus.FT_OTHER_ERROR };

      if (this.Ftdi != null && this.Ftdi.IsOpen)
      {
        ftdiResult.Status = (uint)this.Ftdi.Read(byteArray, bytesToRead, ref bytesReceived);
      }

      ftdiResult.Value = bytesReceived;
      // Data always holds the full requested length; only the first Value bytes are valid after a
      // short read.
      ftdiResult.Data = new ReadOnlyCollection<byte>(byteArray);
      return ftdiResult;
    }

    /// <summary>
    /// Write bytes
    /// </summary>
    /// <param name="buffer">buffer with data</param>
    /// <param name="bytesToWrite">
    /// Zahl der Bytes the geschrieben werden sollen
    /// </param>
    /// <returns>number of sent bytes</returns>
    public IFtdiAdapterResultHandler Write(byte[] buffer, int bytesToWrite)
    {
      uint bytesWritten = 0;
      var ftdiResult = new BootProtocolCommunicationAdapter { Status = (uint)FTDI.FTStatus.FT_OTHER_ERROR };
      if (this.Ftdi != null && this.Ftdi.IsOpen)
      {
        ftdiResult.Status = (uint)this.Ftdi.Write(buffer, bytesToWrite, ref bytesWritten);
      }

      ftdiResult.Value = bytesWritten;
      return ftdiResult;
    }

    /// <summary>
    /// Set timeouts for reception/transmission
    /// </summary>
    /// <param name="readTimeout">
    /// Timeout for receiving (while blocking) in ms
    /// </param>
    /// <param name="writeTimeout">
    /// Timout for sending (while blocking) in ms
    /// </param>
    /// <returns>true if the configuration was successful</returns>
    public bool SetReadWriteTimeouts(uint readTimeout, uint writeTimeout)
    {
      var ftStatus = FTDI.FTStatus.FT_OTHER_ERROR;
      if (this.Ftdi != null && this.Ftdi.IsOpen)
      {
        ftStatus = this.Ftdi.SetTimeouts(readTimeout, writeTimeout);
      }

      if (ftStatus == FTDI.FTStatus.FT_OK)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Set data rate + flow control
    /// </summary>
    /// <param name="baudRate">Transfer rate in baud</param>
    /// <returns>true if the configuration was successful</returns>
    public bool SetFlowCtrl(uint baudRate)
    {
      if (this.Ftdi == null || !this.Ftdi.IsOpen)
      {
        return false;
      }

      if (this.Ftdi.SetBaudRate(baudRate) != FTDI.FTStatus.FT_OK)
      {
        return false;
      }

      // 8 data bits, no parity, and the D2XX stop-bit code 2, which means two stop bits.
      if (this.Ftdi.SetDataCharacteristics(8, 0, 2) != FTDI.FTStatus.FT_OK)
      {
        return false;
      }

      // Flow control 0 means none. 17 and 19 are the XON and XOFF characters, which D2XX ignores
      // when flow control is off.
      if (this.Ftdi.SetFlowControl(0, 17, 19) != FTDI.FTStatus.FT_OK)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Clear rx buffer
    /// </summary>
    /// <returns>true if the action was successful</returns>
    public bool ClearRxBuffer()
    {
      if (this.Ftdi == null || !this.Ftdi.IsOpen)
      {
        return false;
      }

      // Purge mask 1 clears only the receive buffer; pending transmit data is kept.
      if (this.Ftdi.Purge(1) != FTDI.FTStatus.FT_OK)
      {
        return false;
      }

      return true;
    }
  }
}

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using System;

  /// <summary>
  /// The communication adapter the boot protocol talks to the device through (open by serial
  /// number, read, write, timeouts, data rate, clearing the receive buffer).
  /// </summary>
  [CLSCompliant(false)]
  public interface IBootProtocolCommunicationAdapter
  {
    int Open(string serialNo);

    int Close();

    IFtdiAdapterResultHandler Read(uint bytesToRead);

    IFtdiAdapterResultHandler Write(byte[] buffer, int bytesToWrite);

    bool SetReadWriteTimeouts(uint readTimeout, uint writeTimeout);

    bool SetFlowCtrl(uint baudRate);

    bool ClearRxBuffer();
  }
}

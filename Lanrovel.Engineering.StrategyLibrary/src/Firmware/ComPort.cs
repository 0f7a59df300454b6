using System;
using System.Collections.Generic;

using System.IO.Ports;

using Lanrovel.Model.Firmware;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    public class ComPortResultHandler : IComPortResultHandler
    {
        public Byte Value { get; set; }
        public Boolean Result { get; set; }
    }


    /// <summary>
    /// Instance for communication over COM ports
    /// </summary>
    [CLSCompliant(false)]
    public class ComPort : IDisposable
    {
        // buffer sizes
        const Int32 SizeInputBuffer = 10 * 1000;  // 10 KB
        const Int32 SizeOutputBuffer = 100;       // 100 Byte

        private String namePort = "";
        private SerialPort comPort;

        public Boolean Open(String comPort2Open, Int32 baud)
        {
            // The name is stored before the port is created, so OpenNewPort reopens the same name
            // even after a failed Open.
            namePort = comPort2Open;
            try
            {
                comPort = new SerialPort(comPort2Open, baud);
            }
            catch (System.IO.IOException)
            {// port does not exist
                return false;
            }
            catch (ArgumentException)
            {// wrong port name
                return false;
            }

            comPort.DataBits = 8;
            comPort.Parity = Parity.None;
            comPort.StopBits = StopBits.One;
            // DTR starts low, so the device is not held in reset when the port opens.
            // ToggleDtrSignal drives the line from this state.
            comPort.DtrEnable = false;
            comPort.RtsEnable = false;
            comPort.Handshake = Handshake.None;
            // A 10 KB receive buffer lets replies queue up between the 5 ms polls of ReadByte and
            // ReadWord.
            comPort.ReadBufferSize = SizeInputBuffer;
            comPort.WriteBufferSize = SizeOutputBuffer;
            comPort.ReadTimeout = 1000;
            comPort.WriteTimeout = 1000;

            try
            {
                comPort.Open();
            }
            catch (System.IO.IOException)
            {// port is not available
                return false;
            }
            catch (UnauthorizedAccessException)
            {// port is in use by another process
                return false;
            }

            return true;
        }

        public Boolean OpenNewPort(Int32 newBaud)
        {
            // The port must be closed before it is reopened under the same name with the new baud
            // rate.
            Close();
            return Open(namePort, newBaud);
        }

        public Boolean Close()
        {
            if (comPort != null)
            {
                comPort.Close();
                // Returns false once the port is closed, so callers can read a true result as
                // "still open".
                return comPort.IsOpen; // false, if function succeeds
            }
            else
                return true;
        }

        public Boolean SendByte(byte value)
        {
            if (comPort != null)
            {
                Byte[] data = new Byte[1];
                data[0] = value;
                try
                {
                    comPort.Write(data, 0, 1);
                }
                catch (TimeoutException)
                {// send of data has timed out
                    return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Send of the complete data package
        /// </summary>
        /// <param name="byteBuffer">Data buffer to send</param>
        /// <param name="offset">Buffer package offset</param>
        /// <param name="size">Data size</param>
        /// 
        /// <returns>  -2 in case of timeout error
        ///            -1 in case of a Device IO error
        ///            Number of bytes which have been send
        /// </returns>
        public Int32 SendData(Byte[] byteBuffer, UInt32 offset, UInt32 size)
        {
            if (comPort != null)
            {
                // calculate the number of packages to send
                uint noOfPackages = (uint)Math.Ceiling(size / (double)SizeOutputBuffer);

                // correction for the last package
                if (noOfPackages == 0)
                    noOfPackages = 1;
                // When size is an exact multiple of SizeOutputBuffer, the remainder is 0. The last
                // package must then be a full one (200 bytes gives 100, not 0).
                int lastPackSize = (int)(size % SizeOutputBuffer);
                if (lastPackSize == 0 && size > 0)
                    lastPackSize = SizeOutputBuffer;

                int noOfBytesSend = 0;

                try
                {
                    // data transfer
                    for (uint i = 0; i < noOfPackages; i++)
                    {
                        if (i < noOfPackages - 1) // standard package
                        {
                            // Each package starts at offset plus i times SizeOutputBuffer, so the
                            // bytes from offset to offset + size must lie inside byteBuffer.
                            comPort.Write(byteBuffer, (int)i * SizeOutputBuffer + (int)offset, SizeOutputBuffer);
                            noOfBytesSend = noOfBytesSend + SizeOutputBuffer;
                        }
                        else // last package
                        {
                            comPort.Write(byteBuffer, (int)i * SizeOutputBuffer + (int)offset, lastPackSize);
                            noOfBytesSend = noOfBytesSend + lastPackSize;
                        }
                    }
                }
                catch (TimeoutException)
                {// send of data has timed out
                    return -2;
                }

                return noOfBytesSend;
            }
            else
                return -1;
        }

        /// <summary>
        /// Reception of the complete data package
        /// </summary>
        /// <param name="byteBuffer">Data buffer to fill</param>
        /// <param name="limit">Maximum number of bytes to read</param>
        /// 
        /// <returns>  -1 in case of a Device IO error
        ///            Number of bytes received
        /// </returns>
        private Int32 ReadData(Byte[] byteBuffer, UInt32 limit)
        {
            if (comPort != null)
            {
                // The receive queue is polled without blocking. The read below asks for no more
                // than is already queued and no more than limit.
                Int32 bytesInQueue = comPort.BytesToRead;
                Int32 bytesRead2Buffer = 0;

                if (bytesInQueue == 0)
                {// idle -> nothing received
                    return 0;
                }
                else
                {// bytes in receive queue
                    // check limitation
                    if (limit < bytesInQueue)
                        bytesInQueue = (Int32)limit;

                    // read at once
                    try
                    {
                        bytesRead2Buffer = comPort.Read(byteBuffer, 0, bytesInQueue);
                    }
                    catch (TimeoutException)
                    {
                    }
                }
                return bytesRead2Buffer; // number of bytes read
            }
            else
                return -1;
        }

        public IComPortResultHandler ReadByte(int timeout)
        {
           // Result stays false and Value stays 0 unless a byte arrives before the timeout.
           ComPortResultHandler comPortHandler = new ComPortResultHandler();

            // TickCount is in milliseconds. The loop polls about every 5 ms until timeout
            // milliseconds have passed.
            Int32 startTime = System.Environment.TickCount;   // measure time since calling for IO

            Byte[] byteBuffer = new Byte[1];

            // wait for response of the device
            while ((System.Environment.TickCount < startTime + timeout))
            {
                Int32 readBufferTelCorrections = ReadData(byteBuffer, 1);
                // Only exactly one byte counts as success. A return of -1 (no port) just keeps
                // polling until the timeout.
                if (readBufferTelCorrections == 1)
                {
                    comPortHandler.Value = byteBuffer[0];
                    comPortHandler.Result = true;
                    break;
                }
                System.Threading.Thread.Sleep(5);
            }
            return comPortHandler;
        }

        public Boolean ReadWord(Byte[] wordRead, int timeout)
        {
            Int32 lStart = System.Environment.TickCount;   // measure time since calling for IO
            Boolean success = false;

            Byte[] byteBuffer = new Byte[2];

            // wait for response of the device
            while ((System.Environment.TickCount < lStart + timeout))
            {
                Int32 readBufferTelCorrections = (comPort != null && comPort.BytesToRead < 2) ? 0 : ReadData(byteBuffer, 2);
                // Both bytes must be taken in one poll. A single queued byte is not consumed, and
                // the loop waits for the second one.
                if (readBufferTelCorrections == 2)
                {// read w/o error -> get result
                    // wordRead must hold at least 2 bytes, because both bytes are copied to index
                    // 0 and 1.
                    byteBuffer.CopyTo(wordRead, 0);
                    success = true;
                    break;
                }
                System.Threading.Thread.Sleep(5);
            }
            return success;
        }

        // Discards data from the serial driver's receive buffer
        public Boolean ClearReceiveQueue()
        {
            try
            {
                if (comPort != null)
                {
                    // With no port this still returns true, since there is nothing to discard.
                    comPort.DiscardInBuffer();
                }
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// sets DTR to true and false (reset) 
        /// </summary>
        /// <param name="delayDisable">Delay in ms to wait for disable</param>
        /// <param name="delayEnable">Delay in ms to wait for enable</param>
        /// <returns>true if comPort exists</returns>
        public Boolean ToggleDtrSignal(Int32 delayDisable, Int32 delayEnable)
        {
            if (comPort != null)
            {
                try
                {
                    // This gives a low-high-low pulse on DTR. The whole call blocks for 2 *
                    // delayDisable + delayEnable ms.
                    comPort.DtrEnable = false;
                    System.Threading.Thread.Sleep(delayDisable);
                    comPort.DtrEnable = true;
                    System.Threading.Thread.Sleep(delayEnable);
                    comPort.DtrEnable = false;
                    System.Threading.Thread.Sleep(delayDisable);
                }
                catch (System.IO.IOException)
                {
                    return false;
                }
                return true;
            }
            // Returns false only when no port was ever created or it has been disposed.
            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {// .NET managed objects need disposing
                // Setting the field to null makes later calls see no port and return their failure
                // values instead of touching a disposed object.
                if (comPort != null)
                {// serial port -> need to be closed and released 
                    if (comPort.IsOpen)
                        comPort.Close();

                    comPort.Dispose();
                    comPort = null;
                }
            }
        }
    }
}

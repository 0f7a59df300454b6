/*
 * Transfers a file to a device in two variants, a program binary and application data, over a
 * parameter channel. Each variant reads the whole file into a buffer two bytes longer than the
 * file and then runs a fixed handshake. In it, values are written to code 514 subindices, and each
 * checked code 515 subindex must read back a set constant. It then appends a two-byte checksum and
 * writes the buffer in one call to a code 1778 subindex. Handshake or write failures go to the
 * notification's error call; file-open and file-read failures return false silently.
 */
using System;
using System.Globalization;
using System.IO;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;
using Lanrovel.SystemFacade.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
  public class ProgramBinFileDownloadHelper
  {
    /// <summary>
    /// Set by ProgramBinFileDownloadDefault.Abort; DownloadBinFile checks it once, after the
    /// handshake and before the checksum and the write.
    /// </summary>
    public bool Aborted { get; set; }
    /// <summary>
    /// An empty path returns true with no device access. max is the progress value reported after
    /// the write: 40 when application data follows and 100 otherwise.
    /// </summary>
    internal bool DownloadBinFile(IDevice device, string programBinFile, IParameterCommunication parameterCommunication, IProgramBinFileTransferNotification notification, int max)
    {
      if (!string.IsNullOrEmpty(programBinFile))
      {
        FileStream file;
        try
        {
          // Any exception while opening ends the download with false and no error notification.
          file = File.OpenRead(programBinFile);
        }
        catch (System.Exception)
        {
          return false;
        }

        // A zero-length file returns false before any parameter traffic.
        if (file.Length <= 0)
        {
          return false;
        }

        uint fileSize = (uint)file.Length;
        byte[] buffer;
        BinaryReader reader = new BinaryReader(file);

        try
        {
          // The two spare bytes hold the checksum appended later; the file bytes fill indices 0 to
          // fileSize - 1.
          buffer = new byte[fileSize + 2];

          // All file bytes are read in one call before any parameter traffic starts.
          reader.Read(buffer, 0x00, (int)fileSize);

          reader.Close();
          file.Close();
        }

        catch (System.Exception)
        {
          return false;
        }

        IResult<ParameterId, ushort> ushortResult;
        IResult<ParameterId, bool> boolResult;

        // Step 1 Preparation for writing startup program
        // prepare start condition
        CodeId csc = new CodeId(515, 1);
        // The device must already read 0x0f0f here before anything is written; any other value
        // ends the download with an error that includes the value read.
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x0f0f != ushortResult.ResultObject)
        {
          notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "Read 'Status (C515/1)' result ({0})", ushortResult.ResultObject));
          return false;
        }
        csc = new CodeId(514, 2);
        // From here on, writes go to C514/n and the C515/n with the same subindex is read back,
        // while subindices 3, 4, 5 and 11 are only read. The expected constants rise by 0x1000 per
        // check, from 0x1555 to 0x7555, and the checks run in this fixed order.
        boolResult = parameterCommunication.WriteUInt(device, csc, 0x9f33U);
        if (boolResult.HasError)
        {
          notification.NotifyError(boolResult.ErrorObject);
          return false;
        }
        csc = new CodeId(515, 2);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x1555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'Version' result");
          return false;
        }
        csc = new CodeId(515, 3);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x2555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'WriteProtection' result");
          return false;
        }
        csc = new CodeId(515, 4);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x3555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'ControllerInhibit' result");
          return false;
        }
        csc = new CodeId(515, 5);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x4555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'ProgramState' result");
          return false;
        }
        csc = new CodeId(514, 6);
        // The size written is the file length, without the two checksum bytes added to the buffer.
        boolResult = parameterCommunication.WriteUInt(device, csc, fileSize);
        if (boolResult.HasError)
        {
          notification.NotifyError(boolResult.ErrorObject);
          return false;
        }
        csc = new CodeId(515, 6);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x5555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'ProgramSize' result");
          return false;
        }
        csc = new CodeId(514, 7);
        boolResult = parameterCommunication.WriteUInt(device, csc, 0x00U);
        if (boolResult.HasError)
        {
          notification.NotifyError(boolResult.ErrorObject);
          return false;
        }
        csc = new CodeId(515, 7);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x6555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'Technology' result");
          return false;
        }
        csc = new CodeId(515, 11);
        ushortResult = parameterCommunication.ReadUShort(device, csc);
        if (ushortResult.HasError)
        {
          notification.NotifyError(ushortResult.ErrorObject);
          return false;
        }
        if (0x7555 != ushortResult.ResultObject)
        {
          notification.NotifyError("Read 'Result' result");
          return false;
        }


        // Step 2 download program

        notification.NotifyProgress(10, 100, "Preparation done");

        // Progress uses a fixed scale of 100: 10 after the handshake, then 20 after the checksum.
        // An abort set before this point stops the download here without an error notification.
        if (Aborted)
        {
          return false;
        }

        // The checksum is the plain sum of the file bytes, kept to 16 bits and stored low byte
        // first. For the bytes FF FF 02 the sum is 512, which gives a low byte of 0x00 and a high
        // byte of 0x02.
        int chksum = 0;
        for (int i = 0; i < fileSize; ++i)
        {
          byte b = buffer[i];
          chksum += b;
        }

        byte lowByte = (byte)(chksum % 256);
        byte highByte = (byte)((chksum / 256) % 256);

        buffer[fileSize] = lowByte;
        buffer[fileSize + 1] = highByte;

        notification.NotifyProgress(20, 100, "Checksum calculated");

        csc = new CodeId(1778, 50);
        // The whole buffer, file plus checksum, goes to C1778/50 in one write, so no progress is
        // reported between 20 and max.
        IResult<ParameterId, bool> boolResult2 = parameterCommunication.WriteByteArray(device, csc, buffer);
        if (boolResult2.HasError)
        {
          notification.NotifyError(boolResult2.ErrorObject);
          return false;
        }

        notification.NotifyProgress(max, 100, "Download done");
      }
      return true;
    }

    /// <summary>
    /// Unlike DownloadBinFile, an empty path returns false here. Being static, this method never
    /// sees the Aborted flag. Progress reports 40 after the checksum and 100 at the end.
    /// </summary>
    internal static bool DownloadApplicationData(IDevice device, string curveDataFile, IParameterCommunication parameterCommunication, IProgramBinFileTransferNotification notification)
    {
      if (string.IsNullOrEmpty(curveDataFile))
      {
        return false;
      }
      FileStream file;
      try
      {
        file = File.OpenRead(curveDataFile);
      }
      catch (System.Exception)
      {
        return false;
      }

      if (file.Length <= 0)
      {
        return false;
      }


      uint fileSize = (uint)file.Length;
      byte[] buffer;
      BinaryReader reader = new BinaryReader(file);

      try
      {
        buffer = new byte[fileSize + 2];

        reader.Read(buffer, 0x00, (int)fileSize);

        reader.Close();
        file.Close();
      }
      catch (System.Exception)
      {
        return false;
      }

      CodeId csc;
      IResult<ParameterId, ushort> ushortResult;
      IResult<ParameterId, bool> boolResult;

      // Step 1 prepare start condition
      csc = new CodeId(515, 30);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x0f0f != ushortResult.ResultObject)
      {
        notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "Read 'Status (C515/30)' result ({0})", ushortResult.ResultObject));
        return false;
      }
      csc = new CodeId(514, 31);
      boolResult = parameterCommunication.WriteUInt(device, csc, 0x0001U);
      if (boolResult.HasError)
      {
        notification.NotifyError(boolResult.ErrorObject);
        return false;
      }
      csc = new CodeId(515, 31);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x1555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'Version' result");
        return false;
      }
      csc = new CodeId(515, 32);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x2555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'Protection' result");
        return false;
      }
      csc = new CodeId(515, 33);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x3555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'controller inhibit' result");
        return false;
      }
      csc = new CodeId(515, 34);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x4555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'PLC stop' result");
        return false;
      }
      csc = new CodeId(2108, 0);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      // This check is inverted: C2108/0 may hold any value except 0x2710, which ends the transfer.
      if (0x2710 == ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'PLC stop 2108' result");
        return false;
      }
      csc = new CodeId(514, 35);
      // As in the program download, the size excludes the two checksum bytes.
      boolResult = parameterCommunication.WriteUInt(device, csc, fileSize);
      if (boolResult.HasError)
      {
        notification.NotifyError(boolResult.ErrorObject);
        return false;
      }
      csc = new CodeId(515, 35);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x5555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'Size' result");
        return false;
      }
      csc = new CodeId(514, 36);
      boolResult = parameterCommunication.WriteUInt(device, csc, 0x00U);
      if (boolResult.HasError)
      {
        notification.NotifyError(boolResult.ErrorObject);
        return false;
      }
      csc = new CodeId(515, 36);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x6555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'Technology' result");
        return false;
      }
      csc = new CodeId(515, 40);
      ushortResult = parameterCommunication.ReadUShort(device, csc);
      if (ushortResult.HasError)
      {
        notification.NotifyError(ushortResult.ErrorObject);
        return false;
      }
      if (0x7555 != ushortResult.ResultObject)
      {
        notification.NotifyError("Read 'Result' result");
        return false;
      }

      // Same 16-bit byte sum, stored low byte first, as in DownloadBinFile.
      int chksum = 0;
      for (int i = 0; i < fileSize; ++i)
      {
        byte b = buffer[i];
        chksum += b;
      }

      byte lowByte = (byte)(chksum % 256);
      byte highByte = (byte)((chksum / 256) % 256);

      buffer[fileSize] = lowByte;
      buffer[fileSize + 1] = highByte;

      notification.NotifyProgress(40, 100, "Checksum calculated");

      csc = new CodeId(1778, 53);
      // Application data goes to C1778/53, whereas the program binary goes to subindex 50.
      IResult<ParameterId, bool> boolResult2 = parameterCommunication.WriteByteArray(device, csc, buffer);
      if (boolResult2.HasError)
      {
        notification.NotifyError(boolResult2.ErrorObject);
        return false;
      }

      notification.NotifyProgress(100, 100, "Done");
      return true;
    }
  }
}

/*
 * Polls a device's download state through parameter reads and reports each poll as a
 * ChainCommandResult tagged with the command that was asked about. The device and the parameter
 * channel are fixed at construction and used by every method. Both polling methods loop on a
 * single read, sleep for the given timeout after busy reads and give up after the given number of
 * tries. A failed read ends the loop at once with HasError set and the channel's error object
 * attached. ReadDeviceConfigPath is a single string read.
 */
using System.Threading;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade;
using Lanrovel.SystemFacade.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
  public class LforceProjectFilesDownloadHelper
  {
    readonly IDevice device;
    readonly IParameterCommunication parameterCommunication;

    /// <summary>
    /// These values are copied into ChainCommandResult.DownloadCmd as ints; CInitCurveTransfer,
    /// CInitCurveDownload and CActivateLC1Download share one value and so compare equal.
    /// </summary>
    internal enum DownloadChainCmds
    {
      None = 0x00,
      CSetApplNo = 0x01,
      CInitDownload = 0x02,
      CCheckPrgNo = 0x03,
      CReadCfgFilePath = 0x04,
      CCheckCfgFile = 0x05,
      CDownloadInMemModule = 0x06,
      CCheckLicense = 0x07,
      CCheckTarget = 0x08,
      CCheckPdoModules = 0x09,
      CCheckModules = 0x0a,
      CCheckApplicationNo = 0x0b,
      CCheckWriteLanrovelDefaultAppl = 0x0c,
      CCheckPassword = 0x0d,
      CCheckExceptions = 0x0e,
      CCheckRsp = 0x0f,
      CCheckQsp = 0x10,
      CCheckSpsStop = 0x11,
      CPrepareDownload = 0x12,
      CStartFileDownload = 0x13,
      CFinishFileDownload = 0x14,
      CConcludeDownload = 0x15,
      CImportPsf = 0x16,
      CAbortDownload = 0x17,
      CIgnoreErrorStep050 = 0x06D,
      CInitCurveTransfer = 0x4BA,
      CInitCurveDownload = 0x4BA,
      // The PLC download's name for the command that starts the LC1 file's download.
      CActivateLC1Download = CInitCurveDownload,
      CActivateCurveData = 0x04BB,
      CFinishCurveDownload = 0x04BC
    }

    public LforceProjectFilesDownloadHelper(IDevice deviceInUse, IParameterCommunication parameterCommunicationInUse)
    {
      this.device = deviceInUse;
      this.parameterCommunication = parameterCommunicationInUse;
    }
    // Method for getting chain state
    internal ChainCommandResult GetChainCommandResult(DownloadChainCmds chaninCmd, uint tries, int timeout)
    {
      // Reads C515/0 until it leaves the value 2. A 0 means done, and a 1 or any other value
      // returns at once as not done, with that value in Result. With tries 3 and timeout 100, a
      // status stuck at 2 gives three reads and three 100 ms sleeps, then Result 2. The sleep
      // comes before the tries check, so the last try also sleeps, and tries 0 behaves like 1.
      uint count = 0;
      while (true)
      {
        ++count;
        IResult<ParameterId, uint> uintResult = this.parameterCommunication.ReadUInt(this.device, new CodeId(515, 0));
        if (!uintResult.HasError)
        {
          switch (uintResult.ResultObject)
          {
            case 0:
              //done
              return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = true, ErrorObject = null, Result = uintResult.ResultObject };
            case 1:
              return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = false, ErrorObject = null, Result = uintResult.ResultObject };
            case 2:
              //Processing;
              Thread.Sleep(timeout);
              if (count >= tries)
              {
                return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = false, ErrorObject = null, Result = 2 };
              }
              break;
            default:
              return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = false, ErrorObject = null, Result = uintResult.ResultObject };
          }
          continue;
        }
        // On a read error Result holds 515, the code number that was read, not a state value.
        return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = true, Done = false, ErrorObject = uintResult.ErrorObject, Result = 515 };
      }
    }
    // Method to get device state
    internal ChainCommandResult GetDeviceCommandResult(DownloadChainCmds chaninCmd, uint tries, int timeout, int cmd)
    {
      // Reads C3/0 as a 32-bit word. A nonzero low half means busy, so it sleeps and retries. Once
      // the low half is zero, the high half is compared with cmd. For cmd 0x13, the word
      // 0x00130000 is done, 0x00120000 is not done, and 0x00130001 is still busy.
      uint count = 0;
      uint uintResult;
      while (true)
      {
        ++count;
        IResult<ParameterId, uint> uintResult1 = this.parameterCommunication.ReadUInt(this.device, new CodeId(3, 0));
        if (!uintResult1.HasError)
        {
          uintResult = uintResult1.ResultObject;
          if ((uintResult & 0xffff) != 0)
          {
            Thread.Sleep(timeout);
          }
          else
          {
            if (cmd == (long)((uintResult >> 16) & 0xffff))
            {
              //done
              return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = true, ErrorObject = null, Result = uintResult1.ResultObject };
            }

            //cmd is not the last executed command, so we have to wait until the last command is executed!
            return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = false, ErrorObject = null, Result = uintResult1.ResultObject };
          }
          if (count >= tries)
          {
            break;
          }
          continue;
        }
        // Read errors put cmd, not a state word, into Result.
        return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = true, Done = false, ErrorObject = uintResult1.ErrorObject, Result = (uint)cmd };
      }
      // Reached only after tries busy reads, so uintResult holds the last busy word and Done is
      // false.
      return new ChainCommandResult { DownloadCmd = (int)chaninCmd, HasError = false, Done = false, ErrorObject = null, Result = uintResult };
    }

    public string ReadDeviceConfigPath()
    {
      // Any read error gives an empty string, so callers cannot tell a failed read from an empty
      // path.
      IResult<ParameterId, string> result2 = this.parameterCommunication.ReadString(this.device, new CodeId(513, 0));
      if (result2.HasError)
      {
        return "";
      }
      return result2.ResultObject;
    }
  }
}

/*
 * Downloads a program binary and, optionally, an application-data file by delegating to
 * ProgramBinFileDownloadHelper. It also reports, from the device's LXD description, which transfer
 * features the device's software supports, judged by the encoded type and the major version. One
 * helper instance is kept so Abort can set its flag while a download runs. The application-data
 * step goes through the helper's static method, which does not read that flag.
 */
using System;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.ProgramBinFileTransfer;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
  [StrategyComponent]
  public class ProgramBinFileDownloadDefault : Strategies.ProgramBinFileTransfer.IProgramBinFileDownload
  {
    #region Dependencies
    [Dependency]
    public IParameterCommunication ParameterCommunication
    { get; set; }
    #endregion

    #region Properties
    public IDevice Device
    { get; set; }

    public bool HasProgramBinFileDownload
    {
      get
      {
        return true;
      }
    }
    public bool HasCurveDataSupport
    {
      get
      {
        // No LXD description for the device means no support.
        DorsaVo.LXDDevice lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(this.Device);
        if (lxd == null)
        {
          return false;
        }

        string encodedType = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;

        try
        {
          // Requires the type to start with "93" and to have "I" as its fifth character; the two
          // characters in between pick the minimum major version, 6 for "00" and "91" and 3 for
          // "CA". For example "9300I" at version 6 gives true, and "93CAI" at version 2 gives
          // false. The middle pair is compared without case folding. A type shorter than five
          // characters makes Substring throw and yields false.
          if (encodedType.Substring(0, 2).ToUpperInvariant() == "93" &&
              encodedType.Substring(4, 1).ToUpperInvariant() == "I")
          {
            switch (encodedType.Substring(2, 2))
            {
              case "00":
                if (lxd.Identity.LanrovelSoftwareIdentification.TypedVersion.Major >= 6)
                  {
                    return true;
                  }
                break;

              case "91":
                if (lxd.Identity.LanrovelSoftwareIdentification.TypedVersion.Major >= 6)
                  {
                    return true;
                  }
                break;

              case "CA":
                if (lxd.Identity.LanrovelSoftwareIdentification.TypedVersion.Major >= 3)
                  {
                    return true;
                  }
                break;

              default:
                break;
            }
          }
        }
        catch (ArgumentOutOfRangeException)
        {
          return false;
        }
  
        return false;
      }
    }
    public bool HasSecondFlash
    {
      get
      {
        DorsaVo.LXDDevice lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(this.Device);
        if (lxd == null)
        {
          return false;
        }

        string encodedType = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;
        
        try
        {
          // Only the "00" variant at major version 6 or higher qualifies, a subset of the
          // curve-data rule.
          if (encodedType.Substring(0, 2).ToUpperInvariant() == "93" &&
              encodedType.Substring(4, 1).ToUpperInvariant() == "I" &&
              encodedType.Substring(2, 2) == "00" &&
              lxd.Identity.LanrovelSoftwareIdentification.TypedVersion.Major >= 6)
          {
            return true;
          }
        }
        catch (ArgumentOutOfRangeException)
        {
          return false;
        }
        return false;
      }
    }
    #endregion Properties

    /// <summary>
    /// Shared across calls so that Abort reaches the instance doing the binary download.
    /// </summary>
    readonly ProgramBinFileDownloadHelper programBinFileDownloadHelper = new ProgramBinFileDownloadHelper();

    #region IProgramBinFileDownload
    public bool DownloadProgramBinFile(string programBinFile, string applicationDataLC9File, IProgramBinFileTransferNotification notification)
    {
      bool ret = true;
      // When application data follows, the binary's completion progress is capped at 40, so the
      // application-data step can report 40 and then 100 on the same scale.
      int maxProgress = 100;
      if (!string.IsNullOrEmpty(applicationDataLC9File))
      {
        maxProgress = 40;
      }

      // An empty binary path skips straight to application data with ret still true; if both paths
      // are empty the method returns true without touching the device.
      if (!string.IsNullOrEmpty(programBinFile))
      {
        ret = programBinFileDownloadHelper.DownloadBinFile(this.Device, programBinFile, this.ParameterCommunication, notification, maxProgress);
      }

      if (!ret)
      {
        return false;
      }

      if (string.IsNullOrEmpty(applicationDataLC9File))
      {
        return true;
      }

      return ProgramBinFileDownloadHelper.DownloadApplicationData(this.Device, applicationDataLC9File, this.ParameterCommunication, notification);
    }
    #endregion

    public void Abort()
    {
      programBinFileDownloadHelper.Aborted = true;
    }
  }
}

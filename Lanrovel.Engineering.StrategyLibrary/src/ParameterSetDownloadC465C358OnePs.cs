/*
 * Downloads the single parameter set of a device. The helper builds the ordered write list, and
 * this class writes it through the parameter manager in blocks of 32, reporting errors and
 * progress to the notification after each block. DownloadParameterSet clears the abort flag when
 * it starts, so only an Abort during the write loop has an effect.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xceed.FileSystem;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;


namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Single parameter set download with both 0x1d1 and 0x166 handling and no activation step.
  /// </summary>
  [StrategyComponent]
  public class ParameterSetDownloadC465C358OnePs : ICompleteParameterSetDownload
  {
    #region Parameter

    /// <summary>
    /// Values sent per ParameterManager.Write call; the last block may be smaller.
    /// </summary>
    private const int BlockSize = 32;
    private const int TotalNumberOfParameterSets = 1;

    /// <summary>
    /// Set by Abort and checked before each value is queued.
    /// </summary>
    private bool aborted;

    #endregion Parameter

    #region Dependencies...

    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    #endregion Dependencies...

    #region Public Methods

    public IDevice Device { get; set; }

    public bool HasParameterSetDownload
    {
      get { return true; }
    }

    public int NumberOfParameterSets
    {
      get { return TotalNumberOfParameterSets; }
    }

    public bool DownloadParameterSet(int parameterSetNumber,
                                     IDictionary<int, ReadOnlyCollection<IParameterValue>> values,
                                     IDictionary<AbstractFile, string> safetyData,
                                     IParameterSetTransferNotification notification)
    {
      // The only accepted number is 0.
      if (parameterSetNumber >= TotalNumberOfParameterSets)
      {
        return false;
      }

      aborted = false;

      var list = new List<IParameterValue>(BlockSize);


      var helper = new ParameterSetDownloadHelper
      {
        Device = Device,
        HandleC358 = true,//C358 should also be handled for simple Devices
        HandleC465 = true
      };

      var completeList = helper.BuildTransferList(parameterSetNumber, values, LxdDescriptionManager, ParameterManager); 
      // Null when Device is unset or values has no entry for set 0.
      if (completeList == null)
      {
        return false;
      }
 
      var index = 0;
      foreach (var parameterValue in completeList)
      {
        // Values already queued in a partly filled block are not written after an abort.
        if (aborted)
        {
          break;
        }

        list.Add(parameterValue);
        // For example, 40 values are written as 32 then 8, with progress 32 and 40 of 40. An empty
        // list writes nothing and reports no progress.
        if (list.Count >= BlockSize || index == completeList.Count - 1)
        {
          foreach (var result in ParameterManager.Write(list))
          {
            if (result.HasError)
            {
              notification.NotifyError(result);
            }
          }
          list.Clear();
          notification.NotifyProgress(index+1, completeList.Count, "");
        }
        index++;
      }
      // Returns true even after Abort or write errors; those are seen only through the
      // notifications.
      return true;
    }

    /// <summary>
    /// Safety download is not supported by this strategy, so the result is always false.
    /// </summary>
    public bool LoadSafetyData(IDictionary<AbstractFile, string> safetyData)
    {
      return false;
    }

    public void Abort()
    {
      aborted = true;
    }

    #endregion Public Methods
  }
}

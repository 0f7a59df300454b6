/*
 * Downloads the single parameter set of a device in blocks of 32 values and, when safety files are
 * given, follows it with a safety download through LforceSafetyDownloadHelper.
 * ParameterSetDownloadHelper orders the values with the C455 handling on, each block goes to
 * ParameterManager.Write, and per-value errors and progress go to the notification. Abort sets a
 * flag that the write loop checks before each value.
 */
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
using Lanrovel.Engineering.StrategyLibrary.Downloads;

namespace Lanrovel.Engineering.StrategyLibrary
{
  [StrategyComponent]
  public class ParameterSetDownload455OnePs : ICompleteParameterSetDownload
  {
    #region Parameter

    private const int BlockSize = 32;
    /// <summary>
    /// With one set, only set number 0 is valid.
    /// </summary>
    private const int TotalNumberOfParameterSets = 1;

    private bool aborted;

    #endregion Parameter

    #region Dependencies...

    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    [Dependency]
    public IParameterCommunication ParameterCommunication {get; set; }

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
      // Any number from 1 up is rejected here; a number without an entry in values makes
      // BuildTransferList return null below.
      if (parameterSetNumber >= TotalNumberOfParameterSets)
      {
        return false;
      }

      bool safetyDataExists = safetyData != null && safetyData.Count > 0;
      int safetyProgressBarCount = 0;
      if (safetyDataExists)
      {
        // Each safety file adds 5 progress steps on top of the parameter count, so 100 values and
        // 2 files give a total of 110.
        safetyProgressBarCount = safetyData.Count * 5;
      }

      aborted = false;

      var list = new List<IParameterValue>(BlockSize);


      var helper = new ParameterSetDownloadHelper
      {
        Device = Device,
        HandleC455 = true
      };


      var completeList = helper.BuildTransferList(parameterSetNumber, values, LxdDescriptionManager, ParameterManager); 
      if (completeList == null)
      {
        return false;
      }
 
      var index = 0;
      foreach (var parameterValue in completeList)
      {
        // Values already collected in a partial block are dropped on abort and never written.
        if (aborted)
        {
          break;
        }

        list.Add(parameterValue);
        // A block is flushed when it holds 32 values or the last value has been added; with 100
        // values, progress reports 32, 64, 96 and 100.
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
          notification.NotifyProgress(index+1, completeList.Count+safetyProgressBarCount, string.Empty);
        }
        index++;
      }

      // Without an abort, index equals the value count here; the interpolation formats 1 as 0001,
      // giving the text key TextForProgress_0001.
      notification.NotifyProgress(index, completeList.Count+safetyProgressBarCount, $"TextForProgress_{1:D04}");

      if (aborted)
      {
        return false;
      }

      // The prepare, download and go-online steps run in that order, each only after the previous
      // one succeeded; a failure is reported to the notification, but the method still returns
      // true.
      if (safetyDataExists)
      {
        LforceSafetyDownloadHelper lforceSafetyDownloadHelper = new LforceSafetyDownloadHelper(Device, ParameterCommunication);

        IResult<ParameterId, bool> writeCommandResult = lforceSafetyDownloadHelper.WriteSafetyCommand((int)Commands.PrepareForSafetyDownload);
        if (writeCommandResult.HasError)
        {
          notification.NotifyError(writeCommandResult.ErrorObject);
        }
        else
        {
          ChainCommandResult downloadResult = lforceSafetyDownloadHelper.RunSafetyDownload(safetyData);
          if (downloadResult.HasError)
          {
            notification.NotifyError(downloadResult.ErrorObject);
          }
          else
          {
            IResult<ParameterId, bool> goOnlineResult = lforceSafetyDownloadHelper.WriteSafetyCommand((int)Commands.GoOnline);
            if (goOnlineResult.HasError)
            {
              notification.NotifyError(goOnlineResult.ErrorObject);
            }
          }
        }
        // Progress is set to its full total even when a safety step failed.
        notification.NotifyProgress(completeList.Count+safetyProgressBarCount, completeList.Count+safetyProgressBarCount, $"TextForProgress_{2:D04}");
      }
      return true;
    }


    /// <summary>
    /// Runs the same prepare, download and go-online sequence without notification, returning false
    /// at the first failing step.
    /// </summary>
    public bool LoadSafetyData(IDictionary<AbstractFile, string> safetyData)
    {
      LforceSafetyDownloadHelper lforceSafetyDownloadHelper = new LforceSafetyDownloadHelper(Device, ParameterCommunication);

      IResult<ParameterId, bool> writeCommandResult = lforceSafetyDownloadHelper.WriteSafetyCommand((int)Commands.PrepareForSafetyDownload);
      if (writeCommandResult.HasError)
      {
        return false;
      }

      ChainCommandResult downloadResult = lforceSafetyDownloadHelper.RunSafetyDownload(safetyData);
      if (downloadResult.HasError)
      {
        return false;
      }

      IResult<ParameterId, bool> goOnlineResult = lforceSafetyDownloadHelper.WriteSafetyCommand((int)Commands.GoOnline);
      if (goOnlineResult.HasError)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only sets the flag; a running download stops at its next value and returns false before any
    /// safety step.
    /// </summary>
    public void Abort()
    {
      aborted = true;
    }

    #endregion Public Methods
  }
}

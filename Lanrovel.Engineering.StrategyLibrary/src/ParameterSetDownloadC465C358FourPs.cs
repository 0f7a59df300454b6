/*
 * Downloads parameter sets to a device that keeps four sets, writing values in blocks of 32 and
 * then activating a set by writing its number times 10000 to subcode 0 of the Control code and
 * polling until the device resets that code to 0. Set numbers 0 to 4 download one set, and number
 * 5 downloads sets 4 down to 1 in turn. ParameterSetDownloadHelper orders each set's values with
 * the C358 and C465 handling on. Abort sets a flag checked in the value loops, and safety data is
 * not supported.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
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
using System;

namespace Lanrovel.Engineering.StrategyLibrary
{
  [StrategyComponent]
  public class ParameterSetDownloadC465C358FourPs : ICompleteParameterSetDownload
  {
    #region Parameter

    private const int BlockSize = 32;
    /// <summary>
    /// Set numbers 0 to 5 are accepted, and 5 means downloading all four sets.
    /// </summary>
    private const int TotalNumberOfParameterSets = 5;

    private bool aborted;

    #endregion Parameter

    #region Dependencies...

    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    [Dependency]
    public IParameterCommunication ParameterCommunication { get; set; }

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
      // Only numbers above 5 are rejected here.
      if (parameterSetNumber > TotalNumberOfParameterSets)
      {
        return false;
      }

      aborted = false;

      var list = new List<IParameterValue>(BlockSize);

      var helper = new ParameterSetDownloadHelper
      {
        Device = Device
      };

      if (parameterSetNumber < TotalNumberOfParameterSets)
      {
        helper.HandleC358 = true;
        helper.HandleC465 = true;
        // Set 0 takes its values from key 5 of values and is not activated afterwards; sets 1 to 4
        // use their own key.
        var psNoToHandle = parameterSetNumber == 0 ? 5 : parameterSetNumber;

        var completeList = helper.BuildTransferList(psNoToHandle, values, LxdDescriptionManager, ParameterManager);
        if (completeList == null)
        {
          return false;
        }

        var index = 0;
        foreach (var parameterValue in completeList)
        {
          // An abort ends only this value loop; the activation below still runs for set numbers 1
          // to 4.
          if (aborted)
          {
            break;
          }

          list.Add(parameterValue);
          // A block is flushed at 32 values or at the last value; progress counts from 1 up to
          // this set's value count.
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



        if (parameterSetNumber!=0)
        {

          CodeId activateParameterSetCommandCommandCodeId = new CodeId((int)Codes.Control, 0);

          // Writes the activation command, so set 3 writes 30000; a write error ends the download
          // with false.
          IResult<ParameterId, bool> activateParameterSetCommandCodeWriteResult = ParameterCommunication.WriteUInt(Device, activateParameterSetCommandCommandCodeId, (uint)(parameterSetNumber * 10000));
          if (activateParameterSetCommandCodeWriteResult.HasError)
          {
            notification.NotifyError(activateParameterSetCommandCodeWriteResult.ErrorObject);
            return false;
          }
          bool sucsessful = false;
          // Polls every 100 ms for up to 60 seconds until the code reads back 0, which counts as
          // success; a read error or a timeout returns false.
          DateTime endTime = DateTime.Now.AddSeconds(60);
          while (DateTime.Now < endTime)
          {
            Thread.Sleep(100);
            IResult<ParameterId, uint> readOnlyActivateParameterSetCommandCodeResult = ParameterCommunication.ReadUInt(Device, activateParameterSetCommandCommandCodeId);
            if (readOnlyActivateParameterSetCommandCodeResult.HasError)
            {
              notification.NotifyError(readOnlyActivateParameterSetCommandCodeResult.ErrorObject);
              return false;
            }
            if (readOnlyActivateParameterSetCommandCodeResult.ResultObject == 0)
            {
              sucsessful = true;
              break;
            }
          }
          if (!sucsessful)
          {
            return false;
          }
        }
      }
      else
      {
        // Sets go from 4 down to 1, so set 1 is activated last; each set is written and activated
        // before the next one is built.
        for (int setparameterSetNumber = 4; setparameterSetNumber >= 1; setparameterSetNumber--)
        {
          helper.HandleC358 = true;
          helper.HandleC465 = true;

          var psNoToHandle = setparameterSetNumber;

          var completeList = helper.BuildTransferList(psNoToHandle, values, LxdDescriptionManager, ParameterManager);
          // A set with no entry in values is skipped instead of failing the whole download.
          if (completeList!=null)
          {

            var index = 0;
            foreach (var parameterValue in completeList)
            {
              // After an abort, each remaining set still runs its activation and wait, because
              // only this loop checks the flag.
              if (aborted)
              {
                break;
              }

              list.Add(parameterValue);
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

            CodeId activateParameterSetCommandCommandCodeId = new CodeId((int)Codes.Control, 0);

            IResult<ParameterId, bool> activateParameterSetCommandCodeWriteResult = ParameterCommunication.WriteUInt(Device, activateParameterSetCommandCommandCodeId, (uint)(setparameterSetNumber * 10000));
            if (activateParameterSetCommandCodeWriteResult.HasError)
            {
              notification.NotifyError(activateParameterSetCommandCodeWriteResult.ErrorObject);
              return false;
            }
            bool sucsessful = false;
            DateTime endTime = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < endTime)
            {
              Thread.Sleep(100);
              IResult<ParameterId, uint> readOnlyActivateParameterSetCommandCodeResult = ParameterCommunication.ReadUInt(Device, activateParameterSetCommandCommandCodeId);
              if (readOnlyActivateParameterSetCommandCodeResult.HasError)
              {
                notification.NotifyError(readOnlyActivateParameterSetCommandCodeResult.ErrorObject);
                return false;
              }
              if (readOnlyActivateParameterSetCommandCodeResult.ResultObject == 0)
              {
                sucsessful = true;
                break;
              }
            }
            if (!sucsessful)
            {
              return false;
            }
          }
        }
      }
      return true;
    }


    public bool LoadSafetyData(IDictionary<AbstractFile, string> safetyData)
    {
      // Safety data is not supported here, and DownloadParameterSet also ignores its safetyData
      // argument.
      return false;
    }

    public void Abort()
    {
      // Takes effect at the next value of a running download loop.
      aborted = true;
    }

    #endregion Public Methods
  }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  /// Implements download of default parameter set.
  /// </summary>
  [StrategyComponent]
  public class ParameterSetDownloadDefault : IParameterSetDownload, IDeviceStrategy
  {
    /// <summary>
    /// Blocks of parameters will be written block by block to the device.
    /// The block size indicates the number of parameters that will be written at once.
    /// </summary>
    private const int BlockSize = 32;
    
    /// <summary>
    /// Only set number 0 exists; any higher number makes the download return false at once.
    /// </summary>
    private const int TotalNumberOfParameterSets = 1;
    /// <summary>
    /// Set by Abort and checked before each parameter, so a block already being written is finished
    /// first.
    /// </summary>
    private bool aborted;

    /// <summary>
    /// Gets or sets the parameter manager.
    /// </summary>
    /// <value>The parameter manager.</value>
    [Dependency]
    public IParameterManager ParameterManager { get; set; }

    /// <summary>
    /// Gets or sets the LXD description manager.
    /// </summary>
    /// <value>The LXD description manager.</value>
    [Dependency]
    public ILxdDescriptionManager LxdDescriptionManager { get; set; }

    #region IParameterSetDownload Members

    /// <summary>
    /// Gets a value indicating whether the instance uses this interface.
    /// </summary>
    /// <value><c>true</c> if this interface is used; otherwise, <c>false</c>.</value>
    public virtual bool HasParameterSetDownload
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the total number of parameter sets.
    /// </summary>
    /// <value>The total number of parameter sets.</value>
    public int NumberOfParameterSets
    {
      get { return TotalNumberOfParameterSets; }
    }

    /// <summary>
    /// Downloads the parameter set.
    /// </summary>
    /// <param name="parameterSetNumber">The parameter set number.</param>
    /// <param name="values">Contains the parameter values to be downloaded.
    /// The key is the parameter set number.
    /// </param>
    /// <param name="notification">Provides progress information and error notification.</param>
    /// <returns>
    /// <c>true</c> if the parameter set was transferred, otherwise <c>false</c>.
    /// </returns>
    public bool DownloadParameterSet(int parameterSetNumber, Dictionary<int, ReadOnlyCollection<IParameterValue>> values,
      IParameterSetTransferNotification notification)
    {
      // A negative set number is not rejected here and is passed on to BuildTransferList.
      if (parameterSetNumber >= TotalNumberOfParameterSets)
      {
        return false;
      }

      this.aborted = false;
      List<IParameterValue> block = new List<IParameterValue>(BlockSize);

      ReadOnlyCollection<IParameterValue> transferList = new ParameterSetDownloadHelper
      {
        Device = this.Device
      }.BuildTransferList(parameterSetNumber, values, this.LxdDescriptionManager, this.ParameterManager);

      if (transferList == null)
      {
        return false;
      }

      // parameterCounter is the zero-based position of the current value; comparing it with Count
      // - 1 flushes the final, possibly short block.
      int parameterCounter = 0;

      foreach (IParameterValue value in transferList)
      {
        if (this.aborted)
        {
          // Transfer cancelled by user
          // End function at once.
          break;
        }

        block.Add(value);

        // Example: 70 values are written as blocks of 32, 32 and 6, with progress reported at 32,
        // 64 and 70.
        if (block.Count < BlockSize && parameterCounter != transferList.Count - 1)
        {
          parameterCounter++;
          continue;
        }

        // blocksize parameters or last required 
        // Block complete -> transfer
        foreach (IParameterResult result in this.ParameterManager.Write(block))
        {
          // Write errors are reported but do not stop the transfer, so true is returned even after
          // errors.
          if (result.HasError)
          {
            notification.NotifyError(result);
          }
        }

        block.Clear();
        notification.NotifyProgress(parameterCounter + 1, transferList.Count, string.Empty);

        parameterCounter++;
      }

      return true;
    }

    /// <summary>
    /// Aborts the execution of DownloadParameterSet.
    /// </summary>
    public void Abort()
    {
      this.aborted = true;
    }
    #endregion

    #region IDeviceStrategy Members

    /// <summary>
    /// Gets or sets the device.
    /// </summary>
    /// <value>The device.</value>
    public IDevice Device { get; set; }

    #endregion
  }
}

/*
 * Builds the ordered list of values to write for one parameter set: first the codes the device
 * description lists under WriteFirst, then optional pre-writes for codes 455 and 465, then the
 * rest of the set in its own order. The caller sets Device and the Handle flags before calling
 * BuildTransferList, and a missing device or set gives null.
 */
using System;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using DorsaVo;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Engineering.StrategyLibrary
{
  public class ParameterSetDownloadHelper
  {
    #region Dependencies...

    #endregion Dependencies...

    #region Public Methods

    public ReadOnlyCollection<IParameterValue> BuildTransferList(int parameterSetNumber, IDictionary<int, ReadOnlyCollection<IParameterValue>> values, ILxdDescriptionManager lxdDescriptionManager, IParameterManager parameterManager)
    {
      if (Device == null)
      {
        return null;
      }

      List<ParameterId> writeFirstIds = new List<ParameterId>();
      LXDDevice lxdDevice = lxdDescriptionManager.GetLxd(Device);
      if (lxdDevice != null && lxdDevice.WriteFirst != null)
      {
        foreach (LXDCodeRef codeRef in lxdDevice.WriteFirst.CodeRefs)
        {
          writeFirstIds.Add(new CodeId(codeRef.Number, codeRef.SubCode));
        }
      }

      var parameterValues = new Dictionary<ParameterId, IParameterValue>();

      ReadOnlyCollection<IParameterValue> parameterSetValues;
      if (!values.TryGetValue(parameterSetNumber, out parameterSetValues))
      {
        return null;
      }

      foreach (IParameterValue parameter in parameterSetValues)
      {
        // Duplicate parameter ids within a set make Dictionary.Add throw.
        parameterValues.Add(parameter.Parameter.Id, parameter);
      }

      List<IParameterValue> transferList = new List<IParameterValue>();
      foreach (ParameterId id in writeFirstIds)
      {
        IParameterValue item;
        // WriteFirst codes keep the description's order and are added only when the set contains
        // them.
        if (parameterValues.TryGetValue(id, out item))
        {
          transferList.Add(item);
        }
      }

      if (HandleC455)
      {
        // Code 0x1c7, which is 455 decimal, is scanned from subcode 1 upward and stops at the
        // first missing subcode, so subcodes 1, 2 and 4 yield only 1 and 2. Each gets a fresh
        // value from CreateParameterValue with 0, 0, and the set's own value for it is added again
        // at the end.
        for (int index = 1; index <= 0xff; ++index)
        {
          CodeId codeId = new CodeId(0x1c7, index);
          IParameterValue item;
          if (!parameterValues.TryGetValue(codeId, out item))
          {
            break;
          }
          transferList.Add(parameterManager.CreateParameterValue(item.Parameter, 0, 0));
        }
      }
      if (HandleC465)
      {
        // The same scan runs for code 0x1d1, which is 465 decimal.
        for (int index = 1; index <= 0xff; ++index)
        {
          CodeId codeId = new CodeId(0x1d1, index);
          IParameterValue item;
          if (!parameterValues.TryGetValue(codeId, out item))
          {
            break;
          }
          transferList.Add(parameterManager.CreateParameterValue(item.Parameter, 0, 0));
        }
      }

      // Code 0x166 subcode 0, which is 358 decimal, is left out when HandleC358 is set.
      var filterThisCode = new CodeId(0x166, 0);

      foreach (IParameterValue parameterValue in parameterSetValues)
      {
        // Contains searches the WriteFirst ids one by one for each value, so those codes are not
        // written twice.
        if (!writeFirstIds.Contains(parameterValue.Parameter.Id))
        {
          if (!(HandleC358 && parameterValue.Parameter.Id.Equals(filterThisCode)))
          {
            transferList.Add(parameterValue);
          }
        }
      }
      return new ReadOnlyCollection<IParameterValue>(transferList);
    }
    #endregion Public Methods

    #region Private Methods
    #endregion Private Methods

    #region Public Properties

    public IDevice Device { get; set; }

    public bool HandleC358 { get; set; }

    public bool HandleC455 { get; set; }

    public bool HandleC465 { get; set; }
    #endregion
  }
}

/*
 * Carries the list of parameter IDs whose values currently cause a digital input warning to
 * handlers of the parameterized warning event.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
  public class IndicateParameterizedWarningEventArgs : EventArgs
  {
    public IList<ParameterId> WarningParameterIds { get; }

    public IndicateParameterizedWarningEventArgs (IList<ParameterId> warningParameterIds)
    {
      WarningParameterIds = warningParameterIds;
    }
  }
}

using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
    /// <summary>
    /// Popup dialog that edits an IUserScalable signal source, exposing its lower limit, upper
    /// limit and unit read-only.
    /// </summary>
    public interface IUserScalingEditDialog : IPopupDialog
    {
        IUserScalable  UserScalableSignalSource { get; set; }
        INumber LowerLimit { get; }
        INumber UpperLimit { get; }

        String Unit { get; }
    }
}

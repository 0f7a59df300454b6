#region Using Directives

using System.Collections.Generic;


#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.SyncAndCorrection
{
    /// <summary>
    /// TechnologyApplicationSyncAndCorrectionInterfaceControl
    /// </summary>
    public class InterfaceControl : Common.InterfaceControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceControl" /> class.
        /// </summary>
        public InterfaceControl()
            : base(
                20544,
                "PdIdTechnologyApplicationSyncAndCorrection",
                "PdIdSynchronizeAndCorrectionSignalFlow",
                Resource.ic_ta_syncronisation_100x100,
                new List<int>())
        {
        }
    }
}

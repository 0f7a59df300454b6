using System;

using System.Collections.ObjectModel;

using Lanrovel.Model.Parameter;

namespace Lanrovel.Model.MonitorWindowManager
{
    public partial class UpdateMonitorEventArgs : System.EventArgs
    {
        /// <summary>
        /// Create a new instance of UpdateMonitorEventArgs
        /// </summary>
        /// <param name="listParameters">Collection of parameters which have changed</param>
        public UpdateMonitorEventArgs(Collection<IParameter> listParameters)
        {
            // The collection is stored by reference, not copied, so later changes by the caller
            // are visible to event handlers.
            Parameters = listParameters;
        }
    }
}

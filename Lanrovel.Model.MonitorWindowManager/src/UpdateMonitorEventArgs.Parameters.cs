using System.Collections.ObjectModel;

using Lanrovel.Model.Parameter;

namespace Lanrovel.Model.MonitorWindowManager
{
    public partial class UpdateMonitorEventArgs
    {
        /// <summary>
        /// Gets the parameters which have changed.
        /// </summary>
        public Collection<IParameter> Parameters { get; private set; }
    }
}

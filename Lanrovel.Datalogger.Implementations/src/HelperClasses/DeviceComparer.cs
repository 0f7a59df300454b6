namespace Lanrovel.Datalogger.Implementations.Adapters.HelperClasses
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Model.ProjectManager;

    /// <summary>
    /// Orders the project's devices by their names, as the device tree lists them.
    /// </summary>
    public class DeviceComparer : IComparer<IProjectElement>
    {
        public int Compare(IProjectElement x, IProjectElement y)
        {
            return string.Compare(x?.DisplayName, y?.DisplayName, StringComparison.CurrentCulture);
        }
    }
}

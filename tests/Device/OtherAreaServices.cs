using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Packages;

namespace Lanrovel.Tests.Device
{
    // Test doubles of the services of other areas that the device services depend on and that the
    // build does not hold yet (packages, connections, parameters). The fixture
    // registers them before the program's implementations, which replace them once they are in.

    [Component]
    public class TestModuleRepositoryAccess : IModuleRepositoryAccess
    {
        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content)
        {
            return new ReadOnlyCollection<FileInfo>(new FileInfo[0]);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Tests.Device
{
    // Test doubles of the services of other areas that the device services depend on and that the
    // build does not hold yet (configuration). The fixture
    // registers them before the program's implementations, which replace them once they are in.

    [Component]
    public class TestConfiguration : IConfiguration
    {
        public string GetValue(string key, string defaultValue)
        {
            return key == "ApplicationDirectory" ? Path.GetDirectoryName(typeof(TestConfiguration).Assembly.Location) : defaultValue;
        }

        public T GetValue<T>(string key, T defaultValue) => defaultValue;

        public void SetValue<T>(StorageOption storageOption, string key, T value)
        {
        }

        public IList<string> GetList(string key) => new List<string>();

        public void SetList(StorageOption storageOption, string key, IList<string> values)
        {
        }
    }
}

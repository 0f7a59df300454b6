using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Tests.Safety
{
    // Test doubles of the services of other areas that the safety manager and the safety editor's
    // host adapter have injected and that the build does not hold yet (package attributes).

    [Component]
    public class TestSafetyDevices : ISafetyDevices
    {
        public bool IsSafetyDeviceSupported(string encodedType, HostApplication application)
        {
            return false;
        }
    }
}

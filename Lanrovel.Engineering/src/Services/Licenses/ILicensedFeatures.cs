using Lanrovel.Engineering;

namespace Lanrovel.Services.Licenses
{
    /// <summary>
    /// The licence's device options under the name the main program and its device views use.
    /// </summary>
    [ComponentInterface]
    internal interface ILicensedFeatures : IDeviceLicenseOptions
    {
    }
}

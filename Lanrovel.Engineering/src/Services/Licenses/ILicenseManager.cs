using Lanrovel.Engineering;

namespace Lanrovel.Services.Licenses
{
    /// <summary>
    /// The licence service under the name the parts use.
    /// </summary>
    [ComponentInterface]
    internal interface ILicenseManager : ILicenseService
    {
    }

    /// <summary>
    /// The signature registry under the name the licence factory uses.
    /// </summary>
    internal interface IProductSignatureV2 : ISignatureRegistry
    {
    }
}

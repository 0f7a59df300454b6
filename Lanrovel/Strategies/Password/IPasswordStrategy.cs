using Lanrovel.Engineering;
using Lanrovel.Model.Password;

namespace Lanrovel.Strategies.Password
{
    /// <summary>
    /// How a kind of device checks, sets and removes its password.
    /// </summary>
    [Strategy]
    public interface IPasswordStrategy
    {
        bool HasPasswordFunctionality { get; }

        bool HasMasterPinFunctionality { get; }

        bool CheckPassword(string password);

        IProtectionStateResult ActivateProtection(string password);

        IProtectionStateResult DeactivateProtection(string password);

        IProtectionStateResult DeactivateProtectionTemporarily(string password);

        IProtectionStateResult SetMasterPin();
    }
}

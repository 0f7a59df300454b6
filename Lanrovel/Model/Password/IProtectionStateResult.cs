namespace Lanrovel.Model.Password
{
    /// <summary>
    /// The protection state after a password operation, with its error if it failed.
    /// </summary>
    public interface IProtectionStateResult
    {
        ProtectionState ProtectionState { get; }

        object Error { get; }

        bool HasError { get; }
    }
}

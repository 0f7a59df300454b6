namespace Lanrovel.Model.Password
{
    /// <summary>
    /// The protection state after a password operation, with its error if it failed.
    /// </summary>
    public class ProtectionStateResult : IProtectionStateResult
    {
        public ProtectionStateResult(ProtectionState protectionState, object error)
        {
            this.ProtectionState = protectionState;
            this.Error = error;
        }

        public ProtectionState ProtectionState { get; private set; }

        public object Error { get; private set; }

        public bool HasError => this.Error != null;
    }
}

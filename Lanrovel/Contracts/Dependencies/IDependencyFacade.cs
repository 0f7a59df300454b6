namespace Lanrovel.Contracts.Dependencies
{
    /// <summary>
    /// What a post-change function sees of the parameter being changed and of its neighbours.
    /// </summary>
    public interface IDependencyFacade
    {
        object NewValue { get; }

        int Code { get; }

        int SubCode { get; }

        object GetValue(int code, int subCode);

        void SetValue(int code, int subCode, object value);

        bool IsVerified(int code, int subCode);
    }
}

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Receives the values of the parameters it subscribed to.
    /// </summary>
    public interface IParameterSubscriber
    {
        void Notify(IParameterResult parameterResult);
    }
}

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Is told the results of the parameters it subscribed to.
    /// </summary>
    public interface IParameterSubscriber
    {
        void Notify(IParameterResult parameterResult);
    }
}

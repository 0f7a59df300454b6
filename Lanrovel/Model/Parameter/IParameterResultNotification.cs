namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Is told when a started parameter operation has finished.
    /// </summary>
    public interface IParameterResultNotification
    {
        void NotifyFinished(IParameterResult result);
    }
}

namespace Lanrovel.Adapters.Communication.GDD.Contracts
{
    /// <summary>
    /// The outcome of connecting a driver to a device.
    /// </summary>
    public class ConnectResult
    {
        public ConnectResult(object errorObject = null)
        {
            ErrorObject = errorObject;
        }

        public object ErrorObject { get; }

        public bool HasError => ErrorObject != null;
    }
}

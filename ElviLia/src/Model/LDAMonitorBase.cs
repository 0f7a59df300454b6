namespace ElviLia.Model
{
    /// <summary>
    /// Base of the monitors in the tooling, each naming one entry of the device to watch.
    /// </summary>
    public abstract class LDAMonitorBase : LDAElement
    {
        protected LDAMonitorBase(LDAElement parentLdaElement)
            : base(parentLdaElement)
        {
        }

        protected LDAMonitorBase(LDAElement parentLdaElement, string name)
            : base(parentLdaElement, name)
        {
        }
    }
}

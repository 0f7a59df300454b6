namespace Lanrovel.Safety.Adapters
{
    /// <summary>
    /// Marks an adapter that the host application hands to the safety editor; the adapter
    /// controller registers and looks adapters up by their interface.
    /// </summary>
    public interface ISafetyAdapter
    {
    }
}

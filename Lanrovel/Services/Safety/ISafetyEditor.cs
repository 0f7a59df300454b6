namespace Lanrovel.Services.Safety
{
    /// <summary>
    /// A safety editor open for a device, as the safety manager keeps it.
    /// </summary>
    public interface ISafetyEditor
    {
        /// <summary>
        /// Stores the editor's parameter set in the project.
        /// </summary>
        void StoreSafetyData();

        void Close();
    }
}

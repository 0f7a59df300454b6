namespace Lanrovel.Services.Safety
{
    /// <summary>
    /// Starts and closes the safety editor for one device.
    /// </summary>
    public interface ISafetyEditorController
    {
        void CreateSafetyEditorControl();

        void CloseSafetyEditor();
    }
}

using Lanrovel.Engineering;

namespace Lanrovel.Model.AddInManagement
{
    /// <summary>
    /// An add-in loaded by the add-in manager from the program's AddIns folder: it is started and shut down
    /// with the program and hands out controls (tabs) for the selected context object.
    /// </summary>
    public interface IAddIn
    {
        void StartUpAddIn();

        void ShutDownAddIn();

        /// <summary>
        /// The descriptions of the controls this add-in offers for the context, or null for none.
        /// </summary>
        ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context);

        IAddInControl GetControl(IAddInControlDescription controlDescription, object context);

        void ReleaseAddInControl(IAddInControl addInControl);
    }
}

using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// A device that is connected but whose description was not found.
    /// </summary>
    internal class UnidentifiedDevice : ProjectElement, IUnidentifiedDevice
    {
        public UnidentifiedDevice()
            : base(string.Empty)
        {
        }
    }
}

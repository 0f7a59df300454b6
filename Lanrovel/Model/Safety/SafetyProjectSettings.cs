using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Safety
{
    /// <summary>
    /// The safety settings the project keeps with an element.
    /// </summary>
    public class SafetyProjectSettings : IDataElement
    {
        /// <summary>
        /// Gets or sets the password that activates safety editing.
        /// </summary>
        public string EditPassword { get; set; }

        public void Initialize(IProjectElement projectElement)
        {
        }
    }
}

/*
 * Per-project-element holder for a description and its name, fetched from the project manager by
 * element. Initialize keeps nothing from the element, and callers set and read both properties
 * directly.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.Device
{
    public class DescriptionDataElement : IDataElement
    {
        public static DescriptionDataElement GetInstance(IProjectElement projectElement)
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            return projectManager.GetDataElement<DescriptionDataElement>(projectElement);
        }

        public void Initialize(IProjectElement projectElement)
        {
        }

        public IDescription Description { get; set;}

        public string DescriptionName { get; set;}
    }
}

using System;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// Base of the project's elements: a unique id and the name the project shows.
    /// </summary>
    internal abstract class ProjectElement : IProjectElement
    {
        protected ProjectElement(string displayName)
        {
            this.Id = Guid.NewGuid().ToString();
            this.DisplayName = displayName;
        }

        public string Id { get; private set; }

        public string DisplayName { get; internal set; }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}

using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// The data elements of the project's elements: each element gets one instance of each data
    /// element type, created and initialized on first request.
    /// </summary>
    [Component]
    public class ProjectManager : IProjectManager
    {
        private readonly Dictionary<IProjectElement, Dictionary<Type, IDataElement>> dataElements = new Dictionary<IProjectElement, Dictionary<Type, IDataElement>>();

        /// <summary>
        /// Gets the parent of an element; the elements handed to this manager stand on their own,
        /// so they have none.
        /// </summary>
        public IProjectElement GetParent(IProjectElement projectElement)
        {
            return null;
        }

        public T GetDataElement<T>(IProjectElement projectElement) where T : IDataElement, new()
        {
            if (projectElement == null)
            {
                throw new ArgumentNullException(nameof(projectElement));
            }

            lock (this.dataElements)
            {
                Dictionary<Type, IDataElement> elements;
                if (!this.dataElements.TryGetValue(projectElement, out elements))
                {
                    elements = new Dictionary<Type, IDataElement>();
                    this.dataElements[projectElement] = elements;
                }

                IDataElement dataElement;
                if (!elements.TryGetValue(typeof(T), out dataElement))
                {
                    dataElement = new T();
                    dataElement.Initialize(projectElement);
                    elements[typeof(T)] = dataElement;
                }

                return (T)dataElement;
            }
        }
    }
}

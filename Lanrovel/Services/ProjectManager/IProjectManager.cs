/*
 * Declares the service over the current project's element tree: it lists, finds, inserts, removes
 * and names elements, and keeps per-element data elements by type or key. It also tracks each
 * element's modified flag, optionally over its subtree. It raises events when elements are added
 * or removed or when that flag changes.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.ProjectManager
{
    /// <summary>
    /// The project's element tree and the data elements stored with each element.
    /// </summary>
    [Service]
    public interface IProjectManager
    {
        IProject CurrentProject { get; set; }

        ReadOnlyCollection<T> GetElementsByType<T>(IProjectElement parent, bool recursive) where T : class;

        /// <summary>
        /// The new() constraint guarantees that T has a public parameterless constructor, so an
        /// implementation is able to create the data element itself.
        /// </summary>
        T GetDataElement<T>(IProjectElement projectElement) where T : class, IDataElement, new();

        /// <summary>
        /// The key is the same kind of string that RemoveDataElement takes to select a data
        /// element.
        /// </summary>
        T GetDataElement<T>(IProjectElement projectElement, string key) where T : class, IDataElement, new();

        IDataElement RemoveDataElement(IProjectElement projectElement, string key);

        IProjectElement GetParent(IProjectElement projectElement);

        ReadOnlyCollection<IProjectElement> GetElements(IProjectElement parent);

        void Insert(IProjectElement parent, IProjectElement projectElement);

        void Remove(IProjectElement projectElement);

        void Remove(IEnumerable<IProjectElement> projectElements);

        void SetDisplayName(IProjectElement projectElement, string displayName);

        bool IsModified(IProjectElement projectElement, bool recursive);

        /// <summary>
        /// Takes the data element that changed together with the element that holds it.
        /// </summary>
        void SetIsModified(IProjectElement projectElement, IDataElement dataElement);

        void ResetIsModified(IProjectElement projectElement, bool recursive);

        T GetElementByName<T>(IProjectElement parent, string name) where T : class, IProjectElement;

        event EventHandler<ProjectElementEventArgs> ProjectElementAdded;

        event EventHandler<ProjectElementsEventArgs> ProjectElementsRemoved;

        event EventHandler<ProjectElementEventArgs> IsModifiedChanged;
    }
}

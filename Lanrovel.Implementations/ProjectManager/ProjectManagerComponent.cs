/*
 * Keeps the current project's tree as two maps, child to parent and parent to ordered children.
 * Alongside them it keeps per-element data elements and the set of elements changed since the last
 * save, all guarded by one lock. Insert and Remove edit the maps and raise their events after the
 * lock is released. GetDataElement creates data elements on first request; SetIsModified replaces
 * one and marks its element, and ResetIsModified clears the marks. Replacing the current project
 * empties every map, and the project itself is never in the parent map, so it is a root whose
 * parent is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Implementations.ProjectManager
{
    /// <summary>
    /// Holds the current project's element tree and, for every element, the data elements the
    /// services keep with it (one instance per data element type, created on first request).
    /// </summary>
    [Component]
    internal class ProjectManagerComponent : IProjectManager
    {
        /// <summary>
        /// Guards all four collections; a C# lock is re-entrant on one thread, so IsModified can
        /// call GetElements while holding it.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Child to parent; an inserted element appears here once, so it has at most one parent.
        /// </summary>
        private readonly Dictionary<IProjectElement, IProjectElement> parents = new Dictionary<IProjectElement, IProjectElement>();
        /// <summary>
        /// Parent to children in insertion order; a parent gets its list on its first Insert and
        /// loses it when removed.
        /// </summary>
        private readonly Dictionary<IProjectElement, List<IProjectElement>> children = new Dictionary<IProjectElement, List<IProjectElement>>();
        /// <summary>
        /// Per element, data elements keyed by a string, by default the data element's full type
        /// name.
        /// </summary>
        private readonly Dictionary<IProjectElement, Dictionary<string, IDataElement>> dataElements = new Dictionary<IProjectElement, Dictionary<string, IDataElement>>();
        /// <summary>
        /// Elements marked by SetIsModified and not yet reset; marking twice keeps one entry.
        /// </summary>
        private readonly HashSet<IProjectElement> modified = new HashSet<IProjectElement>();
        private IProject currentProject;

        public ProjectManagerComponent()
        {
            // Starts with an empty project named Project, so CurrentProject is not null before any
            // project is set.
            this.CurrentProject = new Project("Project");
        }

        /// <summary>
        /// Setting a new project drops the elements of the one before.
        /// </summary>
        public IProject CurrentProject
        {
            get
            {
                return this.currentProject;
            }
            set
            {
                lock (this.sync)
                {
                    // The clearing and the switch happen under one lock, so other locked calls see
                    // either the old state or the new one, never a mix.
                    this.parents.Clear();
                    this.children.Clear();
                    this.dataElements.Clear();
                    this.modified.Clear();
                    this.currentProject = value;
                }
            }
        }

        public event EventHandler<ProjectElementEventArgs> ProjectElementAdded;

        public event EventHandler<ProjectElementsEventArgs> ProjectElementsRemoved;

        public event EventHandler<ProjectElementEventArgs> IsModifiedChanged;

        public ReadOnlyCollection<IProjectElement> GetElements(IProjectElement parent)
        {
            lock (this.sync)
            {
                // ToArray copies the list, so the returned collection does not follow later
                // inserts or removes; a null parent or one without children gives an empty
                // collection.
                return new ReadOnlyCollection<IProjectElement>(
                    parent != null && this.children.TryGetValue(parent, out var list) ? list.ToArray() : new IProjectElement[0]);
            }
        }

        public bool IsModified(IProjectElement projectElement, bool recursive)
        {
            lock (this.sync)
            {
                // Without recursive only the element's own mark counts; with it, any marked
                // descendant makes the result true.
                return this.modified.Contains(projectElement) || (recursive && this.GetElements(projectElement).Any(child => this.IsModified(child, true)));
            }
        }

        /// <summary>
        /// Clears the modified mark of the element, and with recursive of every element below it (after a save).
        /// </summary>
        public void ResetIsModified(IProjectElement projectElement, bool recursive)
        {
            // Children are reset before the element, each with its whole subtree; without
            // recursive the loop runs over an empty collection.
            foreach (var child in recursive ? this.GetElements(projectElement) : new ReadOnlyCollection<IProjectElement>(new IProjectElement[0]))
            {
                this.ResetIsModified(child, true);
            }
            bool removed;
            lock (this.sync)
            {
                removed = this.modified.Remove(projectElement);
            }
            if (removed)
            {
                // Fires only for an element that was actually marked, so resetting an unmarked
                // element raises nothing.
                this.IsModifiedChanged?.Invoke(this, new ProjectElementEventArgs(projectElement));
            }
        }

        public ReadOnlyCollection<T> GetElementsByType<T>(IProjectElement parent, bool recursive) where T : class
        {
            var result = new List<T>();
            lock (this.sync)
            {
                // Example: a project holding a folder that holds a device; asking for devices
                // under the project with recursive returns the device, because the search
                // continues through children of other types.
                this.CollectElements(parent, recursive, result);
            }
            return new ReadOnlyCollection<T>(result);
        }

        /// <summary>
        /// The element of the type directly below the parent whose display name is the name, or null.
        /// </summary>
        public T GetElementByName<T>(IProjectElement parent, string name) where T : class, IProjectElement
        {
            // Only direct children are searched; == compares ordinally and case-sensitively, and
            // the first match in insertion order wins.
            return this.GetElementsByType<T>(parent, false).FirstOrDefault(element => element.DisplayName == name);
        }

        public IProjectElement GetParent(IProjectElement projectElement)
        {
            lock (this.sync)
            {
                // An element never inserted, or the project root, gives null.
                this.parents.TryGetValue(projectElement, out var parent);
                return parent;
            }
        }

        public void Insert(IProjectElement parent, IProjectElement projectElement)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }
            if (projectElement == null)
            {
                throw new ArgumentNullException("projectElement");
            }
            lock (this.sync)
            {
                // An element already in the project moves: a device file's device is inserted into the project
                // as it is created (141's DeviceFileLda), then into its offline folder.
                if (this.parents.TryGetValue(projectElement, out var previous))
                {
                    this.children[previous].Remove(projectElement);
                }

                // Inserting again under the same parent removes the element and appends it, so a
                // list never holds it twice.
                this.parents[projectElement] = parent;
                if (!this.children.TryGetValue(parent, out var list))
                {
                    this.children[parent] = list = new List<IProjectElement>();
                }
                list.Add(projectElement);
            }
            // Raised after the lock is released, also when the element was only moved, so the lock
            // is not held while handlers run.
            this.ProjectElementAdded?.Invoke(this, new ProjectElementEventArgs(projectElement));
        }

        public void Remove(IProjectElement projectElement)
        {
            this.Remove(new[] { projectElement });
        }

        public void Remove(IEnumerable<IProjectElement> projectElements)
        {
            // ToList evaluates the sequence once, before the lock, and the same list goes to the
            // event.
            var removed = projectElements.ToList();
            lock (this.sync)
            {
                foreach (var projectElement in removed)
                {
                    this.RemoveSubtree(projectElement);
                }
            }
            // The event lists only the elements passed in, not the descendants removed with them.
            this.ProjectElementsRemoved?.Invoke(this, new ProjectElementsEventArgs(removed));
        }

        public void SetDisplayName(IProjectElement projectElement, string displayName)
        {
            if (projectElement is ProjectElement element)
            {
                // Only ProjectElement instances are renamed; other implementations are left as
                // they are, without an error.
                element.DisplayName = displayName;
            }
        }

        public T GetDataElement<T>(IProjectElement projectElement) where T : class, IDataElement, new()
        {
            // The full type name is the key, the same key SetIsModified uses for a data element of
            // that runtime type, so both reach one instance.
            return this.GetDataElement<T>(projectElement, typeof(T).FullName);
        }

        /// <summary>
        /// The data element kept under the key for the element, made and initialized on first use.
        /// </summary>
        public T GetDataElement<T>(IProjectElement projectElement, string key) where T : class, IDataElement, new()
        {
            if (projectElement == null)
            {
                throw new ArgumentNullException("projectElement");
            }
            lock (this.sync)
            {
                if (!this.dataElements.TryGetValue(projectElement, out var elements))
                {
                    this.dataElements[projectElement] = elements = new Dictionary<string, IDataElement>();
                }
                if (!elements.TryGetValue(key, out var dataElement))
                {
                    // Initialize runs before the instance is stored, inside the lock, so no other
                    // caller gets an uninitialized instance.
                    dataElement = new T();
                    dataElement.Initialize(projectElement);
                    elements[key] = dataElement;
                }
                // The same instance comes back until it is removed or the project is replaced;
                // whatever is stored under the key must be a T, or the cast throws.
                return (T)dataElement;
            }
        }

        /// <summary>
        /// Drops the data element kept under the key for the element and returns it, or null.
        /// </summary>
        public IDataElement RemoveDataElement(IProjectElement projectElement, string key)
        {
            lock (this.sync)
            {
                if (!this.dataElements.TryGetValue(projectElement, out var elements) || !elements.TryGetValue(key, out var dataElement))
                {
                    return null;
                }
                // The element's modified mark stays unchanged, and its now empty dictionary stays
                // in place.
                elements.Remove(key);
                return dataElement;
            }
        }

        /// <summary>
        /// Keeps the changed data element as the element's data element of its type and marks the element as
        /// changed since it was last saved.
        /// </summary>
        public void SetIsModified(IProjectElement projectElement, IDataElement dataElement)
        {
            if (projectElement == null)
            {
                throw new ArgumentNullException("projectElement");
            }
            bool added;
            lock (this.sync)
            {
                if (!this.dataElements.TryGetValue(projectElement, out var elements))
                {
                    this.dataElements[projectElement] = elements = new Dictionary<string, IDataElement>();
                }
                // Replaces any instance under the runtime type's full name, so a later
                // GetDataElement of that type returns this instance.
                elements[dataElement.GetType().FullName] = dataElement;
                // Add returns false when the element is already marked, so the event fires once
                // per element until it is reset.
                added = this.modified.Add(projectElement);
            }
            if (added)
            {
                this.IsModifiedChanged?.Invoke(this, new ProjectElementEventArgs(projectElement));
            }
        }

        private void CollectElements<T>(IProjectElement parent, bool recursive, List<T> result) where T : class
        {
            // An element without children ends the recursion.
            if (!this.children.TryGetValue(parent, out var list))
            {
                return;
            }
            foreach (var child in list)
            {
                // Depth first: each child comes before its own descendants.
                if (child is T element)
                {
                    result.Add(element);
                }
                if (recursive)
                {
                    this.CollectElements(child, true, result);
                }
            }
        }

        private void RemoveSubtree(IProjectElement projectElement)
        {
            if (this.children.TryGetValue(projectElement, out var list))
            {
                // Works on a copy, because removing a child edits this list through the parent map
                // below.
                foreach (var child in list.ToList())
                {
                    this.RemoveSubtree(child);
                }
                this.children.Remove(projectElement);
            }
            if (this.parents.TryGetValue(projectElement, out var parent))
            {
                // Here the element leaves its parent's list and the parent map, which also happens
                // for each child during the loop above.
                this.children[parent].Remove(projectElement);
                this.parents.Remove(projectElement);
            }
            // Data elements and the mark go too, so a later GetDataElement for this element
            // creates a new instance.
            this.dataElements.Remove(projectElement);
            this.modified.Remove(projectElement);
        }
    }
}

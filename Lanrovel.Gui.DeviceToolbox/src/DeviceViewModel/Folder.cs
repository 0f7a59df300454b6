/*
 * Folder element that holds child elements in an observable collection. A sorted
 * ListCollectionView over that collection serves bindings, and the raw collection serves code that
 * walks the tree. Adding a child through AddChild, AddChildren or InsertChild sets the child's
 * Parent to this folder. Derived classes supply the icon paths and whether the folder is online.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Collections;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public abstract class Folder : Element
    {
        private readonly ObservableCollection<Element> children = new ObservableCollection<Element>();
        private readonly ListCollectionView collectionView;

        protected Folder(IProjectElement projectElement) : base(projectElement)
        {
            // Each folder has its own view over its own children, so sorting applies level by
            // level.
            collectionView = new ListCollectionView(children) { CustomSort = new ElementComparer() };
        }

        public override string Text => ProjectElement.DisplayName;

        public abstract string ClosedFolder { get; }
        public abstract string OpenedFolder { get; }
        public abstract bool IsOnline { get; }

        public ListCollectionView Children => collectionView;
        /// <summary>
        /// In insertion order, not sorted; GetAllElements and SortedElements read this.
        /// </summary>
        public IEnumerable<Element> Elements => children;

        public void AddChild(Element child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void AddChildren(IEnumerable<Element> childElements)
        {
            foreach (var element in childElements)
            {
                children.Add(element);
                element.Parent = this;
            }
        }

        public void InsertChild(int index, Element child)
        {
            // The index refers to the unsorted collection; the view still shows children in
            // comparer order.
            children.Insert(index, child);
            child.Parent = this;
        }

        public void Remove(Element element)
        {
            if (children.Contains(element))
            {
                children.Remove(element);
            }
        }

        private bool isExpanded;
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                if (value.Equals(isExpanded))
                {
                    return;
                }

                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
                this.OnPropertyChanged("DisplayMode");
            }
        }

        /// <summary>
        /// Refresh re-applies the CustomSort comparer; call it after a child's Text or DeviceType
        /// changes so the view reorders.
        /// </summary>
        public void Sort()
        {
            collectionView.Refresh();
        }

        /// <summary>
        /// Builds a new list on each read: it copies the children, sorts them by the same rules as
        /// the view, and returns their project elements.
        /// </summary>
        public IList<IProjectElement> SortedElements
        {
            get
            {
                var list = Elements.ToList();
                list.Sort(new ElementComparer2());
                return list.Select(element => { return element.ProjectElement; }).ToList();
            }
        }
    }
}

/*
 * Common base for menu nodes: it holds the caption, sort index and child list, and supplies an
 * empty parameter list that subclasses replace. The child list changes only by building a new
 * collection and swapping it in, so this class never modifies the previous collection.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Implementations.ParameterMenu
{
    public abstract class MenuDescriptionBase : IMenuDescription
    {
        protected MenuDescriptionBase(ReadOnlyCollection<IMenuDescription> subMenus)
        {
            SubMenus = subMenus;
        }

        public string Text
        {
            get; protected set;
        }

        public ReadOnlyCollection<IMenuDescription> SubMenus { get; private set; }

        public int Index
        {
            get; protected set;
        }

        /// <summary>
        /// Returns an empty list rather than null, so callers see such a node as having no
        /// parameters of its own.
        /// </summary>
        internal virtual ICollection<IParameter> GetParameters(IDevice device)
        {
            return new List<IParameter>();
        }

        /// <summary>
        /// Remove drops only the first matching entry and does nothing if the menu is absent.
        /// </summary>
        internal void RemoveSubMenu(IMenuDescription subMenu)
        {
            var newSubMenus = new List<IMenuDescription>(SubMenus);
            newSubMenus.Remove(subMenu);
            SubMenus = new ReadOnlyCollection<IMenuDescription>(newSubMenus);
        }

        internal void AddSubMenu(IMenuDescription subMenu)
        {
            var newSubMenus = new List<IMenuDescription>(SubMenus) {subMenu};
            SubMenus = new ReadOnlyCollection<IMenuDescription>(newSubMenus);
        }

        /// <summary>
        /// index must lie between 0 and the current count, or List.Insert throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal void InsertSubMenu(int index, IMenuDescription subMenu)
        {
            var newSubMenus = new List<IMenuDescription>(SubMenus);
            newSubMenus.Insert(index, subMenu);
            SubMenus = new ReadOnlyCollection<IMenuDescription>(newSubMenus);
        }
    }
}

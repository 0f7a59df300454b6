/*
 * Groups are created only through GetPropertyGroup. It keeps one group per name, in the order the
 * names were first asked for, and enumeration walks that same list.
 */
namespace Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>All edited properties of a motor description, in their groups.</summary>
    internal class Package : IEnumerable<PropertyGroup>
    {
        private readonly List<PropertyGroup> propertyGroups = new List<PropertyGroup>();

        public IEnumerable<PropertyGroup> PropertyGroups => this.propertyGroups;

        /// <summary>Gets the group <paramref name="name"/>, created on first use.</summary>
        public PropertyGroup GetPropertyGroup(string name)
        {
            // The lookup is a linear search with ordinal, case-sensitive string equality, so
            // "Motor" and "motor" give two groups.
            PropertyGroup group = this.propertyGroups.FirstOrDefault(g => g.Name == name);
            if (group == null)
            {
                group = new PropertyGroup(name);
                this.propertyGroups.Add(group);
            }

            return group;
        }

        /// <summary>
        /// Calling GetPropertyGroup with a new name during enumeration throws, because a List
        /// enumerator refuses changes.
        /// </summary>
        public IEnumerator<PropertyGroup> GetEnumerator() => this.propertyGroups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}

using System;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// Kennzeichnet das eine Schnittstelle als Service über eine Schnittstelle angesprochen kann
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    internal class InterfaceNameAttribute : Attribute
    {
        /// <summary>
        /// A null name is allowed and is what the parameterless constructor passes.
        /// </summary>
        public InterfaceNameAttribute(string name)
        {
            this.name = name;
        }

        public InterfaceNameAttribute()
            : this(null)
        {
        }

        private readonly String name;

        public string Name
        {
            get { return name; }
        }
    }
}

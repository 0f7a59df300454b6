/*
 * Marks an interface with a parameterless attribute that carries no data.
 */
using System;

namespace Lanrovel.Engineering
{
    [AttributeUsage(AttributeTargets.Interface)]
    internal class ComponentInterfaceAttribute : Attribute
    {
        public ComponentInterfaceAttribute()
        {
        }
    }
}

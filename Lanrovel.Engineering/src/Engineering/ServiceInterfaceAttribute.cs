using System;

namespace Lanrovel.Engineering
{
    [AttributeUsage(AttributeTargets.Interface)]
    internal sealed class ServiceInterfaceAttribute : Attribute
    {
        /// <summary>
        /// Marker attribute with no data; it only applies to interfaces.
        /// </summary>
        public ServiceInterfaceAttribute()
        {            
        }
    }
}

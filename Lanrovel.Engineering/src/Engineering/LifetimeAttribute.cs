/*
 * Class attribute that records a ServiceLifetime chosen at construction and exposes it read-only
 * through Lifetime.
 */
using System;

namespace Lanrovel.Engineering
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class LifetimeAttribute : Attribute
    {
        private readonly ServiceLifetime lifetime;

        /// <summary>
        /// Without an argument the lifetime is Static.
        /// </summary>
        public LifetimeAttribute()
        {
            lifetime = ServiceLifetime.Static;
        }

        public LifetimeAttribute(ServiceLifetime lifetime)
        {
            // The value is stored without a check, so any ServiceLifetime, including an undefined
            // cast value, is kept as given.
            this.lifetime = lifetime;
        }

        public ServiceLifetime Lifetime
        {
            get { return lifetime; }
        }
    }
}

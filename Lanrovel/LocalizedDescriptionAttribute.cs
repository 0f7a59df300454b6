/*
 * Resolves the description on every read, through the static ResourceManager property of the given
 * resource type. It falls back to the key itself when that property or the resource string is
 * missing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Lanrovel
{
    /// <summary>
    /// A description read from a strongly-typed resource class by its key, in the current UI
    /// culture.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type resourceType;
        private readonly string resourceKey;

        public LocalizedDescriptionAttribute(Type resourceType, string resourceKey)
        {
            this.resourceType = resourceType;
            this.resourceKey = resourceKey;
        }

        public override string Description
        {
            get
            {
                // NonPublic is included so that an internal ResourceManager property is found too.
                var property = this.resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                var resourceManager = (ResourceManager)property?.GetValue(null, null);
                // GetString without a culture uses the current UI culture, so the text follows
                // culture changes made after the attribute was built.
                return resourceManager?.GetString(this.resourceKey) ?? this.resourceKey;
            }
        }
    }
}

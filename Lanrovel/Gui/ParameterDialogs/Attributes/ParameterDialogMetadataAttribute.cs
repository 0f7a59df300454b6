namespace Lanrovel.Gui.ParameterDialogs.Attributes
{
    using System;

    /// <summary>
    /// Describes a parameter dialog class for the dialog tree: the resource key of its name in
    /// <see cref="NameResource"/>, its help topic and its place among its siblings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ParameterDialogMetadataAttribute : Attribute
    {
        public ParameterDialogMetadataAttribute(string nameKey, int helpTopicId, int order)
        {
            this.NameKey = nameKey;
            this.HelpTopicId = helpTopicId;
            this.Order = order;
        }

        public string NameKey { get; }

        public int HelpTopicId { get; }

        public int Order { get; }

        /// <summary>
        /// Gets or sets the resource class that holds the name under <see cref="NameKey"/>.
        /// </summary>
        public Type NameResource { get; set; }
    }
}

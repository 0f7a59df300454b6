namespace Lanrovel.Model.HelpManager
{
    /// <summary>
    /// Defines a name and namespace for finding a specific help context.
    /// This attribute specifies a help lokkup key for a specific context.
    /// Usage of this specific attribute is most common with dialogs, becauses
    /// it can be used to find the appropriate help.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class HelpDialogReferenceNameAttribute : System.Attribute
    {
        /// <summary>
        /// This is null when the parameterless constructor is used. Without a setter, that form can
        /// never carry a lookup name.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpDialogReferenceNameAttribute"/> class.
        /// </summary>
        public HelpDialogReferenceNameAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpDialogReferenceNameAttribute"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public HelpDialogReferenceNameAttribute(string name)
        {
            // The value is stored exactly as given, with no null, empty or uniqueness check, so
            // callers looking up help must handle those cases.
            this.name = name;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}

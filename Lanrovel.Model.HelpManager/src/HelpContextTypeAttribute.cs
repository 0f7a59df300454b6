using Lanrovel.Services.HelpManager;
using System;

namespace Lanrovel.Model.HelpManager
{
    /// <summary>
    /// Specifies that the decorated class is a help context for specific views within the application,
    /// and which <see cref="HelpTargetContext"/> it maps to.
    /// </summary>
    /// <seealso cref="System.Attribute" />
    /// <example>
    /// <code>
    /// [HelpContextType(HelpTargetContext.View1)]
    /// class View1Context : IViewContext
    /// {
    /// }
    /// 
    /// [HelpContextType(HelpTargetContext.View2, "SecondView")]
    /// class View2Context : IViewContext
    /// {
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HelpContextTypeAttribute : Attribute
    {
        /// <summary>
        /// With the parameterless constructor this keeps the default value of HelpTargetContext, so
        /// a lookup cannot tell that from an explicit choice of that same value.
        /// </summary>
        private readonly HelpTargetContext contextType;
        /// <summary>
        /// This stays null unless the two-argument constructor is used. Readers of Name must allow
        /// for null.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpContextTypeAttribute"/> class.
        /// This does not specify a context type.
        /// </summary>
        public HelpContextTypeAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpContextTypeAttribute"/> class.
        /// </summary>
        /// <param name="contextType">Type of the context.</param>
        public HelpContextTypeAttribute(HelpTargetContext contextType)
        {
            // Name stays null here, so this form identifies the target by its context kind alone.
            this.contextType = contextType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpContextTypeAttribute"/> class.
        /// </summary>
        /// <param name="contextType">Type of the context.</param>
        /// <param name="additionalName">
        /// Additional name to get the context. This is used when searching for a dialog (or aspect).
        /// The combination of <paramref name="contextType"/> and <paramref name="additionalName"/> have to identify the target uniquely.
        /// </param>
        public HelpContextTypeAttribute(HelpTargetContext contextType, string additionalName)
        {
            // Only this pair is meant to single out one dialog or aspect, so two classes sharing a
            // context kind need different names.
            this.contextType = contextType;
            this.name = additionalName;
        }

        /// <summary>
        /// Gets the help target context.
        /// </summary>
        public HelpTargetContext ContextType
        {
            // Neither property has a setter, so a named argument cannot set it in the attribute
            // usage. Only the constructors fill these values.
            get { return contextType; }
        }

        /// <summary>
        /// Gets the the additional name, which can be used to get help context.
        /// This is used when searching for a dialog (or aspect).
        /// This may not identify a unique target for navigating to help or for displaying help in a panel.
        /// It is recommended to specify the <see cref="ContextType"/> as well to uniquely identify a target.
        /// </summary>
        public string Name
        {
            get { return name; }
        }
    }
}

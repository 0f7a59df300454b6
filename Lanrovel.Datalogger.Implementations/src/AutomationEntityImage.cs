namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System;

    using Lanrovel.Datalogger.Contracts.Session;

    /// <summary>
    /// This class defines AutomationEntityImage which defines how DataloggerProject be serialized and deserialized.
    /// This class derives from IDomainObject.
    /// </summary>
    public class AutomationEntityImage : IAutomationEntityImage, IDomainObject
    {
        #region Fields
        /// <summary>
        /// Contains the context
        /// This variable is of object type
        /// </summary>
        private readonly object automationObject;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomationEntityImage"/> class.
        /// </summary>
        /// <param name="context">
        /// The context is used to create Datalogger document in engineering 3.0
        /// This variable is of object type
        /// </param>
        public AutomationEntityImage(object context)
        {
            // The context is kept as given and never replaced, so the result of Equals stays
            // stable for the life of the image.
            this.automationObject = context;
        }

        #region Properties

        /// <summary>
        /// Gets AutomationObject is used to get Automation object in engineering 3.0
        /// This method is of object type.
        /// </summary>
        public object AutomationObject
        {
            get { return this.automationObject; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method is used to compare Automation objects.
        /// </summary>
        /// <param name="obj">
        /// Represents Automation Entity Image object
        /// This method is of IDomainObject type.
        /// </param>
        /// <returns>
        /// Returns True if automation objects are equal
        /// </returns>
        public bool Equals(IDomainObject obj)
        {
            // Any other IDomainObject, or null, makes the result false. Subclasses of this type
            // still pass the cast.
            AutomationEntityImage image = obj as AutomationEntityImage;
            // Equality is delegated to the wrapped object's own Equals. It is reference equality
            // unless that object's type overrides Equals.
            return image != null && automationObject.Equals(image.automationObject);
        }
        #endregion
    }
}

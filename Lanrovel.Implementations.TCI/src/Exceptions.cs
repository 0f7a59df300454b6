namespace Lanrovel.Implementations.TCI.TPF
{
    #region Using Directives

    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    #endregion

    /// <summary>
    /// An exception regarding the TCI.
    /// </summary>
    [Serializable]
    public class TCIException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TCIException"/> class.
        /// </summary>
        public TCIException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TCIException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TCIException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TCIException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public TCIException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="System.Exception" /> class with serialized data.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is <see langword="null" />.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is <see langword="null" /> or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
        protected TCIException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception if a TPF file doesn't have a required element.
    /// </summary>
    [Serializable]
    public class TpfMissingElementException : TCIException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingElementException"/> class.
        /// </summary>
        public TpfMissingElementException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingElementException"/> class.
        /// </summary>
        /// <param name="elementName">Name of the tpf element.</param>
        public TpfMissingElementException(string elementName)
            : base(string.Format(CultureInfo.InvariantCulture, "Missing element: {0}", elementName))
        {
            // Only this constructor and the one taking an inner exception set ElementName; the
            // parameterless and serialization constructors leave it null.
            ElementName = elementName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingElementException"/> class.
        /// </summary>
        /// <param name="elementName">Name of the tpf element.</param>
        /// <param name="innerException">The inner exception.</param>
        public TpfMissingElementException(string elementName, Exception innerException)
            : base(string.Format(CultureInfo.InvariantCulture, "Missing element: {0}", elementName), innerException)
        {
            // Set after the base constructor has already built the message, so the message and
            // ElementName carry the same name.
            this.ElementName = elementName;
        }

        /// <summary>Initializes a new instance of the <see cref="System.Exception" /> class with serialized data.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is <see langword="null" />.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is <see langword="null" /> or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
        protected TpfMissingElementException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        public string ElementName { get; private set; }

        /// <summary>When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the exception.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is a null reference (Nothing in Visual Basic). </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base data is written here; ElementName is never added to the
            // SerializationInfo, so it comes back null after a round trip through serialization.
            base.GetObjectData(info, context);
        }
    }

    /// <summary>
    /// Exception if a TPF file doesn't have a required attribute.
    /// </summary>
    [Serializable]
    public class TpfMissingAttributeException : TCIException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingAttributeException"/> class.
        /// </summary>
        public TpfMissingAttributeException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingAttributeException"/> class.
        /// </summary>
        /// <param name="attributeName">Name of the tpf attribute.</param>
        public TpfMissingAttributeException(string attributeName)
            : base(string.Format(CultureInfo.InvariantCulture, "Missing element: {0}", attributeName))
        {
            // The message text reads "Missing element" even though this reports an attribute;
            // AttributeName holds the actual attribute name.
            this.AttributeName = attributeName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfMissingAttributeException"/> class.
        /// </summary>
        /// <param name="attributeName">Name of the tpf attribute.</param>
        /// <param name="innerException">The inner exception.</param>
        public TpfMissingAttributeException(string attributeName, Exception innerException)
            : base(string.Format(CultureInfo.InvariantCulture, "Missing element: {0}", attributeName), innerException)
        {
            // Same rule as the single-argument constructor: AttributeName is set only by the
            // constructors that take a name.
            this.AttributeName = attributeName;
        }

        /// <summary>Initializes a new instance of the <see cref="System.Exception" /> class with serialized data.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is <see langword="null" />.</exception>
        /// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is <see langword="null" /> or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
        protected TpfMissingAttributeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the name of the attribute.
        /// </summary>
        public string AttributeName { get; private set; }

        /// <summary>When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the exception.</summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is a null reference (Nothing in Visual Basic). </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // AttributeName is not written to the SerializationInfo, so a deserialized instance
            // has only the message and base data.
            base.GetObjectData(info, context);
        }
    }
}

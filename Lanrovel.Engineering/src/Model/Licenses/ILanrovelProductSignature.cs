namespace Lanrovel.Model.Licenses
{
    /// <summary>
    /// Enumeration of states of the product.
    /// </summary>
    internal enum ProductState
    {
        /// <summary>
        /// The product is a internal test state and must be locked.
        /// </summary>
        InternalTest,

        /// <summary>
        /// The product is an alpha state.
        /// </summary>
        Alpha,

        /// <summary>
        /// The product is a beta state.
        /// </summary>
        Beta,

        /// <summary>
        /// The product is a product state.
        /// </summary>
        Product
    }

    /// <summary>
    /// Definition of a product signature.
    /// </summary>
    internal interface ISignatureContainer
    {
        /// <summary>
        /// Gets the machine name where the signatures are valid.
        /// </summary>
        /// <value>The name of the machine.</value>
        string MachineName { get; }

        /// <summary>
        /// Gets the user name where the signatures are valid.
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; }
    }
}

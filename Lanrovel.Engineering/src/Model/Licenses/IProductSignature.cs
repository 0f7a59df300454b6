using System.Security.Cryptography;

namespace Lanrovel.Model.Licenses
{
    /// <summary>
    /// Definition of a product license with unique id.
    /// </summary>
    internal interface IProductSignature
    {
        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        string Name { get; }

        /// <summary>
        /// Gets the buildnumber of the product.
        /// </summary>
        /// <value>
        /// The buildnumber of the product.
        /// </value>
        int BuildNumber { get; }

        /// <summary>
        /// Gets the state of the product.
        /// </summary>
        /// <value>The state of the product.</value>
        ProductState State { get; }

        /// <summary>
        /// Gets the name of the machine where the license is valid.
        /// </summary>
        /// <value>The name of the machine.</value>
        string MachineName { get; }

        /// <summary>
        /// Gets the name of the user where the license is valid.
        /// </summary>
        /// <value>The name of the user.</value>
        string UserName { get; }
    }
}

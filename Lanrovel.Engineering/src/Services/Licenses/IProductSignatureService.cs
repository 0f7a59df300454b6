using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Licenses;

// ReSharper disable once CheckNamespace
namespace Lanrovel.Services.Licenses
{
    /// <summary>
    /// Defines all functions for license handling.
    /// </summary>
    [ComponentInterface]
    internal interface IProductSignatureService
    {
        // Product signature file methods

        /// <summary>
        /// Creates a private product signature file.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="buildNumber">BuildNumber of the product</param>
        /// <param name="productState">The state of the product.</param>
        /// <param name="privateSignatureKey">Private key of the public/private signature pair.</param>
        /// <param name="publicSignatureKey">Public key of the public/private signature pair.</param>
        /// <returns>Product signature of all products with the name.</returns>
        IProductSignature CreateSignature(string name, int buildNumber, ProductState productState, string privateSignatureKey, string publicSignatureKey);

        /// <summary>
        /// Saves the product signatures to the signature file.
        /// </summary>
        /// <param name="signature">The product signature file.</param>
        void SaveSignature(IProductSignature signature, FileInfo signatureFile);

        /// <summary>
        /// Loads the product signatures from the signature file.
        /// </summary>
        /// <returns>Product signature of all products with the name.</returns>
        IProductSignature LoadSignature(FileInfo signatureFile);

        /// <summary>
        /// Gets the product state for the product with the given name.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="buildNumber">BuildNumber of the product</param>
        /// <returns>Enum of product state or null if the product is not in the list of the signature.</returns>
        [Obsolete("Use IProductSignatureV2", true)]
        ProductState GetProductState(string name, int buildNumber);
    }
}

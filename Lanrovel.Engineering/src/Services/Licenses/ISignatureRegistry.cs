/*
 * Declares a registry that creates, fills, saves, loads and queries signature containers. A
 * container is created from a private and public key pair, either empty or already holding one
 * product; more products are added with Add, and SaveSignature writes the result to a file.
 * LoadSignature reads a container back from a given file or from a directory. Every query takes
 * the container as its first argument, so callers pass the same container through the whole
 * sequence of calls.
 */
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
    internal interface ISignatureRegistry
    {
        // Product signature file methods

        /// <summary>
        /// Creates a private product signature file.
        /// </summary>
        /// <param name="privateSignatureKey">Private key of the public/private signature pair.</param>
        /// <param name="publicSignatureKey">Public key of the public/private signature pair.</param>
        /// <returns>New Product Signature without products.</returns>
        ISignatureContainer CreateSignature(string privateSignatureKey, string publicSignatureKey);

        /// <summary>
        /// Creates a private product signature file.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="buildNumber">BuildNumber of the product</param>
        /// <param name="productState">The state of the product.</param>
        /// <param name="privateSignatureKey">Private key of the public/private signature pair.</param>
        /// <param name="publicSignatureKey">Public key of the public/private signature pair.</param>
        /// <returns>Product signature of all products with the name.</returns>
        ISignatureContainer CreateSignature(string name, int buildNumber, ProductState productState, string privateSignatureKey, string publicSignatureKey);

        /// <summary>
        /// Adds one product to an existing container, for example one made by the two-key
        /// CreateSignature; SaveSignature must follow for the product to reach a file.
        /// </summary>
        void Add(ISignatureContainer signature, string name, int buildNumber, ProductState productState);

        /// <summary>
        /// Saves the license signature file with all signatures to the specified file.
        /// </summary>
        /// <param name="signature">Object with all signatures to save.</param>
        void SaveSignature(ISignatureContainer signature, FileInfo signatureFile);

        /// <summary>
        /// Loads the license signature from a file.
        /// </summary>
        /// <param name="signatureFile">System file path with informations about license signature replacements.</param>
        /// <returns>License Signature instance</returns>
        ISignatureContainer LoadSignature(FileInfo signatureFile);

        /// <summary>
        /// Loads the license signature from file, in a defined directory.
        /// </summary>
        /// <param name="directory">Directory with a license signature file.</param>
        /// <returns>License Signature instance.</returns>
        ISignatureContainer LoadSignature(DirectoryInfo directory);

        /// <summary>
        /// Gets the product state for the product with the given name.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="buildNumber">BuildNumber of the product</param>
        /// <returns>Enum of product state or null if the product is not in the list of the signature.</returns>
        ProductState GetProductState(ISignatureContainer signature, string name, int buildNumber);

        /// <summary>
        /// Lets callers check for a name before using the name-only lookups below, which return a
        /// plain int or ProductState.
        /// </summary>
        bool HasProduct(ISignatureContainer signature, string name);

        /// <summary>
        /// Looks up by name alone; together with HasProduct it reads back the build number that Add
        /// and the five-argument CreateSignature accept.
        /// </summary>
        int GetBuildNumber(ISignatureContainer signature, string name);
        /// <summary>
        /// Same lookup as the overload above, but without a build number, so the answer depends on
        /// the name alone.
        /// </summary>
        ProductState GetProductState(ISignatureContainer signature, string name);
    }
}

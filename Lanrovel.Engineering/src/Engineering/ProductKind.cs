namespace Lanrovel.Engineering
{
    /// <summary>
    /// Enumeration of the known products.
    /// </summary>
    internal enum ProductKind
    {
        /// <summary>
        /// No product.
        /// </summary>
        None = 0,

        /// <summary>
        /// Engineer product.
        /// </summary>
        Engineer = 1,

        /// <summary>
        /// EASY Starter product.
        /// </summary>
        EASYStarter = 2,

        /// <summary>
        /// PLC Designer product.
        /// </summary>
        PLCDesigner = 3,

        /// <summary>
        /// Package Manager product.
        /// </summary>
        PackageManager = 4,

        /// <summary>
        /// Navigator product.
        /// </summary>
        Navigator = 5
    }
}

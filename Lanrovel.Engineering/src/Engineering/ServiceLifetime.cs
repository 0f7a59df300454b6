namespace Lanrovel.Engineering
{
    /// <summary>
    /// Enumeration of the lifetimes of a service instance.
    /// </summary>
    internal enum ServiceLifetime
    {
        /// <summary>
        /// One shared instance.
        /// </summary>
        Static = 0,

        /// <summary>
        /// A new instance for each request.
        /// </summary>
        Transient = 1
    }
}

using System;

namespace Lanrovel.Engineering.Adapter
{
    /// <summary>
    /// Provides tracing instances.
    /// </summary>
    internal interface ITracingAdapter
    {
        /// <summary>
        /// Gets the tracing instance for the given sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <returns>The tracing instance.</returns>
        ITracer GetTracing(object sender);

        /// <summary>
        /// Gets the tracing instance for the given sender type.
        /// </summary>
        /// <param name="senderType">The type of the sender.</param>
        /// <returns>The tracing instance.</returns>
        ITracer GetTracing(Type senderType);
    }
}

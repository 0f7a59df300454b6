namespace Lanrovel.Engineering
{
    /// <summary>
    /// The tracing the parts hold; <see cref="SystemManager.GetTracing(object)"/> hands it out.
    /// </summary>
    public interface ITracing : ITraceLogger
    {
    }

    /// <summary>
    /// The tracing a trace adapter hands out.
    /// </summary>
    internal interface ITracer : ITracing
    {
    }

    /// <summary>
    /// Tracing that writes nothing, for senders that are filtered out.
    /// </summary>
    internal class NullTracing : Adapter.TracingBase
    {
        protected override void WriteOutputLine(string text)
        {
        }
    }
}

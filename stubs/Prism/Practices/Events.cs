// Stand-in for the older Prism's event aggregator (namespace Microsoft.Practices.Prism.Events,
// Prism 4), which no package registry serves: the same aggregator as the newer generation's
// (stubs/Prism/Events.cs) under the older names; events deliver on the publisher's thread and hold
// their subscribers weakly.
namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : global::Prism.Events.EventBase, new();
    }

    public class EventAggregator : global::Prism.Events.EventAggregator, IEventAggregator
    {
    }

    public class CompositePresentationEvent<TPayload> : global::Prism.Events.PubSubEvent<TPayload>
    {
    }
}

// Stand-in for Prism's event aggregator (namespace Prism.Events, Prism 7), which no package registry
// serves: one event object per event type, delivering each publish to its live subscribers on the
// publisher's thread or posted to the UI thread, holding subscribers weakly unless asked to keep
// them alive. The older generation's events (Microsoft.Practices.Prism.Events) build on it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Prism.Events
{
    /// <summary>
    /// Only two options exist here. Prism's ThreadOption also has BackgroundThread, which runs the
    /// subscriber on a thread-pool thread.
    /// </summary>
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        // The thread that creates the aggregator is the one UIThread subscribers are called on.
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (this.events)
            {
                if (!this.events.TryGetValue(typeof(TEventType), out EventBase existing))
                {
                    existing = new TEventType { UIContext = this.uiContext };
                    this.events.Add(typeof(TEventType), existing);
                }

                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        internal SynchronizationContext UIContext { get; set; }

        internal void AddSubscription(Delegate action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            if (threadOption == ThreadOption.UIThread && this.UIContext == null)
            {
                throw new InvalidOperationException("A UIThread subscription needs an event aggregator created on the UI thread.");
            }

            lock (this.subscriptions)
            {
                this.subscriptions.Add(new Subscription(action, threadOption, keepSubscriberReferenceAlive));
            }
        }

        /// <summary>Calls every live subscriber through <paramref name="invoke"/> and drops the collected ones.</summary>
        internal void PublishToSubscribers(Action<Delegate> invoke)
        {
            Subscription[] current;
            lock (this.subscriptions)
            {
                current = this.subscriptions.ToArray();
            }

            foreach (Subscription subscription in current)
            {
                Delegate action = subscription.GetAction();
                if (action == null)
                {
                    lock (this.subscriptions)
                    {
                        this.subscriptions.Remove(subscription);
                    }
                }
                else if (subscription.ThreadOption == ThreadOption.UIThread)
                {
                    this.UIContext.Post(_ => invoke(action), null);
                }
                else
                {
                    invoke(action);
                }
            }
        }

        private sealed class Subscription
        {
            private readonly Delegate strongAction;
            private readonly WeakReference target;
            private readonly MethodInfo method;
            private readonly Type delegateType;

            public Subscription(Delegate action, ThreadOption threadOption, bool keepAlive)
            {
                this.ThreadOption = threadOption;
                if (keepAlive || action.Target == null)
                {
                    this.strongAction = action;
                }
                else
                {
                    this.target = new WeakReference(action.Target);
                    this.method = action.Method;
                    this.delegateType = action.GetType();
                }
            }

            public ThreadOption ThreadOption { get; }

            /// <summary>The subscriber's delegate, or null once its target was collected.</summary>
            public Delegate GetAction()
            {
                if (this.strongAction != null)
                {
                    return this.strongAction;
                }

                object alive = this.target.Target;
                return alive == null ? null : Delegate.CreateDelegate(this.delegateType, alive, this.method);
            }
        }
    }

    /// <summary>An event without payload.</summary>
    public class PubSubEvent : EventBase
    {
        /// <summary>
        /// Subscribe returns nothing here, so a subscriber gets no token to unsubscribe with.
        /// Prism's Subscribe returns a SubscriptionToken, and Prism's events also offer Unsubscribe
        /// and overloads that take a filter.
        /// </summary>
        public void Subscribe(Action action, ThreadOption threadOption) => this.AddSubscription(action, threadOption, false);

        public void Subscribe(Action action, bool keepSubscriberReferenceAlive) => this.AddSubscription(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public void Publish() => this.PublishToSubscribers(action => ((Action)action)());
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action) => this.AddSubscription(action, ThreadOption.PublisherThread, false);

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption) => this.AddSubscription(action, threadOption, false);

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) => this.AddSubscription(action, threadOption, keepSubscriberReferenceAlive);

        public void Publish(TPayload payload) => this.PublishToSubscribers(action => ((Action<TPayload>)action)(payload));
    }
}

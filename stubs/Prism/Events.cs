// Stand-in for the Prism library's event aggregator (Prism is not served on NuGet): one event instance per event
// type; UIThread subscribers are posted to the SynchronizationContext captured when the aggregator was created,
// or called directly when there was none. Every subscriber is held by a strong reference.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        UIThread
    }

    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEvent), out var pubSubEvent))
                {
                    pubSubEvent = new TEvent { SynchronizationContext = _synchronizationContext };
                    _events[typeof(TEvent)] = pubSubEvent;
                }
                return (TEvent)pubSubEvent;
            }
        }
    }

    public abstract class EventBase
    {
        public SynchronizationContext SynchronizationContext { get; set; }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            lock (_subscribers)
            {
                _subscribers.Add(action);
            }
        }

        public void Publish(TPayload payload)
        {
            Action<TPayload>[] subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.ToArray();
            }
            foreach (var subscriber in subscribers)
            {
                if (SynchronizationContext != null)
                {
                    SynchronizationContext.Post(_ => subscriber(payload), null);
                }
                else
                {
                    subscriber(payload);
                }
            }
        }
    }
}

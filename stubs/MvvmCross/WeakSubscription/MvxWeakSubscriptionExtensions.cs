// Stands in for MvvmCross: subscribes to an event by name without the source keeping the handler's
// target alive. Disposing the subscription detaches it; so does the target being collected.
using System;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    /// <summary>
    /// MvvmCross's class of this name is generic in the source and event-args types; this stub
    /// takes any source and any delegate, and finds the event by its name at run time.
    /// </summary>
    public class MvxWeakEventSubscription : IDisposable
    {
        private readonly object _source;
        private readonly EventInfo _event;
        private readonly MvxWeakHandler _handler;
        private Delegate _relay;

        public MvxWeakEventSubscription(object source, string eventName, Delegate handler)
        {
            _source = source ?? throw new ArgumentNullException(nameof(source));
            _event = source.GetType().GetEvent(eventName)
                ?? throw new ArgumentException($"{source.GetType().Name} has no event {eventName}");
            _handler = new MvxWeakHandler(handler);
            Action<object, object> relay = OnRaised;
            _relay = Delegate.CreateDelegate(_event.EventHandlerType, relay.Target, relay.Method);
            _event.AddEventHandler(_source, _relay);
        }

        private void OnRaised(object sender, object args)
        {
            if (!_handler.TryInvoke(sender, args))
                Dispose();
        }

        public void Dispose()
        {
            var relay = System.Threading.Interlocked.Exchange(ref _relay, null);
            if (relay != null)
                _event.RemoveEventHandler(_source, relay);
        }
    }

    public static class MvxWeakSubscriptionExtensions
    {
        public static MvxWeakEventSubscription WeakSubscribe(this object source, string eventName, EventHandler eventHandler)
            => new MvxWeakEventSubscription(source, eventName, eventHandler);

        public static MvxWeakEventSubscription WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> eventHandler)
            where TSource : class
            => new MvxWeakEventSubscription(source, eventName, eventHandler);
    }
}

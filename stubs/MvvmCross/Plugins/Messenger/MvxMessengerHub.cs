// Stands in for MvvmCross's Messenger plug-in: delivers each published message to every
// subscriber of its type or of a base type (inline, on the main thread or on the thread pool, as
// subscribed) until the subscription's token is disposed or unsubscribed. A weak subscription also
// ends when its subscriber is collected.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Plugin.Messenger
{
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    public class MvxMessengerHub : IMvxMessenger
    {
        private enum Delivery { Inline, MainThread, ThreadPool }

        private sealed class Subscription
        {
            public Guid Id;
            public Delivery Delivery;
            public MvxWeakHandler Handler;
        }

        private readonly Dictionary<Type, Dictionary<Guid, Subscription>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.Inline);

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.MainThread);

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => Add(deliveryAction, reference, tag, Delivery.ThreadPool);

        public void Unsubscribe<TMessage>(MvxSubscriptionToken subscriptionToken) where TMessage : MvxMessage
            => Remove(typeof(TMessage), subscriptionToken.Id);

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            var subscriptions = new List<Subscription>();
            lock (_subscriptions)
            {
                // As MvvmCross does, the subscribers of the message's type and of its base types.
                var type = message.GetType();
                foreach (var byId in _subscriptions.Where(s => s.Key.IsAssignableFrom(type)).Select(s => s.Value))
                {
                    foreach (var dead in byId.Values.Where(s => !s.Handler.IsAlive).ToList())
                        byId.Remove(dead.Id);
                    subscriptions.AddRange(byId.Values);
                }
            }
            foreach (var subscription in subscriptions)
                Deliver(subscription, message);
        }

        private static void Deliver(Subscription subscription, MvxMessage message)
        {
            switch (subscription.Delivery)
            {
                case Delivery.MainThread:
                    if (Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxMainThreadAsyncDispatcher>(out var dispatcher))
                        dispatcher.ExecuteOnMainThreadAsync(() => subscription.Handler.TryInvoke(message));
                    else
                        subscription.Handler.TryInvoke(message);
                    break;
                case Delivery.ThreadPool:
                    Task.Run(() => subscription.Handler.TryInvoke(message));
                    break;
                default:
                    subscription.Handler.TryInvoke(message);
                    break;
            }
        }

        /// <summary>
        /// This stub ignores the tag, where MvvmCross keeps it with the subscription so that
        /// subscriptions can be counted by tag.
        /// </summary>
        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, Delivery delivery)
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            var subscription = new Subscription
            {
                Id = Guid.NewGuid(),
                Delivery = delivery,
                Handler = new MvxWeakHandler(deliveryAction, reference == MvxReference.Weak)
            };
            // Adding or removing a subscription publishes no subscriber change message here,
            // unlike MvvmCross.
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var byId))
                    _subscriptions[typeof(TMessage)] = byId = new Dictionary<Guid, Subscription>();
                byId[subscription.Id] = subscription;
            }
            return new MvxSubscriptionToken(subscription.Id, () => Remove(typeof(TMessage), subscription.Id));
        }

        private void Remove(Type messageType, Guid id)
        {
            lock (_subscriptions)
            {
                if (_subscriptions.TryGetValue(messageType, out var byId))
                    byId.Remove(id);
            }
        }
    }
}

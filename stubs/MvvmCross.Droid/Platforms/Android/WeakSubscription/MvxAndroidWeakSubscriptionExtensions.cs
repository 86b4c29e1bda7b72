// Stands in for MvvmCross's Android side: weak subscriptions to the events of Java objects (views),
// by event name; disposing one detaches it (see MvvmCross.WeakSubscription).
using System;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Platforms.Android.WeakSubscription
{
    public static class MvxAndroidWeakSubscriptionExtensions
    {
        public static MvxWeakEventSubscription WeakSubscribe(this Java.Lang.Object source, string eventName, EventHandler eventHandler)
            => new MvxWeakEventSubscription(source, eventName, eventHandler);

        public static MvxWeakEventSubscription WeakSubscribe<TSource, TEventArgs>(this TSource source, string eventName, EventHandler<TEventArgs> eventHandler)
            where TSource : Java.Lang.Object
            => new MvxWeakEventSubscription(source, eventName, eventHandler);
    }
}

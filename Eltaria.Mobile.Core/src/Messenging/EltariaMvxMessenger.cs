/*
 * Extends the MvvmCross messenger hub with a shared instance and token-guarded helpers. The
 * subscribe helpers take the caller's token by reference and subscribe only while it is null.
 * Unsubscribe disposes and clears the token, so one field can go through subscribe and unsubscribe
 * repeatedly without building duplicate subscriptions. Publish can also log the message type
 * before delivery.
 */
using MvvmCross.Plugin.Messenger;
using System;

namespace Eltaria.Mobile.Core.Messenging;

public class EltariaMvxMessenger : MvxMessengerHub
{
    private static readonly object Instancelock = new();

    private static EltariaMvxMessenger _instance;

    /// <summary>
    /// Uses double-checked locking. The outer null check skips the lock once the instance exists,
    /// and the inner check stops two threads that both passed the outer check from each creating an
    /// instance.
    /// </summary>
    public static EltariaMvxMessenger Instance
    {
        get
        {
            if (_instance is null)
            {
                lock (Instancelock)
                {
                    if (_instance is null)
                    {
                        _instance = new EltariaMvxMessenger();
                    }
                }
            }

            return _instance;
        }
    }

    public void Subscribe<TMessage>(ref MvxSubscriptionToken token, Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
        where TMessage : MvxMessage
    {
        // A non-null token means this field already holds a subscription, so the call does
        // nothing. A second call with a different action is ignored rather than replacing the
        // first.
        if (token is null)
        {
            token = base.Subscribe(deliveryAction, reference, tag);
        }
    }

    public void SubscribeOnMainThread<TMessage>(ref MvxSubscriptionToken token, Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
        where TMessage : MvxMessage
    {
        if (token is null)
        {
            token = base.SubscribeOnMainThread(deliveryAction, reference, tag);
        }
    }

    public void SubscribeOnThreadPoolThread<TMessage>(ref MvxSubscriptionToken token, Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null)
        where TMessage : MvxMessage
    {
        if (token is null)
        {
            token = base.SubscribeOnThreadPoolThread(deliveryAction, reference, tag);
        }
    }

    /// <summary>
    /// Publishes the message to its subscribers; when trackMessage is true, its type is also written
    /// to the debug log.
    /// </summary>
    public void Publish<TMessage>(TMessage message, bool trackMessage)
        where TMessage : MvxMessage
    {
        if (trackMessage)
        {
            // typeof(TMessage) is the compile-time type. For example, publishing a
            // ShareDoneMessage through a SocialActionDoneMessage variable logs
            // SocialActionDoneMessage.
            Eltaria.Mobile.Common.Services.AppLogger.Instance.DebugLog(typeof(TMessage).Name);
        }

        Publish(message);
    }

    public void Unsubscribe<TMessage>(ref MvxSubscriptionToken token)
        where TMessage : MvxMessage
    {
        // Clearing the token after disposing it lets a later subscribe call on the same field
        // register again.
        if (token != null)
        {
            base.Unsubscribe<TMessage>(token);
            token.Dispose();
            token = null;
        }
    }
}

// Stands in for MvvmCross's Messenger plug-in: the base of every message, and its subscription token.
using System;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>Disposing the token ends its subscription.</summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private Action _unsubscribe;

        public MvxSubscriptionToken(Guid id, Action unsubscribe)
        {
            Id = id;
            _unsubscribe = unsubscribe;
        }

        public Guid Id { get; }

        public void Dispose()
        {
            System.Threading.Interlocked.Exchange(ref _unsubscribe, null)?.Invoke();
        }
    }
}

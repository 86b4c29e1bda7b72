// Stands in for MvvmCross: holds a command's CanExecuteChanged subscribers weakly and raises it.
using System;
using System.Collections.Generic;
using MvvmCross.WeakSubscription;

namespace MvvmCross.Commands
{
    public class MvxWeakCommandHelper
    {
        private readonly List<MvxWeakHandler> _handlers = new List<MvxWeakHandler>();

        public void AddEventHandler(EventHandler handler)
        {
            if (handler == null) return;
            lock (_handlers)
                _handlers.Add(new MvxWeakHandler(handler));
        }

        public void RemoveEventHandler(EventHandler handler)
        {
            lock (_handlers)
                _handlers.RemoveAll(h => !h.IsAlive || h.Matches(handler));
        }

        public void RaiseCanExecuteChanged(object sender)
        {
            MvxWeakHandler[] handlers;
            lock (_handlers)
            {
                _handlers.RemoveAll(h => !h.IsAlive);
                handlers = _handlers.ToArray();
            }
            foreach (var handler in handlers)
                handler.TryInvoke(sender, EventArgs.Empty);
        }
    }
}

// Stands in for MvvmCross: a handler kept by a weak reference to its target, so that holding it
// does not keep the subscriber alive. A static handler is kept as it is.
using System;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    internal sealed class MvxWeakHandler
    {
        private readonly Delegate _strong;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public MvxWeakHandler(Delegate handler, bool weak = true)
        {
            if (!weak || handler.Target == null)
                _strong = handler;
            else
            {
                _target = new WeakReference(handler.Target);
                _method = handler.Method;
            }
        }

        public bool IsAlive => _strong != null || _target.IsAlive;

        public bool Matches(Delegate handler)
            => _strong != null ? _strong.Equals(handler) : _method == handler.Method && ReferenceEquals(_target.Target, handler.Target);

        /// <summary>Calls the handler; false if its target has been collected.</summary>
        public bool TryInvoke(params object[] args)
        {
            if (_strong != null)
            {
                _strong.DynamicInvoke(args);
                return true;
            }
            var target = _target.Target;
            if (target == null)
                return false;
            try
            {
                _method.Invoke(target, args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}

// Stands in for MvvmCross: target bindings, which set a value on a view (and, for two-way
// bindings, report the view's changes through ValueChanged).
using System;

namespace MvvmCross.Binding.Bindings.Target
{
    public class MvxTargetChangedEventArgs : EventArgs
    {
        public MvxTargetChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetValueType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
        void SubscribeToEvents();
        event EventHandler<MvxTargetChangedEventArgs> ValueChanged;
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        protected MvxTargetBinding(object target)
        {
            Target = target;
        }

        /// <summary>
        /// This stub keeps a strong reference to the target, unlike MvvmCross, which holds it
        /// through a WeakReference, so a live binding here keeps its view alive until the binding
        /// is disposed.
        /// </summary>
        protected object Target { get; }

        /// <summary>The type of the target object.</summary>
        public virtual Type TargetType => Target?.GetType() ?? typeof(object);

        public virtual Type TargetValueType => typeof(object);

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents() { }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        protected virtual void FireValueChanged(object newValue)
            => ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing) { }
    }

    public abstract class MvxTargetBinding<TTarget, TValue> : MvxTargetBinding where TTarget : class
    {
        protected MvxTargetBinding(TTarget target) : base(target) { }

        protected new TTarget Target => (TTarget)base.Target;

        public override Type TargetValueType => typeof(TValue);

        public override void SetValue(object value) => SetValue(value == null ? default : (TValue)value);

        protected abstract void SetValue(TValue value);

        protected void FireValueChanged(TValue newValue) => base.FireValueChanged(newValue);
    }

    /// <summary>Sets the value through SetValueImpl unless the view asks to skip it.</summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target) { }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null || ShouldSkipSetValueForViewSpecificReasons(target, value))
                return;
            // Unlike MvvmCross, this stub does not make the value safe for TargetValueType and
            // does not hold back ValueChanged while SetValueImpl runs, so a view that raises its
            // change event during the set reports the value back to the source.
            SetValueImpl(target, value);
        }

        protected virtual bool ShouldSkipSetValueForViewSpecificReasons(object target, object value) => false;

        protected abstract void SetValueImpl(object target, object value);
    }

    public abstract class MvxConvertingTargetBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue> where TTarget : class
    {
        protected MvxConvertingTargetBinding(TTarget target) : base(target) { }

        protected override void SetValue(TValue value)
        {
            var target = Target;
            if (target == null || ShouldSkipSetValueForViewSpecificReasons(target, value))
                return;
            SetValueImpl(target, value);
        }

        protected virtual bool ShouldSkipSetValueForViewSpecificReasons(TTarget target, TValue value) => false;

        protected abstract void SetValueImpl(TTarget target, TValue value);
    }
}

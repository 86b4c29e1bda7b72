// Stands in for MvvmCross: a binding context. Setting DataContext hands it to every binding and
// runs the actions put off with DelayBind.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxBindingContext : IMvxBindingContext, IDisposable
    {
        private readonly List<Action> _delayedActions = new List<Action>();
        private readonly List<KeyValuePair<object, IDisposable>> _bindings = new List<KeyValuePair<object, IDisposable>>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                // Bindings and delayed actions get the new value even when it is null, unlike
                // MvvmCross, which does nothing for them until the data context is not null.
                _dataContext = value;
                foreach (var binding in _bindings.Select(b => b.Value).OfType<IMvxDataConsumer>().ToList())
                    binding.DataContext = value;
                var delayed = _delayedActions.ToList();
                _delayedActions.Clear();
                foreach (var action in delayed)
                    action();
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void DelayBind(Action action) => _delayedActions.Add(action);

        public void RegisterBinding(object target, IDisposable binding)
        {
            _bindings.Add(new KeyValuePair<object, IDisposable>(target, binding));
            if (binding is IMvxDataConsumer consumer)
                consumer.DataContext = _dataContext;
        }

        public void ClearBindings(object target)
        {
            foreach (var binding in _bindings.Where(b => ReferenceEquals(b.Key, target)).ToList())
            {
                _bindings.Remove(binding);
                binding.Value.Dispose();
            }
        }

        public void ClearAllBindings()
        {
            var bindings = _bindings.ToList();
            _bindings.Clear();
            foreach (var binding in bindings)
                binding.Value.Dispose();
        }

        public void Dispose() => ClearAllBindings();
    }

    /// <summary>A binding context of its own, for code that binds outside a view.</summary>
    public class MvxTaskBasedBindingContext : MvxBindingContext
    {
    }
}

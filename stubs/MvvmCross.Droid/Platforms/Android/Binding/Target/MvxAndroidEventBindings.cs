// Stands in for MvvmCross's Android side: the default target bindings of Android views. "Click"
// and "LongClick" run the bound command when the view raises the event (if CanExecute) and keep
// the view enabled as CanExecute says; "Text" on a TextView and "Checked" on a CompoundButton are
// two-way: the view's TextChanged / CheckedChange report its new value back to the source.
using System;
using System.Reflection;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;

namespace MvvmCross.Platforms.Android.Binding.Target
{
    public class MvxViewEventCommandBinding : MvxAndroidTargetBinding
    {
        private readonly string _eventName;
        private readonly bool _setEnabled;
        private ICommand _command;
        private EventInfo _event;
        private Delegate _handler;

        public MvxViewEventCommandBinding(View view, string eventName, bool setEnabled) : base(view)
        {
            _eventName = eventName;
            _setEnabled = setEnabled;
        }

        public override Type TargetValueType => typeof(ICommand);

        public override void SubscribeToEvents() { }

        protected override void SetValueImpl(object target, object value)
        {
            if (_command != null)
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            _command = value as ICommand;
            if (_command != null)
                _command.CanExecuteChanged += OnCanExecuteChanged;
            if (_handler == null)
            {
                _event = target.GetType().GetEvent(_eventName);
                Action<object, EventArgs> raised = OnRaised;
                _handler = Delegate.CreateDelegate(_event.EventHandlerType, raised.Target, raised.Method);
                _event.AddEventHandler(target, _handler);
            }
            OnCanExecuteChanged(this, EventArgs.Empty);
        }

        private void OnRaised(object sender, EventArgs e)
        {
            if (_command != null && _command.CanExecute(null))
                _command.Execute(null);
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            if (_setEnabled && Target is View view)
                view.Enabled = _command == null || _command.CanExecute(null);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_handler != null && Target != null)
                    _event.RemoveEventHandler(Target, _handler);
                if (_command != null)
                    _command.CanExecuteChanged -= OnCanExecuteChanged;
                _handler = null;
                _command = null;
            }
            base.Dispose(isDisposing);
        }
    }

    public class MvxTextViewTextTargetBinding : MvxAndroidTargetBinding<TextView, string>
    {
        private bool _subscribed;

        public MvxTextViewTextTargetBinding(TextView target) : base(target)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        /// <summary>The same text is not set again, so the caret of an edited view stays where it is.</summary>
        protected override bool ShouldSkipSetValueForViewSpecificReasons(TextView target, string value) => target.Text == (value ?? "");

        protected override void SetValueImpl(TextView target, string value) => target.Text = value;

        public override void SubscribeToEvents()
        {
            if (_subscribed || Target == null)
                return;
            Target.TextChanged += OnTextChanged;
            _subscribed = true;
        }

        private void OnTextChanged(object sender, global::Android.Text.TextChangedEventArgs e) => FireValueChanged(Target.Text);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed && Target != null)
            {
                Target.TextChanged -= OnTextChanged;
                _subscribed = false;
            }
            base.Dispose(isDisposing);
        }
    }

    public class MvxCompoundButtonCheckedTargetBinding : MvxPropertyInfoTargetBinding<CompoundButton>
    {
        private bool _subscribed;

        public MvxCompoundButtonCheckedTargetBinding(object target, PropertyInfo targetPropertyInfo) : base(target, targetPropertyInfo)
        {
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            if (_subscribed || View == null)
                return;
            View.CheckedChange += OnCheckedChange;
            _subscribed = true;
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e) => FireValueChanged(e.IsChecked);

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _subscribed && View != null)
            {
                View.CheckedChange -= OnCheckedChange;
                _subscribed = false;
            }
            base.Dispose(isDisposing);
        }
    }

    /// <summary>Registers the default bindings above.</summary>
    public static class MvxAndroidDefaultBindings
    {
        /// <summary>
        /// Only these four are registered here. MvvmCross's own Android setup registers many more
        /// custom target bindings for views and widgets.
        /// </summary>
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<View>("Click", view => new MvxViewEventCommandBinding(view, nameof(View.Click), true));
            registry.RegisterCustomBindingFactory<View>("LongClick", view => new MvxViewEventCommandBinding(view, nameof(View.LongClick), false));
            registry.RegisterCustomBindingFactory<TextView>("Text", view => new MvxTextViewTextTargetBinding(view));
            registry.RegisterCustomBindingFactory<CompoundButton>("Checked",
                view => new MvxCompoundButtonCheckedTargetBinding(view, typeof(CompoundButton).GetProperty(nameof(CompoundButton.Checked))));
        }
    }
}

// Stands in for MvvmCross: a live binding from a path on the data context to a target binding.
// It follows the path's objects for PropertyChanged, sets the target (through the converter) when
// the value changes and, two-way, writes the target's changes back to the source property.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Expression;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public MvxBindingMode Mode { get; set; }
    }

    public class MvxFullBinding : IMvxDataConsumer, IDisposable
    {
        private readonly MvxBindingDescription _description;
        private readonly IMvxTargetBinding _targetBinding;
        private readonly MvxBindingMode _mode;
        private readonly List<INotifyPropertyChanged> _observed = new List<INotifyPropertyChanged>();
        private object _dataContext;

        public MvxFullBinding(object target, MvxBindingDescription description)
        {
            _description = description;
            var registry = Mvx.IoCProvider != null && Mvx.IoCProvider.TryResolve<IMvxTargetBindingFactoryRegistry>(out var registered)
                ? registered
                : new MvxTargetBindingFactoryRegistry();
            // MvvmCross logs a warning and falls back to a target binding that does nothing when
            // no target binding can be made, but this stub throws MvxException from the
            // constructor, so Apply on a binding set with an unknown target name fails.
            if (!registry.TryCreateBinding(target, description.TargetName, out _targetBinding))
                throw new Exceptions.MvxException("No target binding for {0} on {1}", description.TargetName, target?.GetType().Name);
            _mode = description.Mode != MvxBindingMode.Default ? description.Mode
                : _targetBinding.DefaultMode != MvxBindingMode.Default ? _targetBinding.DefaultMode : MvxBindingMode.OneWay;
            if (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource)
            {
                _targetBinding.SubscribeToEvents();
                _targetBinding.ValueChanged += OnTargetValueChanged;
            }
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                Observe();
                if (_mode != MvxBindingMode.OneWayToSource)
                    UpdateTarget();
            }
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Observe();
            if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
                UpdateTarget();
        }

        private void UpdateTarget()
        {
            if (!TryReadSource(out var value))
                return;
            if (_description.Converter != null)
                value = _description.Converter.Convert(value, _targetBinding.TargetValueType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
            // This stub sets whatever the converter returns, including
            // MvxBindingConstant.DoNothing, which MvvmCross takes as a sign to leave the target
            // unchanged.
            _targetBinding.SetValue(ChangeType(value, _targetBinding.TargetValueType));
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            var names = MvxPropertyPath.Split(_description.SourcePath);
            if (names.Length == 0)
                return;
            var owner = _dataContext;
            for (var i = 0; i < names.Length - 1; i++)
            {
                if (!MvxPropertyPath.TryGet(owner, names[i], out owner))
                    return;
            }
            var property = owner?.GetType().GetProperty(names[names.Length - 1]);
            if (property == null || !property.CanWrite)
                return;
            var value = e.Value;
            if (_description.Converter != null)
                value = _description.Converter.ConvertBack(value, property.PropertyType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
            property.SetValue(owner, ChangeType(value, property.PropertyType));
        }

        /// <summary>Reads the path's value; a null part-way gives null. False with no data context or a missing property.</summary>
        private bool TryReadSource(out object value)
        {
            value = _dataContext;
            if (value == null)
                return false;
            foreach (var name in MvxPropertyPath.Split(_description.SourcePath))
            {
                if (value == null)
                    return true;
                if (!MvxPropertyPath.TryGet(value, name, out value))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Listens to every object along the path, so a change anywhere on it updates the target (one
        /// thread at a time: the app raises changes from several).
        /// </summary>
        private void Observe()
        {
            lock (_observed)
            {
                Unobserve();
                var current = _dataContext;
                foreach (var name in MvxPropertyPath.Split(_description.SourcePath))
                {
                    if (current is INotifyPropertyChanged notifying)
                    {
                        notifying.PropertyChanged += OnSourcePropertyChanged;
                        _observed.Add(notifying);
                    }
                    if (!MvxPropertyPath.TryGet(current, name, out current))
                        break;
                }
            }
        }

        private void Unobserve()
        {
            lock (_observed)
            {
                foreach (var notifying in _observed)
                    notifying.PropertyChanged -= OnSourcePropertyChanged;
                _observed.Clear();
            }
        }

        private static object ChangeType(object value, Type type)
        {
            if (value == null || type == null || type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
                return Enum.ToObject(underlying, value);
            return value is IConvertible ? System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture) : value;
        }

        public void Dispose()
        {
            Unobserve();
            _targetBinding.ValueChanged -= OnTargetValueChanged;
            _targetBinding.Dispose();
        }
    }
}

// Stands in for MvvmCross: a set of bindings described in code (Bind(target).For(...).To(...)),
// made live by Apply in the owner's binding context.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Binding.Bindings;
using MvvmCross.Binding.Expression;
using MvvmCross.Converters;

namespace MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescriptionSet<TOwner, TSource> : IDisposable
        where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner _owner;
        private readonly List<IMvxFluentBindingDescription> _descriptions = new List<IMvxFluentBindingDescription>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target) where TTarget : class
        {
            var description = new MvxFluentBindingDescription<TTarget, TSource>(target);
            _descriptions.Add(description);
            return description;
        }

        public void Apply()
        {
            foreach (var description in _descriptions)
                _owner.BindingContext.RegisterBinding(description.Target, new MvxFullBinding(description.Target, description.Description));
            _descriptions.Clear();
        }

        public void Dispose() => Apply();
    }

    public interface IMvxFluentBindingDescription
    {
        object Target { get; }
        MvxBindingDescription Description { get; }
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : IMvxFluentBindingDescription where TTarget : class
    {
        public MvxFluentBindingDescription(TTarget target)
        {
            Target = target;
        }

        public object Target { get; }

        public MvxBindingDescription Description { get; } = new MvxBindingDescription();

        public MvxFluentBindingDescription<TTarget, TSource> For(string targetName)
        {
            Description.TargetName = targetName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
            => For(MvxPropertyPath.From(targetProperty));

        public MvxFluentBindingDescription<TTarget, TSource> To(string sourcePath)
        {
            Description.SourcePath = sourcePath;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
            => To(MvxPropertyPath.From(sourceProperty));

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            Description.Converter = converter;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Mode(MvxBindingMode mode)
        {
            Description.Mode = mode;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay() => Mode(MvxBindingMode.OneWay);

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay() => Mode(MvxBindingMode.TwoWay);

        public MvxFluentBindingDescription<TTarget, TSource> OneTime() => Mode(MvxBindingMode.OneTime);
    }
}

// Stands in for MvvmCross: the registry of target binding factories, by target type and name.
// With no factory registered for a name, a target property of that name is bound directly.
using System;
using System.Collections.Generic;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory);
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _factories = new Dictionary<(Type, string), Func<object, IMvxTargetBinding>>();

        public void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory)
            => _factories[(targetType, targetName)] = factory;

        /// <summary>The factory registered for the target's own type wins over one for a base type or interface.</summary>
        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null)
                return false;
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                if (_factories.TryGetValue((type, targetName), out var factory))
                    return (binding = factory(target)) != null;
            }
            foreach (var type in target.GetType().GetInterfaces())
            {
                if (_factories.TryGetValue((type, targetName), out var factory))
                    return (binding = factory(target)) != null;
            }
            var property = target.GetType().GetProperty(targetName);
            if (property == null || !property.CanWrite)
                return false;
            binding = new MvxPropertyInfoTargetBinding(target, property);
            return true;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TTarget>(this IMvxTargetBindingFactoryRegistry registry, string customName,
            Func<TTarget, IMvxTargetBinding> creator) where TTarget : class
            => registry.RegisterFactory(typeof(TTarget), customName, target => creator((TTarget)target));
    }
}

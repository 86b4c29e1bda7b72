// Stands in for MvvmCross: the IoC container. Singletons (given or built lazily on first
// resolve), types built anew on each resolve, and constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Exceptions;

namespace MvvmCross.IoC
{
    public class MvxIoCProvider : IMvxIoCProvider
    {
        private static readonly object InstanceLock = new object();
        private readonly object _lock = new object();
        private readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();

        public static IMvxIoCProvider Instance { get; private set; }

        /// <summary>Creates the container once; later calls keep what is registered.</summary>
        public static IMvxIoCProvider Initialize()
        {
            lock (InstanceLock)
                return Instance ??= new MvxIoCProvider();
        }

        public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _factories.ContainsKey(type);
        }

        public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

        public object Resolve(Type type)
        {
            if (!TryResolve(type, out var resolved))
                throw new MvxIoCResolveException("Failed to resolve type {0}", type.FullName);
            return resolved;
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            var found = TryResolve(typeof(T), out var value);
            resolved = value as T;
            return found && resolved != null;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> factory;
            lock (_lock)
                _factories.TryGetValue(type, out factory);
            resolved = factory?.Invoke();
            return resolved != null;
        }

        public T GetSingleton<T>() where T : class => Resolve<T>();

        public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

        /// <summary>
        /// Builds the type with the public constructor taking the most parameters that can all be
        /// resolved (or have defaults).
        /// </summary>
        public object IoCConstruct(Type type)
        {
            foreach (var ctor in type.GetConstructors().OrderByDescending(c => c.GetParameters().Length))
            {
                var parameters = ctor.GetParameters();
                var args = new object[parameters.Length];
                var ok = true;
                for (var i = 0; i < parameters.Length && ok; i++)
                {
                    if (TryResolve(parameters[i].ParameterType, out var arg))
                        args[i] = arg;
                    else if (parameters[i].HasDefaultValue)
                        args[i] = parameters[i].DefaultValue;
                    else
                        ok = false;
                }
                if (ok)
                {
                    // A constructor's own exception reaches the caller unwrapped in this stub,
                    // unlike MvvmCross, which wraps it in an MvxIoCResolveException.
                    try { return ctor.Invoke(args); }
                    catch (TargetInvocationException e) { throw e.InnerException ?? e; }
                }
            }
            throw new MvxIoCResolveException("Failed to construct {0}: no constructor whose parameters can all be resolved", type.FullName);
        }

        public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
            => RegisterSingleton(typeof(TInterface), theObject);

        public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
            => RegisterSingleton(typeof(TInterface), () => theConstructor());

        public void RegisterSingleton(Type type, object theObject) => Register(type, () => theObject);

        public void RegisterSingleton(Type type, Func<object> theConstructor)
        {
            var lazy = new Lazy<object>(theConstructor);
            Register(type, () => lazy.Value);
        }

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => RegisterType(typeof(TFrom), typeof(TTo));

        public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
            => Register(typeof(TInterface), () => constructor());

        public void RegisterType(Type tFrom, Type tTo) => Register(tFrom, () => IoCConstruct(tTo));

        public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));

        public TInterface ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
        {
            var instance = IoCConstruct<TType>();
            RegisterSingleton<TInterface>(instance);
            return instance;
        }

        private void Register(Type type, Func<object> factory)
        {
            lock (_lock)
                _factories[type] = factory;
        }
    }
}

// Stands in for MvvmCross's value converter registry, filled by the Android setup from its
// ValueConverterAssemblies: each converter class that can be built without arguments is kept under
// its name less a "ValueConverter" or "Converter" ending (VisibilityValueConverter -> "Visibility");
// one whose constructor throws is left out and reported.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Converters;

namespace MvvmCross.Platforms.Android.Binding
{
    public class MvxValueConverterRegistry
    {
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => _converters[name] = converter;

        public IMvxValueConverter Find(string name) => name != null && _converters.TryGetValue(name, out var converter) ? converter : null;

        public void Fill(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (var type in types.Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(IMvxValueConverter).IsAssignableFrom(t)
                         && t.GetConstructor(Type.EmptyTypes) != null))
            {
                try
                {
                    AddOrOverwrite(NameOf(type), (IMvxValueConverter)Activator.CreateInstance(type));
                }
                catch (TargetInvocationException e)
                {
                    // As in MvvmCross, a converter that cannot be built is left out and reported.
                    System.Diagnostics.Trace.TraceWarning("Value converter {0} not registered: {1}", type.FullName, e.InnerException?.Message);
                }
            }
        }

        private static string NameOf(Type type)
        {
            var name = type.Name;
            foreach (var ending in new[] { "ValueConverter", "Converter" })
            {
                if (name.EndsWith(ending, StringComparison.Ordinal) && name.Length > ending.Length)
                    return name.Substring(0, name.Length - ending.Length);
            }
            return name;
        }
    }
}

// Stands in for MvvmCross's Android side: what the platform setup tells the app about itself, the
// activity on top, and the finder of the app's generated Resource class.
using System;
using System.Reflection;
using Android.App;
using Android.Content;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidGlobals
    {
        string ExecutableNamespace { get; }
        Assembly ExecutableAssembly { get; }
        Context ApplicationContext { get; }
    }

    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.ResourceHelpers
{
    public interface IMvxAppResourceTypeFinder
    {
        Type Find();
    }

    /// <summary>
    /// Finds the app's Resource class: "{ExecutableNamespace}.Resource" in the executable assembly, or the
    /// designer class it derives from that holds its classes of ids (Layout, Id, Styleable...), as .NET
    /// Android generates them.
    /// </summary>
    public class MvxAppResourceTypeFinder : IMvxAppResourceTypeFinder
    {
        private readonly IMvxAndroidGlobals _globals;

        public MvxAppResourceTypeFinder(IMvxAndroidGlobals globals)
        {
            _globals = globals;
        }

        public Type Find()
        {
            var name = _globals.ExecutableNamespace + ".Resource";
            var type = _globals.ExecutableAssembly.GetType(name)
                ?? throw new Exceptions.MvxException("Resource type not found: {0}", name);
            while (type.GetNestedTypes().Length == 0 && type.BaseType != typeof(object))
                type = type.BaseType;
            return type;
        }
    }
}

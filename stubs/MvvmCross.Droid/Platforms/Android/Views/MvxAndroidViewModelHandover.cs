// Stands in for MvvmCross's Android side: how a view model reaches the activity Android creates for
// it. The presenter keeps the view model under a key it puts in the intent; the activity takes it
// back in OnCreate. An activity started without one loads the view model its type names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public static class MvxAndroidViewModelHandover
    {
        public const string ViewModelKeyExtra = "MvxSubViewModelKey";

        private static readonly object Lock = new object();
        private static readonly Dictionary<int, IMvxViewModel> Cache = new Dictionary<int, IMvxViewModel>();
        private static int _lastKey;

        public static void PutViewModel(Intent intent, IMvxViewModel viewModel)
        {
            lock (Lock)
            {
                Cache[++_lastKey] = viewModel;
                intent.PutExtra(ViewModelKeyExtra, _lastKey.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>The view model handed over with the intent (once), else one loaded for the view's type; null if neither.</summary>
        public static IMvxViewModel TakeOrLoad(Intent intent, Type viewType)
        {
            int.TryParse(intent?.GetStringExtra(ViewModelKeyExtra), out var key);
            lock (Lock)
            {
                if (key != 0 && Cache.Remove(key, out var handed))
                    return handed;
            }
            var viewModelType = ViewModelTypeOf(viewType);
            if (viewModelType == null || !Mvx.IoCProvider.TryResolve<IMvxViewModelLoader>(out var loader))
                return null;
            return loader.LoadViewModel(new MvxViewModelRequest(viewModelType), null);
        }

        /// <summary>
        /// The view model type a view names: the type of its most derived "ViewModel" property
        /// (as MvxActivity&lt;T&gt; or a subclass with "new T ViewModel" declares it), if concrete.
        /// </summary>
        public static Type ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null && type != typeof(object); type = type.BaseType)
            {
                var property = type.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property == null || !typeof(IMvxViewModel).IsAssignableFrom(property.PropertyType))
                    continue;
                var propertyType = property.PropertyType;
                if (!propertyType.IsInterface && !propertyType.IsAbstract && !propertyType.ContainsGenericParameters)
                    return propertyType;
            }
            return null;
        }
    }
}

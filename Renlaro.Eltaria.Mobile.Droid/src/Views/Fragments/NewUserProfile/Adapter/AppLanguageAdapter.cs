/*
 * Lets an MvvmCross-bound list or spinner find a language by value: GetPosition scans the bound
 * ItemsSource and returns the index of the first LanguageSdo for which EqualsShortId matches the
 * requested one.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using MvvmCross.Binding.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.DataObject.Language;
using Eltaria.Mobile.Core.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter
{
    public class AppLanguageAdapter : MvxAdapter
    {
        public AppLanguageAdapter(Context context) : base(context)
        {
        }

        public AppLanguageAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        protected AppLanguageAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override int GetPosition(object item)
        {
            // Anything that is not a LanguageSdo, null included, yields -1.
            if (!(item is LanguageSdo language))
                return -1;

            // Count() and ElementAt come from LINQ, so any enumerable works; a match in the third
            // element returns 2.
            for (int i = 0; i < ItemsSource.Count(); i++)
            {
                var itemSource = ItemsSource.ElementAt(i);
                if (itemSource is LanguageSdo itemLanguage && itemLanguage.EqualsShortId(language))
                    return i;
            }
            return -1;
        }
    }
}

/*
 * Sets a view's background from an XML resource named by a bound string.
 */
using System;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings
{
    public class XmlBackgroundViewTargetBinding : MvxAndroidTargetBinding
    {
        public XmlBackgroundViewTargetBinding(object target) : base(target)
        {
        }

        public override Type TargetType => typeof(View);

        protected override void SetValueImpl(object target, object value)
        {
            if (target is not View view || value is not string name)
            {
                return;
            }

            // GetIdentifier searches the app package's xml resources for the name and returns 0
            // when nothing matches. Passing 0 to SetBackgroundResource removes the background.
            var resourceId = AndroidService.Instance.Context.Resources.GetIdentifier(name, "xml", AndroidService.Instance.Context.PackageName);
            view.SetBackgroundResource(resourceId);
        }
    }
}

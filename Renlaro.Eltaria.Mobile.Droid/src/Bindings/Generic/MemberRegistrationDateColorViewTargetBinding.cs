using Android.Graphics;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// A member's registration date is written in red when the member is disabled, in the views
    /// text colour otherwise; a view that is not a text is left alone.
    /// </summary>
    public class MemberRegistrationDateColorViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, bool?>
    {
        public MemberRegistrationDateColorViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, bool? value)
        {
            if (target is Android.Widget.TextView textView)
            {
                textView.SetTextColor(value == true
                    ? new Color(ContextCompat.GetColor(textView.Context, Resource.Color.redColor))
                    : ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
        }
    }
}

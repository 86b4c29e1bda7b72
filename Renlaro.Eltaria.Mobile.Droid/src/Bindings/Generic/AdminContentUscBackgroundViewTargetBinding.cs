using Android.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Behind the content's picture: when the content shows no image, its type icon (tinted with the
    /// buttons colour) stands on a light wash of the buttons colour; otherwise the view is clear.
    /// </summary>
    public class AdminContentUscBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, AdminContentPostViewModel>
    {
        public AdminContentUscBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, AdminContentPostViewModel value)
        {
            if (target != null && value != null)
            {
                target.SetBackgroundColor(!value.IsImageVisible
                    ? ThemeService.Instance.ButtonsColor.ToAndroidColor().AdjustAlpha(0.15f)
                    : Color.Transparent);
            }
        }
    }
}

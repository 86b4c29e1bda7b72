using Android.Graphics;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Behind the content's picture: when the content has no media, its type icon (tinted with the
    /// buttons colour) stands on a light wash of the buttons colour; otherwise the view is clear.
    /// </summary>
    public class MyContentUscBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaContentItemViewModel>
    {
        public MyContentUscBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaContentItemViewModel value)
        {
            if (target != null && value != null)
            {
                target.SetBackgroundColor(!value.HasMedias
                    ? ThemeService.Instance.ButtonsColor.ToAndroidColor().AdjustAlpha(0.15f)
                    : Color.Transparent);
            }
        }
    }
}

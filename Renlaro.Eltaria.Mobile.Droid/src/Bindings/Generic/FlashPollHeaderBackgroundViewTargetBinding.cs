using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Generic
{
    /// <summary>
    /// Paints a flash poll's header with the poll's title background colour, or the theme's poll
    /// title background when the post sets none: the rule the flash poll's view model uses.
    /// </summary>
    public class FlashPollHeaderBackgroundViewTargetBinding : MvxAndroidTargetBinding<Android.Views.View, EltariaPostSdo>
    {
        public FlashPollHeaderBackgroundViewTargetBinding(Android.Views.View target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Views.View target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                var color = value.PollInfos?.TitleBackColor;
                target.SetBackgroundColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.PollTitleBackground : color).ToAndroidColor());
            }
        }
    }
}

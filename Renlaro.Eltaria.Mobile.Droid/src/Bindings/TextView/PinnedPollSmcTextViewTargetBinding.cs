using Android.Views;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    /// <summary>
    /// The header text of a pinned poll beside its logo, in the colour the logo is tinted with
    /// (PollInfos.TopHeaderTextColor, else the theme's poll header text colour); no header text
    /// hides it.
    /// </summary>
    public class PinnedPollSmcTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public PinnedPollSmcTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target == null || value == null)
            {
                return;
            }

            if (value.PollInfos == null || value.PollInfos.HeaderText.IsNullOrWhiteSpace())
            {
                target.Visibility = ViewStates.Gone;
                return;
            }

            var color = value.PollInfos.TopHeaderTextColor;
            target.Visibility = ViewStates.Visible;
            target.Text = value.PollInfos.HeaderText;
            target.SetTextColor((color.IsNullOrWhiteSpace() ? ThemeService.Instance.PollHeaderForeground : color).ToAndroidColor());
        }
    }
}

/*
 * Formats a carousel title as uppercase text through ThemeHelper at size 17, and makes it white
 * for posts other than quiz, poll, idea, call-to-action event and match posts.
 */
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CarouselTitleTextViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.TextView, EltariaPostSdo>
    {
        public CarouselTitleTextViewTargetBinding(Android.Widget.TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.TextView target, EltariaPostSdo value)
        {
            if (target != null && value != null)
            {
                // Formatting and caps are applied for every post type before the type check.
                ThemeHelper.FormatViewTitle(target, 17);
                target.SetAllCaps(true);

                // For these post types the method returns early and keeps the text colour the view
                // already has.
                if (value.IsQuizz() || value.IsPoll() || value.IsIdea() || value.IsCtaEvent() || value.IsMatch())
                {
                    return;
                }
                else
                {
                    target.SetTextColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                }
            }
        }
    }
}

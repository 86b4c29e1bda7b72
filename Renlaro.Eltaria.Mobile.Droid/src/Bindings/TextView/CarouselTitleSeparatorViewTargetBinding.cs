/*
 * Colours a carousel title separator by post type: eltaria_red for quiz, poll, idea,
 * call-to-action event and match posts, and white for every other post.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.Core.Content;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using AResources = Android.Resources;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.TextView
{
    public class CarouselTitleSeparatorViewTargetBinding : MvxAndroidTargetBinding<View, EltariaPostSdo>
    {
        public CarouselTitleSeparatorViewTargetBinding(View target) : base(target)
        {
        }

        protected override void SetValueImpl(View target, EltariaPostSdo value)
        {
            // A null view or post leaves the current colour as it is.
            if (target != null && value != null)
            {
                if(value.IsQuizz() || value.IsPoll() || value.IsIdea() || value.IsCtaEvent() || value.IsMatch())
                {
                    target.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_red)));
                }
                else
                {
                    // Both branches set a colour, so a reused separator turns back to white for
                    // other posts.
                    target.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.White)));
                }
            }
        }
    }
}

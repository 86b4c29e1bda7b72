/*
 * Shows a quiz icon for a post, tinted with the quiz top header text color: a check mark once the
 * user has finished the quiz, a circular quiz icon otherwise.
 */
using Android.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    internal class QuizzIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public QuizzIconImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // Clearing first cancels earlier loads, so a null post leaves the view empty.
            Glide.With(target.Context).Clear(target);

            if (value == null)
            {
                return;
            }

            if (value.QuizzInfos.IsUserFinished)
            {
                Glide.With(target.Context).Load(Resource.Drawable.ic_circular_check_24dp).Into(target);
            }
            else
            {
                Glide.With(target.Context).Load(Resource.Drawable.quizz_circular_24dp).Into(target);
            }

            var color = value.QuizzInfos.TopHeaderTextColor;
            // This overload uses SrcAtop, not the SrcIn used by some other bindings.
            target.SetColorFilter(color.ToAndroidColor());
        }
    }
}

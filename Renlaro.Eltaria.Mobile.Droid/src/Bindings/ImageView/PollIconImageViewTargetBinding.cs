/*
 * Chooses and tints the poll icon of a post: a check mark once the user has finished the poll,
 * otherwise an anonymous-stats icon or a plain poll icon.
 */
using Android.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    internal class PollIconImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostSdo>
    {
        public PollIconImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostSdo value)
        {
            // Clearing first means a null post leaves the view empty.
            Glide.With(target.Context).Clear(target);

            if (value == null)
            {
                return;
            }

            // IsUserFinished is tested first, so a finished anonymous poll still shows the check
            // mark.
            if (value.PollInfos.IsUserFinished)
            {
                Glide.With(target.Context).Load(Resource.Drawable.ic_circular_check_24dp).Into(target);
            }
            else if (value.PollInfos.IsAnonymousStats)
            {
                Glide.With(target.Context).Load(Resource.Drawable.pool_anonymous_stats_24dp).Into(target);
            }
            else
            {
                Glide.With(target.Context).Load(Resource.Drawable.pool_24dp).Into(target);
            }

            // Quick polls take their tint from TitleColor and other polls from TopHeaderTextColor;
            // the single-argument filter uses SrcAtop.
            var color = value.IsQuickPoll() ? value.PollInfos.TitleColor : value.PollInfos.TopHeaderTextColor;
            target.SetColorFilter(color.ToAndroidColor());
        }
    }
}

/*
 * Shows the author picture of a poll post in an ImageView, cropped to a circle. For one poll
 * subtype it also tints the picture with the poll's title color. The untyped binding casts both
 * the target and the value, then reads the questionnaire info to pick a color. It then applies or
 * removes the color filter and finally starts a Glide load that replaces the image.
 */
using System;
using Android.Graphics;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between a <see cref="EltariaPostSdo"/> and an Android ImageView
    /// </summary>
    public class FlashPollImageViewTargetBinding : MvxAndroidTargetBinding
    {
        public FlashPollImageViewTargetBinding(object target)
           : base(target)
        {
        }

        public override Type TargetType => typeof(Android.Widget.ImageView);

        /// <inheritdoc />
        protected override void SetValueImpl(object target, object value)
        {
            var imageview = (Android.Widget.ImageView)target;
            var postsdo = (EltariaPostSdo)value;

            if (postsdo != null)
            {
                // The cast treats PollInfos as questionnaire data. A blank TitleColor yields
                // white.
                var questionaireinfos = (EltariaPostQuestionnaireSdo)postsdo.PollInfos;
                Color color;
                try
                {
                    color = questionaireinfos.TitleColor.IsNotNullOrWhiteSpace() ? Color.ParseColor(questionaireinfos.TitleColor) : Color.White;
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    // Color.ParseColor throws IllegalArgumentException for a string it cannot
                    // read, so an unreadable title color also falls back to white.
                    color = Color.White;
                }

                // SrcIn keeps the image's alpha but paints every visible pixel in the color, so
                // PollSkyLab posts get a flat tinted silhouette. Other subtypes clear the filter
                // so that a tint left by an earlier value does not remain.
                if (postsdo.PostSocSubType == PostSocSubtypeSdo.PollSkyLab)
                {
                    imageview.SetColorFilter(color, PorterDuff.Mode.SrcIn);
                }
                else
                {
                    imageview.ClearColorFilter();
                }

                imageview.Context.WithCurrentFragmentOrDefaultContext().Load(postsdo.AccountProfilePicture)
                                             .Apply(new RequestOptions().CircleCrop())
                                             .Into(imageview);
            }
        }
    }
}

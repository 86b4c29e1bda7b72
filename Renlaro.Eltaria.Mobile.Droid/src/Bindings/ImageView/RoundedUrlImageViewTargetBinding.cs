/*
 * Loads an image URL into an ImageView cropped to a circle, and shows a generic vector drawable if
 * the load fails. The class carries an Obsolete attribute that points to CircleImageView, so any
 * new use of it produces a compiler warning.
 */
using System;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Binder class between a rounded url preview and an Android ImageView
    /// </summary>
    [Obsolete("Use an object of type CircleImageView instead")]
    public class RoundedUrlImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        public RoundedUrlImageViewTargetBinding(Android.Widget.ImageView target)
                   : base(target)
        {
        }

        /// <inheritdoc />
        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // Clearing cancels any earlier request on this view, so a slow previous load cannot
            // land after this one.
            target.Context.WithCurrentFragmentOrDefaultContext().Clear(target);

            // Unlike UrlImageViewTargetBinding, this binding has no blank check, so a null or
            // empty value is still handed to Load.
            target.Context.WithCurrentFragmentOrDefaultContext().Load(value)
                .Apply(new RequestOptions().CircleCrop()
                                           .Error(Resource.Drawable.social_common_3_vector_color_1_44dp))
                .Into(target);
        }
    }
}

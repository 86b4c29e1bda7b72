/*
 * Loads a channel picture from a bound URL string into an ImageView through Glide, scaled to 300
 * by 300 pixels and center-cropped so it fills the view.
 */
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Channel url image view target binding.
    /// </summary>
    public class ChannelUrlImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, string>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="target">Target.</param>
        public ChannelUrlImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        /// <summary>
        /// MvvmCross calls this each time the bound string changes. A null view is ignored, but a
        /// null or blank value is still passed to Glide's Load.
        /// </summary>
        protected override void SetValueImpl(global::Android.Widget.ImageView target, string value)
        {
            if (target != null)
            {
                // No Clear runs before this load, unlike most bindings here. The request simply
                // targets the same view.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                        .Load(value)
                        .Apply(
                            new Bumptech.Glide.Request.RequestOptions()
                                .Override(300,300)
                                .CenterCrop())
                        .Into(target);
                
            }
        }


    }
}

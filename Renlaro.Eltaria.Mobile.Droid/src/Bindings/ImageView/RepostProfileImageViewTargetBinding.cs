/*
 * Shows the author picture of a reposted parent post, and hides the view when the author has no
 * picture.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post.ParentPost;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class RepostProfileImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, EltariaPostParentSdo>
    {
        public RepostProfileImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, EltariaPostParentSdo value)
        {
            // The clear runs before any check, so a null post empties the image but leaves
            // visibility as it was.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value != null)
            {
                // A null Author makes the left side null, and null != false is true; a blank Image
                // yields true as well. Either case collapses the view.
                if (value.Author?.Image.IsNullOrWhiteSpace() != false)
                {
                    target.Visibility = ViewStates.Gone;
                    return;
                }

                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.Author.Image)
                    .SkipMemoryCache(true).Into(target);
                target.Visibility = ViewStates.Visible;
            }
        }
    }
}

/*
 * Shows a tree image: the remote image URL once the tree is claimed, otherwise the local closed
 * tree drawable, with both scaled by CenterInside.
 */
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Forest;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MyTreeImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, TreeImageViewModel>
    {
        public MyTreeImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, TreeImageViewModel value)
        {
            // A null view model does nothing, so the view keeps its last image.
            if (value != null)
            {
                if (value.IsClaimed)
                {
                    // CenterInside shrinks the image to fit inside the view without cropping and
                    // does not enlarge a smaller one.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                        .Load(value.ImageUrl)
                        .Apply(new RequestOptions()
                            .CenterInside())
                        .Into(target);
                }
                else
                {
                    // Loading the local drawable through Glide as well lets this request replace
                    // any pending URL load for the same view.
                    GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                        .Load(Resource.Drawable.closed_tree)
                        .Apply(new RequestOptions()
                            .CenterInside())
                        .Into(target);
                }
            }
        }
    }
}

/*
 * Picks an icon for a nullable post subtype: NewsArticle and usc_url map to bundled drawables,
 * which are recoloured with the theme's button colour.
 */
using Android.Graphics;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Common.Constants;
using Renlaro.Eltaria.Mobile.Droid.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MyContentUscSubTypeImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, PostSocSubtypeSdo?>
    {
        public MyContentUscSubTypeImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(global::Android.Widget.ImageView target, PostSocSubtypeSdo? value)
        {
            // A null subtype or a null view leaves the view untouched, including any image from an
            // earlier value, because the Clear below is skipped as well.
            if(target != null && value.HasValue)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                switch (value)
                {
                    case PostSocSubtypeSdo.NewsArticle:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("new_content_facette_70dp".ToDrawableResourceId()).Into(target);
                        break;
                    case PostSocSubtypeSdo.usc_url:
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("web_link_facette_70dp".ToDrawableResourceId()).Into(target);
                        break;

                }
                // The tint is set for every non-null subtype. Subtypes with no case end with an
                // empty view after the Clear.
                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            }
        }
    }
}

/*
 * Shows a placeholder icon for an Eltaria content item that has no media: a news icon for
 * NewsArticle and a web link icon for usc_url, both tinted with the theme's button colour.
 */
using Android.Graphics;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MyContentUscImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, EltariaContentItemViewModel>
    {
        public MyContentUscImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {
        }

        /// <summary>
        /// Null views and items are skipped. Items with media only have their Glide request
        /// cleared, so this binding leaves their view empty.
        /// </summary>
        protected override void SetValueImpl(global::Android.Widget.ImageView target, EltariaContentItemViewModel value)
        {
            if(target != null && value != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                if (!value.HasMedias)
                {
                    switch (value.SubType)
                    {
                        case PostSocSubtypeSdo.NewsArticle:
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("new_content_facette_70dp".ToDrawableResourceId()).Into(target);
                            break;
                        case PostSocSubtypeSdo.usc_url:
                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("web_link_facette_70dp".ToDrawableResourceId()).Into(target);
                            break;
                    }

                    // The tint is applied for every subtype once HasMedias is false, including
                    // subtypes with no icon, which leave the view empty after the Clear. SrcIn
                    // keeps each icon's shape and recolours its opaque pixels.
                    target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                }
            }
        }
    }
}

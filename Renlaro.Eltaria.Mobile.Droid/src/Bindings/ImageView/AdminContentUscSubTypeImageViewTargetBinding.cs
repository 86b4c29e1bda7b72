/*
 * Chooses the same icon as the admin post binding, but binds directly to a nullable post subtype
 * instead of the whole post view model. A null subtype skips everything, so the view keeps
 * whatever image and tint it had. Any other value clears pending Glide work, loads the matching
 * local drawable and tints it with the theme button color.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class AdminContentUscSubTypeImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, PostSocSubtypeSdo?>
    {
        public AdminContentUscSubTypeImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, PostSocSubtypeSdo? value)
        {
            if (target is not null && value.HasValue)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

                if (value.HasValue)
                {
                    // Subtypes without a case load nothing, which leaves the view cleared but
                    // still tinted.
                    switch (value.Value)
                    {
                        case PostSocSubtypeSdo.ProfileUpdate:
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                       .Load("new_content_facette_70dp".ToDrawableResourceId())
                                       .Into(target);
                            break;

                        case PostSocSubtypeSdo.WebLinkUpdate:
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                       .Load("web_link_facette_70dp".ToDrawableResourceId())
                                       .Into(target);
                            break;
                    }
                }

                // The filter belongs to the ImageView, so it also applies to the drawable Glide
                // sets when the queued load finishes.
                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
            }
        }
    }
}

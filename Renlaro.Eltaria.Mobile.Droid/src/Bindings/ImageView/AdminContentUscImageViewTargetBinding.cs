/*
 * Binds an admin post view model to an ImageView and shows a tinted subtype icon when the post
 * itself has no visible image. Each new value first clears any Glide request on the view. Only
 * when IsImageVisible is false does it load a local drawable picked from SubType and tint it with
 * the theme button color.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class AdminContentUscImageViewTargetBinding
        : MvxAndroidTargetBinding<Android.Widget.ImageView, AdminContentPostViewModel>
    {
        public AdminContentUscImageViewTargetBinding(Android.Widget.ImageView target)
            : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, AdminContentPostViewModel value)
        {
            if (target is not null && value is not null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

                // When IsImageVisible is true, the view is left cleared and nothing is loaded
                // here.
                if (!value.IsImageVisible)
                {
                    if (value.SubType != null)
                    {
                        // Subtypes other than the two handled cases load nothing, so the view
                        // stays empty but still gets the tint below.
                        switch (value.SubType)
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

                    // SrcIn keeps the drawable's transparent shape and replaces its colors with
                    // the theme color.
                    target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), Android.Graphics.PorterDuff.Mode.SrcIn);
                }
            }
        }
    }
}

/*
 * Picks the icon for a media-chooser button from a MediaType. The file, GIF and picture types each
 * load their own drawable by resource name, while the four empty types leave the view blank.
 */
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Core.ViewModels.Ugc;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MediaChooserImageViewTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, MediaType?>
    {
        public MediaChooserImageViewTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        protected override void SetValueImpl(Android.Widget.ImageView target, MediaType? value)
        {
            // A null type or target does nothing and keeps the previous icon.
            if (target != null && value != null)
            {
                // The clear runs before the switch, so the empty types, and any MediaType value
                // the switch does not list, end with no image rather than the icon of an earlier
                // value.
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

                if (value != null)
                {
                    switch (value.Value)
                    {
                        case MediaType.EMPTY:
                        case MediaType.EMPTY_ACTION:
                        case MediaType.EMPTY_VIDEO:
                        case MediaType.EMPTY_TEXT:
                            {
                                break;
                            }
                        case MediaType.File:
                            {
                                // ToDrawableResourceId is given the drawable's name as a string
                                // literal, so renaming that drawable is not caught at compile
                                // time.
                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("chat_add_doc_36dp".ToDrawableResourceId()).Into(target);
                                break;
                            }
                        case MediaType.Gif:
                            {
                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("chat_add_gif_36dp".ToDrawableResourceId()).Into(target);
                                break;
                            }
                        case MediaType.Pictures:
                            {
                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load("userpublishing_image_48dp".ToDrawableResourceId()).Into(target);
                                break;
                            }
                    }
                    
                }
            }
        }
    }
}

/*
 * Chooses the icon an ImageView shows for a search filter, keyed on the filter's facet name. For
 * network and display-type facets, the filter value is parsed to an enum and mapped to a bundled
 * drawable tinted with the theme's button colour. A channel facet loads the picture of the
 * matching user channel. A social network facet loads an untinted square drawable named after the
 * network. Any earlier Glide request on the view is cleared before the new icon is chosen, so the
 * previous image is dropped.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using System;
using System.Linq;


namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class FilterImageViewTargetBinding : MvxAndroidTargetBinding<global::Android.Widget.ImageView, FilterViewModel>
    {
        public FilterImageViewTargetBinding(global::Android.Widget.ImageView target) : base(target)
        {

        }

        /// <summary>
        /// Runs only when both the view and the filter are non-null. A null filter leaves the view
        /// exactly as it was, with no Clear.
        /// </summary>
        protected override void SetValueImpl(global::Android.Widget.ImageView target, FilterViewModel value)
        {
            if(target != null && value != null)
            {
                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);
                // For network facets the filter value is parsed case-insensitively; only Facebook
                // and Eltaria get an icon, and any other or unparsable value hides the view.
                if (value.FacetName == "targetNetwork")
                {
                    // Filter is an object, so it is turned into text with ToString before parsing.
                    // A numeric string such as "7" also parses, and it falls to the default branch
                    // unless it equals a defined member's value.
                    if(Enum.TryParse(value.Filter.ToString(),true, out SocialNetworkNameSdo targetNetwork))
                    switch (targetNetwork)
                    {
                        case SocialNetworkNameSdo.facebook:
                            target.Visibility = ViewStates.Visible;

                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load("social_network_content_facette_70dp".ToDrawableResourceId())
                                .Into(target);
                            // SrcIn keeps the icon's shape and repaints every opaque pixel in the
                            // theme's button colour. The same tint step follows every icon load in
                            // the two enum facets.
                            target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

                            break;
                        case SocialNetworkNameSdo.eltaria:
                            target.Visibility = ViewStates.Visible;

                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load("eltaria_content_facette_70dp".ToDrawableResourceId())
                                .Into(target);
                            target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);

                            break;
                        default:
                            // Parsed networks other than the two listed hide the view.
                            target.Visibility = ViewStates.Gone;
                            break;
                    }
                    else
                    {
                        target.Visibility = ViewStates.Gone;
                    }
                }else if(value.FacetName == "displayType")
                {
                    // Display types use the same case-insensitive parse and tint scheme, mapping
                    // four post display types to icons. Any other type, or text that does not
                    // parse, hides the view.
                    if (Enum.TryParse(value.Filter.ToString(), true, out PostDisplayTypeSdo targetNetwork))
                        switch (targetNetwork)
                        {
                            case PostDisplayTypeSdo.UgcLink:
                                target.Visibility = ViewStates.Visible;

                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                        .Load("web_link_facette_70dp".ToDrawableResourceId())
                                        .Into(target);
                                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                                break;
                            case PostDisplayTypeSdo.News:
                                target.Visibility = ViewStates.Visible;

                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                        .Load("new_content_facette_70dp".ToDrawableResourceId())
                                        .Into(target);
                                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                                break;

                            case PostDisplayTypeSdo.UgcIdea:
                                target.Visibility = ViewStates.Visible;

                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                        .Load("idea_facette_70dp".ToDrawableResourceId())
                                        .Into(target);
                                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                                break;

                            case PostDisplayTypeSdo.UgcFacebook:
                                target.Visibility = ViewStates.Visible;

                                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                        .Load("facebook_facette_70dp".ToDrawableResourceId())
                                        .Into(target);
                                target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                                break;
                            default:
                                target.Visibility = ViewStates.Gone;
                                break;
                        }
                    else
                    {
                        target.Visibility = ViewStates.Gone;
                    }
                }else if(value.FacetName == "channels")
                {
                    // The filter text must be a GUID. It is matched against the Id of each channel
                    // in the app's UserChannels, and the first match wins.
                    if (Guid.TryParse(value.Filter.ToString(), out Guid channelId))
                    {
                        var channel = EltariaApp.Instance.UserChannels.FirstOrDefault(c => c.Id == channelId);
                        // If the text is not a GUID or no user channel has that Id, visibility is
                        // left unchanged and the view stays empty after the Clear.
                        if(channel != null)
                        {
                            target.Visibility = ViewStates.Visible;
                            // The theme tint that other facets set would otherwise stay on this
                            // view and recolour the channel picture.
                            target.ClearColorFilter();
                            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                                .Load(channel.ChannelPictureUrl)
                                .Into(target);
                        }
                    }                  
                }else if(value.FacetName == "socialNetwork")
                {
                    // The parsed member's name becomes part of the drawable name; for example,
                    // facebook gives "facebooksquare". Text that does not parse changes nothing
                    // beyond the Clear.
                    if (Enum.TryParse(value.Filter.ToString(), true, out SocialNetworkNameSdo socialNetworkTarget))
                    {
                        target.Visibility = ViewStates.Visible;
                        target.ClearColorFilter();
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                            .Load($"{socialNetworkTarget}square".ToDrawableResourceId())
                            .Into(target);
                    }
                }
            }
        }


    }
}

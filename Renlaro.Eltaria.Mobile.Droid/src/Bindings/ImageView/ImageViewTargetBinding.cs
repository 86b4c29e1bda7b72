/*
 * Defines MvvmCross Android target bindings that turn bound view-model values into how an
 * ImageView or share button looks: a loaded picture, a bundled drawable, a shaped background or a
 * color filter. Each class stands alone, and MvvmCross calls its SetValueImpl whenever the bound
 * source value changes. Each call writes straight to the view, and the only state kept between
 * calls is the shared color cache used by the tint binding. Remote and bundled images go through
 * GlideHelper for the current fragment or a default context, while icons are tinted with
 * ThemeService colors or with colors carried by the value. Several bindings build resource names
 * from strings and resolve them through the ToDrawableResourceId, ToColorResourceId and
 * ToXmlResourceId extensions, so drawable and color names must keep matching those patterns.
 */
using System;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Post;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Social;
using Bitmap = Android.Graphics.Bitmap;
using PorterDuff = Android.Graphics.PorterDuff;
using Request = Bumptech.Glide.Request;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    /// <summary>
    /// Shows a user's profile picture, cropped to a circle, for a nullable user id; a null id
    /// leaves the view empty.
    /// </summary>
    public class UserImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding<Android.Widget.ImageView, Guid?>
    {
        #region CONSTRUCTORS

        public UserImageViewTargetBinding(Android.Widget.ImageView target) : base(target) { }

        #endregion

        #region METHODES

        protected override void SetValueImpl(Android.Widget.ImageView target, Guid? value)
        {
            // Clearing first cancels any Glide load still pending for this view, so a slower
            // earlier request, for example from a recycled row, can't overwrite the new picture;
            // with a null id this is also what empties the view.
            GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Clear(target);

            if (value.HasValue)
            {
                // The CDN service turns the user id into the URL of the extra-small profile image;
                // if that load fails, the ic_photo_user placeholder is shown instead.
                var imageUrl = ImageCdnService.Instance.GetUserProfileImage(value.Value, MediaSize.XSmall);

                GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context)
                    .Load(imageUrl)
                    .Apply(new Request.RequestOptions()
                        .CircleCrop()
                        .Error(Resource.Drawable.ic_photo_user))
                    .Into(target);
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Maps a login-provider enum value to its small bundled logo drawable.
    /// </summary>
    public class AccessProviderTypeImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS
       
        public AccessProviderTypeImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(AccessProviderTypeSdo);

        #endregion

        #region METHODES

        /// <summary>
        /// The unboxing cast runs before the view check and needs a non-null AccessProviderTypeSdo
        /// value; any enum member without a case below leaves the image unchanged.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            var imageView = target as Android.Widget.ImageView;
            var itemType  = (AccessProviderTypeSdo) value;

            if (imageView == null) return;

            switch (itemType)
            {
                case AccessProviderTypeSdo.Facebook:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.fb20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.Twitter:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.tw20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.LinkedIn:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.ld20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.WeChat:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.wx20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.Google:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.gp20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.Weibo:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.wb20).Into(imageView);
                    break;
                case AccessProviderTypeSdo.Qone18:
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imageView.Context).Load(Resource.Drawable.ic_18years).Into(imageView);
                    break;
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Gives an ImageView a shape background whose fill color comes from the bound string.
    /// </summary>
    public class BackgroundColoredShapeImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        #region CONSTRUCTORS

        public BackgroundColoredShapeImageViewTargetBinding(Android.Widget.ImageView target) : base(target) { }

        #endregion

        #region METHODES

        /// <summary>
        /// The value is expected as two parts joined by a colon: for "a:b", Split yields "a", the
        /// XML shape resource name, and "b", the color text passed to ToColor. The background set
        /// from the first part must be a GradientDrawable, because the next line casts it to call
        /// SetColor.
        /// </summary>
        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            var itemInfo = value.Split(':');
            target.SetBackgroundResource(itemInfo[0].ToXmlResourceId()); // shape
            ((Android.Graphics.Drawables.GradientDrawable)target.Background).SetColor(itemInfo[1].ToColor()); // color
        }

        #endregion
    }
    
    /// <summary>
    /// Tints an ImageView with a color given as text, using SrcIn so only the opaque pixels of the
    /// image take the color.
    /// </summary>
    public class ColorFilterImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public ColorFilterImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.ImageView);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            var imgView  = target as Android.Widget.ImageView;
            var colorStr = value as string;

            // A null, empty or blank string, or a target that isn't an ImageView, leaves the
            // current filter untouched.
            if (imgView != null && colorStr.IsNotNullOrWhiteSpace())
            {
                try
                {
                    // Color.ParseColor accepts forms such as "#RRGGBB", "#AARRGGBB" or a few color
                    // names, so "#FF0000" becomes opaque red; any other text throws
                    // IllegalArgumentException, which the catch swallows so the previous tint
                    // stays.
                    var androidColor = Android.Graphics.Color.ParseColor(colorStr);
                    imgView.SetColorFilter(androidColor, Android.Graphics.PorterDuff.Mode.SrcIn);
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Chooses the thumbnail for a media attachment: image attachments show their preview, and
    /// every other type shows a bundled icon tinted with the theme's button color.
    /// </summary>
    public class MediaTypeImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding<Android.Widget.ImageView, MediaFileViewModel>
    {
        #region CONSTRUCTORS

        public MediaTypeImageViewTargetBinding(Android.Widget.ImageView target) : base(target) { }

        #endregion

        #region METHODES

        protected override void SetValueImpl(Android.Widget.ImageView target, MediaFileViewModel value)
        {
            // A null media item leaves whatever the view showed before.
            if (value == null)
            {
                return;
            }
            switch (value.Type)
            {
                case SocialItemRelatedMediaTypeSdo.Image:
                    {
                        // Only images load from the network; CenterInside scales the preview down
                        // to fit inside the view without cropping it.
                        GlideHelper.WithCurrentFragmentOrDefaultContext(target.Context).Load(value.PreviewUrl)
                            .Apply(new Request.RequestOptions()
                                .CenterInside()).Into(target);
                        break;
                    }
                // YouTube and Vimeo share the same play-arrow icon.
                case SocialItemRelatedMediaTypeSdo.YouTube:
                case SocialItemRelatedMediaTypeSdo.Vimeo:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.ic_outline_play_arrow_24px, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
                case SocialItemRelatedMediaTypeSdo.Pdf:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.ic_news_genial20, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
                case SocialItemRelatedMediaTypeSdo.Infogram:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.ic_info_20, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
                case SocialItemRelatedMediaTypeSdo.IssueMaker:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.issuemaker, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
                case SocialItemRelatedMediaTypeSdo.Piktochart:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.piktochart, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
                // Any type without its own case, including ones added to the enum later, falls
                // back to the globe icon.
                default:
                    {
                        target.SetImageDrawable(ResourcesCompat.GetDrawable(target.Context.Resources, Resource.Drawable.ic_globe, null));
                        target.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        break;
                    }
            }
        }

        #endregion
    }

    
    /// <summary>
    /// Picks the selector background of a share or like button from the social network and the
    /// button type.
    /// </summary>
    public class SocialNetworkButtonBackgroundImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public SocialNetworkButtonBackgroundImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.Button);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            try
            {
                var view      = target as ShareButtonView;
                
                // Mobile share buttons keep their layout background, so they are skipped before
                // the cast to SocialNetworkButtonViewModel.
                if (value is MobileShareButtonViewModel) return;
                
                var viewModel = value as SocialNetworkButtonViewModel;

                if (view == null || viewModel == null || viewModel.IsEmpty) return;

                // The default Facebook page button also keeps its existing background.
                if (viewModel.Network == SocialNetworkNameSdo.FBPageDefault) return;

                // The resource name is built from the lower-cased network name: for the Campaign
                // network, type Root gives "selector_campaign_button", and any other type,
                // including a null Type, gives "selector_campaign_button_like".
                switch (viewModel.Type)
                {
                    case SocialButtonTypeSdo.Root:
                        view.SetBackgroundResource(($"selector_{viewModel.Network.ToString().ToLowerInvariant()}_button").ToDrawableResourceId());
                        break;
                    default:
                        view.SetBackgroundResource(($"selector_{viewModel.Network.ToString().ToLowerInvariant()}_button_like").ToDrawableResourceId());
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in the steps above is reported to the app logger and
                // swallowed, so a bad value leaves the view as it was at that moment instead of
                // breaking the binding.
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Sets a share or like button's icon, visibility, enabled flag, tint and Planned/Done flags
    /// from its view model; each branch sets these together so a recycled button doesn't keep an
    /// earlier button's state.
    /// </summary>
    public class SocialNetworkButtonImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public SocialNetworkButtonImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.ImageView);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            var button      = target as ShareButtonView;
            
            // Mobile share view models are handled only for MoreNetworks, which shows the generic
            // share-more icon tinted with the theme button color; other mobile share types return
            // without touching the view.
            if (value is MobileShareButtonViewModel mobileShareButtonViewModel)
            {
                if (mobileShareButtonViewModel.MobileShareType == MobileShareButtonType.MoreNetworks)
                {
                    button.Visibility = Android.Views.ViewStates.Visible;
                    button.Enabled    = true;
                    button.SetImageDrawable(ContextCompat.GetDrawable(AndroidService.Instance.Context, Resource.Drawable.ic_share_more_24dp));
                    button.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    button.Planned = false;
                    button.Done    = false;
                    return;
                }

                return;
            }
            
            var viewModel = value as SocialNetworkButtonViewModel;
            if (button == null || viewModel == null || viewModel.IsEmpty) return;

            // The icon name follows the network and button type: Campaign with type Root resolves
            // "social_campaign_share_24dp", and any other or missing type resolves
            // "social_campaign_like_24dp".
            var drawableId = viewModel.Type != null && viewModel.Type.Value == SocialButtonTypeSdo.Root
                ? $"social_{viewModel.Network.ToString().ToLowerInvariant()}_share_24dp".ToDrawableResourceId()
                : $"social_{viewModel.Network.ToString().ToLowerInvariant()}_like_24dp".ToDrawableResourceId();

            // The view's Id becomes the drawable resource id, so two buttons for the same network
            // and type end up with the same Id.
            button.Id = drawableId;
            button.SetImageDrawable(ContextCompat.GetDrawable(AndroidService.Instance.Context, drawableId));
            
            // The default Facebook page and Campaign buttons don't use the scheduled/on/off
            // states: when disabled they are removed from the layout with Gone, and when enabled
            // they are shown neutral, tinted with the campaign network color or the theme button
            // color.
            if (viewModel.Network == SocialNetworkNameSdo.FBPageDefault || viewModel.Network == SocialNetworkNameSdo.Campaign)
            {
                if (!viewModel.IsEnabled)
                {
                    button.Visibility = Android.Views.ViewStates.Gone;
                    return;
                }

                button.Visibility = Android.Views.ViewStates.Visible;
                button.Enabled    = true;
                button.Planned    = false;
                button.Done       = false;
                if (viewModel.Network == SocialNetworkNameSdo.Campaign)
                {
                    button.SetColorFilter(viewModel.Network.Value.GetSocialNetworkColor(), PorterDuff.Mode.SrcIn);
                }
                else
                {
                    button.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                }

                return;
            }

            // Other networks stay visible when disabled, greyed out with the theme's disabled
            // color and not clickable.
            if (!viewModel.IsEnabled)
            {
                button.Visibility = Android.Views.ViewStates.Visible;
                button.Enabled    = false;
                button.SetColorFilter(ThemeService.Instance.ButtonDisabledColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                button.Planned = false;
                button.Done    = false;
                return;
            }

            // For an enabled button, the state decides the flags and tint.
            switch (viewModel.State)
            {
                // A scheduled button is marked Planned; it stays clickable for every type except
                // Share.
                case SocialButtonStateSdo.SCHEDULED:
                    button.Visibility = Android.Views.ViewStates.Visible;
                    button.Enabled    = viewModel.Type != SocialButtonTypeSdo.Share;
                    button.SetColorFilter(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    button.Planned = true;
                    button.Done    = false;
                    break;
                // OFF changes only visibility and flags and sets no color filter, so the view
                // keeps the tint it already had.
                case SocialButtonStateSdo.OFF:
                    button.Visibility = Android.Views.ViewStates.Visible;
                    button.Enabled    = true;
                    button.Done       = false;
                    button.Planned    = false;
                    break;
                case SocialButtonStateSdo.ON:
                    button.Visibility = Android.Views.ViewStates.Visible;
                    button.Enabled    = true;
                    button.Done       = true;
                    button.Planned    = false;
                    button.SetColorFilter(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    break;
                // Any state not listed above is shown the same way as ON.
                default:
                    button.Visibility = Android.Views.ViewStates.Visible;
                    button.Enabled    = true;
                    button.Done       = true;
                    button.Planned    = false;
                    button.SetColorFilter(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
                    break;
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Tints an ImageView with a color resource chosen by name, and caches the resolved color.
    /// </summary>
    public class TintResourcesImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        #region CONSTRUCTORS

        public TintResourcesImageViewTargetBinding(Android.Widget.ImageView target) : base(target) { }

        #endregion

        #region METHODS

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                Android.Graphics.Color color;

                // The global cache is keyed by resource name, so the resource lookup through
                // ContextCompat happens once per name, and later bindings with the same name reuse
                // the cached Color.
                if (!GlobalCache.ColorsCache.TryGet(value, out color))
                {
                    color = new Android.Graphics.Color(ContextCompat.GetColor(AndroidService.Instance.Context, value.ToColorResourceId()));
                    GlobalCache.ColorsCache.Add(value, color);
                }

                target.SetColorFilter(color, PorterDuff.Mode.SrcIn);
            }
        }

        protected override bool ShouldSkipSetValueForViewSpecificReasons(Android.Widget.ImageView target, string value)
        {
            return target.IsAttachedToWindow;
        }

        #endregion
    }
    
    /// <summary>
    /// Styles a campaign pictogram: fills and outlines the view's GradientDrawable background and
    /// loads the campaign picture into it.
    /// </summary>
    public class CampaignImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public CampaignImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.TextView);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            var imageView  = (Android.Widget.ImageView) target;
            var viewModel = value as CampaignSdo;
            // A null background casts to null, which is why each background call below uses ?.; a
            // background of any other drawable type fails this cast.
            var background = (Android.Graphics.Drawables.GradientDrawable) imageView.Background;

            // A value that isn't a CampaignSdo leaves the view unchanged.
            if (viewModel != null)
            {
                var color  = viewModel.ColorHeader;
                var imgurl = viewModel.PictoUrl;

                // The compare and figvideo types always use fixed colors and bundled pictures;
                // every other type uses the campaign's own header color and picture URL.
                switch (viewModel.Type)
                {
                    case TypeCampaignSdo.compare:
                        // GradientDrawable.SetStroke takes the stroke width in pixels, here 12,
                        // and the outline uses the same color as the fill.
                        background?.SetStroke(12, Android.Graphics.Color.ParseColor("#f17a73"));
                        background?.SetColor(Android.Graphics.Color.ParseColor("#f17a73"));
                        GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context).Load(Resource.Drawable.shotgne).Into(imageView);
                        break;
                    case TypeCampaignSdo.figvideo:
                        background?.SetStroke(12, Android.Graphics.Color.ParseColor("#eb251b"));
                        background?.SetColor(Android.Graphics.Color.ParseColor("#eb251b"));
                        GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context).Load(Resource.Drawable.bysgen).Into(imageView);
                        break;
                    default:
                        // ColorHeader goes to Color.ParseColor, which throws
                        // IllegalArgumentException for text it can't parse; a missing or blank
                        // color falls back to the fixed default below.
                        if (color.IsNotNullOrWhiteSpace())
                        {
                            background?.SetStroke(12, Android.Graphics.Color.ParseColor(color));
                            background?.SetColor(Android.Graphics.Color.ParseColor(color));
                        }
                        else
                        {
                            background?.SetStroke(12, Android.Graphics.Color.ParseColor("#67BD52"));
                            background?.SetColor(Android.Graphics.Color.ParseColor("#67BD52"));
                        }

                        // If there is no picture URL, the bundled officialCampaign drawable is
                        // shown.
                        if (imgurl.IsNotNullOrWhiteSpace())
                        {
                            GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context).Load(imgurl).Into(imageView);
                        }
                        else
                        {
                            GlideHelper.WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context).Load(Resource.Drawable.officialCampaign).Into(imageView);
                        }
                        break;
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Shows a bundled drawable chosen by its resource name.
    /// </summary>
    public class LocalImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        #region CONSTRUCTORS

        public LocalImageViewTargetBinding(Android.Widget.ImageView target) : base(target) { }

        #endregion

        #region METHODES

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            if (value.IsNotNullOrWhiteSpace())
            {
                target.SetImageResource(value.ToDrawableResourceId());
                return;
            }

            // Resource id 0 isn't a real resource, so the view is left with no image when the name
            // is null, empty or blank.
            target.SetImageResource(0);
        }
        
        #endregion
    }
    
    /// <summary>
    /// Shows a post's quiz badge, or hides the view when the post has no quiz badge.
    /// </summary>
    public class QuizzBadgeImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public QuizzBadgeImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.ImageView);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            var imgView  = (Android.Widget.ImageView) target;
            var viewModel = (EltariaPostSdo) value;

            // A null post changes nothing, not even visibility; a value of any other type makes
            // the direct cast above throw.
            if (viewModel != null)
            {
                // The view is shown only when the quiz info exists and has a non-blank badge URL;
                // otherwise it is set to Gone so it takes no space in the layout.
                if (viewModel.QuizzInfos != null && viewModel.QuizzInfos.BadgeImage.IsNotNullOrWhiteSpace())
                {
                    imgView.Visibility = Android.Views.ViewStates.Visible;
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imgView.Context).Load(viewModel.QuizzInfos.BadgeImage).Into(imgView);
                }
                else
                {
                    imgView.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// Same as the quiz badge binding, but reads the post's poll badge.
    /// </summary>
    public class PollBadgeImageViewTargetBinding : MvvmCross.Platforms.Android.Binding.Target.MvxAndroidTargetBinding
    {
        #region CONSTRUCTORS

        public PollBadgeImageViewTargetBinding(object target) : base(target) { }

        #endregion

        #region PROPERTIES

        public override Type TargetType => typeof(Android.Widget.ImageView);

        #endregion

        #region METHODS

        protected override void SetValueImpl(object target, object value)
        {
            var imgView  = (Android.Widget.ImageView) target;
            var viewModel = (EltariaPostSdo) value;

            if (viewModel != null)
            {
                // A missing poll info or a blank badge URL hides the view with Gone; a null post
                // leaves it as it was.
                if (viewModel.PollInfos != null && viewModel.PollInfos.BadgeImage.IsNotNullOrWhiteSpace())
                {
                    imgView.Visibility = Android.Views.ViewStates.Visible;
                    GlideHelper.WithCurrentFragmentOrDefaultContext(imgView.Context).Load(viewModel.PollInfos.BadgeImage).Into(imgView);
                }
                else
                {
                    imgView.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }

        #endregion
    }
}

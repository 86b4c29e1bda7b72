/*
 * A RecyclerView view holder for a default wall post card. The constructor finds the card's child
 * views and wires their click handlers, and Bind styles them from the bound PostMoblockViewModel.
 * When the post has media and an image URL, Bind submits a Glide load. Its success callback takes
 * gradient, text and button colours from the bitmap, recolours the card through InitLayoutDefault
 * and fades the image and gradients in. A failed load or an exception goes to ErrorProcess, which
 * falls back to default colours and hides the image and gradients. The colour state
 * (GradientColor, OverlayTextColor, BackgroundButtonColor, AudioBackgroundColor, AudioTextColor,
 * _setStroke) is written by that callback and read by InitLayoutDefault and
 * InitLayoutSocialActions, so it must be assigned before they run.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load.Resource.Gif;
using Google.Android.Material.Button;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Glide;
using Renlaro.Eltaria.Mobile.Droid.Presenters;
using Renlaro.Eltaria.Mobile.Droid.Views.Animations;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters.StaticBindableAdapter;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using System.Threading.Tasks;
using AndroidX.CoordinatorLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Home.Adapters.ViewHolders
{
    public class PostDefaultViewHolder : BasePostV2ViewHolder
    {

        #region Variables

        protected TextView _title;
        protected TextView _createLabel;
        protected TextView _description;
        protected ImageView _image;
        protected ImageView _iconNetwork;
        protected ImageView _iconMedia;
        protected View _gradient;
        protected View _footerGradient;
        protected View _middleGradient;
        protected View _descriptionBackground;
        protected TextView _pdfIcon;
        protected ImageButton _showMoreButton;
        protected MaterialButton _audioButton;
        /// <summary>
        /// When false, ResizeMainImage does nothing and a loaded image does not set the card height
        /// from the parent's width.
        /// </summary>
        private bool _shouldResizeHeight;

        #endregion

        #region Constructors

        public PostDefaultViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(handle, ownership)
        {
        }

        /// <summary>
        /// Each lookup returns null if the inflated layout lacks that id, which is why several of
        /// these views are null-checked before use. shouldResizeHeight defaults to true, and the
        /// category callback is passed to the base class.
        /// </summary>
        public PostDefaultViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet, System.Action<PostMoblockViewModel> _clickOnFirstCategory = null, bool shouldResizeHeight = true) : base(itemView, context, staticBindingSet, _clickOnFirstCategory)
        {
            _shouldResizeHeight = shouldResizeHeight;

            _image = itemView.FindViewById<ImageView>(Resource.Id.post_main_image);
            if(_image != null)
            {
                // Unsubscribing before subscribing leaves a single AnimateImageOnClick handler on
                // the image.
                _image.Click -= new System.EventHandler(AnimateImageOnClick);
                _image.Click += new System.EventHandler(AnimateImageOnClick);
            }
            
            _iconMedia = itemView.FindViewById<ImageView>(Resource.Id.post_default_icon_media);
            _gradient = itemView.FindViewById<View>(Resource.Id.post_gradient);
            _middleGradient = itemView.FindViewById<View>(Resource.Id.post_middle_gradient);
            _footerGradient = itemView.FindViewById<View>(Resource.Id.post_footer_gradient);
            _userLabel = itemView.FindViewById<TextView>(Resource.Id.post_user);
            _userImage = itemView.FindViewById<View>(Resource.Id.post_avatar);
            _createLabel = itemView.FindViewById<TextView>(Resource.Id.post_date);
            _separatorLabel = itemView.FindViewById<TextView>(Resource.Id.post_separator);
            _title = itemView.FindViewById<TextView>(Resource.Id.post_default_title);
            _description = itemView.FindViewById<TextView>(Resource.Id.post_default_description);
            _descriptionBackground = itemView.FindViewById<View>(Resource.Id.post_default_description_background);
            _iconNetwork = itemView.FindViewById<ImageView>(Resource.Id.post_default_icon_network);
            _firstCategoryLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.post_default_category_layout);
            if(_firstCategoryLayout != null)
            {
                _firstCategoryLayout.Click -= new System.EventHandler(ActionClickOnFirstCategory);
                _firstCategoryLayout.Click += new System.EventHandler(ActionClickOnFirstCategory);
            }

            _campaignLayout = itemView.FindViewById<RelativeLayout>(Resource.Id.post_default_campaign_layout);

            _campaignViewBorder =
                itemView.FindViewById<View>(Resource.Id.post_default_category_campaign_border);
            _socialActions = itemView.FindViewById<SocialActionsV2View>(Resource.Id.post_social_actions);
            _showMoreButton = itemView.FindViewById<ImageButton>(Resource.Id.post_default_show_more_action_layout);

            // The header's show-more frame gets a circular background in the theme's post
            // background colour.
            var headerMoreLayout = itemView.FindViewById<FrameLayout>(Resource.Id.post_default_show_more_header_layout);
            if(headerMoreLayout != null)
            {
                headerMoreLayout.Background = ThemeHelper.GetCircleDrawable(ThemeService.Instance.PostBackgroundColor.ToAndroidColor());
            }
            _pdfIcon = itemView.FindViewById<TextView>(Resource.Id.post_pdf_indicator);
            _audioButton = itemView.FindViewById<MaterialButton>(Resource.Id.post_default_llButton);
        }



        #endregion

        #region Layouts
        /// <summary>
        /// Shows an animated copy of the image over the list. ItemView's fourth ancestor is taken
        /// as the container for the copy, and the activity's coordinator layout (mainlayout) gives
        /// the full height. If either is missing, or there is no image, nothing happens.
        /// </summary>
        private void AnimateImageOnClick(object sender, EventArgs e){
            if(!(ItemView?.Parent?.Parent?.Parent?.Parent is ViewGroup recyclerView &&
                AndroidService.Instance.CurrentTopActivity?.Activity?.FindViewById<CoordinatorLayout>(Resource.Id.mainlayout) is ViewGroup coordinatorLayout &&
                ItemView != null)|| _image == null){
                return;
            }

            var duplicated = new ImageView(ItemView.Context);
            duplicated.Alpha = 0;
            duplicated.SetScaleType(ImageView.ScaleType.CenterCrop);
            duplicated.SetImageDrawable(_image.Drawable);
            // The copy starts invisible and has the card's own height, so it lines up over the
            // card before it animates.
            duplicated.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ItemView.Height);
            recyclerView.AddView(duplicated);

            // paddingHeight is the part of the coordinator outside the container, and
            // paddingMarginTop is 35dp in pixels. For example, density 2 gives 70px; a 2000px
            // coordinator over an 1800px container gives 200; a card at screen y 900 then places
            // the copy at y 900 - 200 - 70 = 630.
            var fullHeight = coordinatorLayout.MeasuredHeight;
            var paddingHeight = fullHeight -  recyclerView.MeasuredHeight;            
            var paddingMarginTop = (int)System.Math.Round(35  * ItemView.Context.Resources.DisplayMetrics.Density);
            int[] location = new int[2];
            ItemView.GetLocationOnScreen(location);
            duplicated.SetX(0);
            duplicated.SetY(location[1] - paddingHeight - paddingMarginTop);

            Animations.Animations.ViewHolderTranslateY(duplicated, ItemView, 0, 300);
        }

        /// <summary>
        /// SetDefaultColors runs before InitLayoutDefault, so the colouring pass uses whatever
        /// colours it sets rather than those from an earlier image. The image and all three
        /// gradients are then hidden.
        /// </summary>
        protected void ErrorProcess()
        {
            SetDefaultColors();
            InitLayoutDefault();
            if(_image != null){
                _image.Visibility = ViewStates.Gone;
            }
            SetGradientsVisibility(ViewStates.Gone);
        }

        /// <summary>
        /// Applies the current OverlayTextColor to the date, separator, title, description, user
        /// label and network icon. The media icon is always white on a fixed colour resource, and
        /// the audio button uses AudioBackgroundColor and AudioTextColor. Bind and the image
        /// callback both call this, so the audio click handler is removed before being added again.
        /// It ends with InitLayoutSocialActions, which reads the same colour state.
        /// </summary>
        protected virtual void InitLayoutDefault()
        {
            _createLabel?.SetTextColor(OverlayTextColor);
            _separatorLabel?.SetTextColor(OverlayTextColor);
            _title?.SetTextColor(OverlayTextColor);
            _description?.SetTextColor(OverlayTextColor);

            if (_iconMedia != null)
            {
                _iconMedia.SetColorFilter(Color.White);
                _iconMedia.Background = ThemeHelper.GetCircleDrawable(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.post_default_header_media_background_color)));
            }
            
            _userLabel?.SetTextColor(OverlayTextColor);
            
            _iconNetwork?.SetColorFilter(OverlayTextColor);

            if (_audioButton != null)
            {
                ThemeHelper.FormatMaterialButtonWithDrawable(_audioButton, AudioBackgroundColor, AudioTextColor);
                _audioButton.Click -= new System.EventHandler(AudioButton_Click);
                _audioButton.Click += new System.EventHandler(AudioButton_Click);
            }
            
            InitLayoutSocialActions();
        }

        #endregion

        #region Bind

        /// <summary>
        /// base.Bind runs first, then the card is coloured with the current state. The description
        /// and its background are hidden on every bind because ShowMoreClick toggles them and
        /// holders are reused.
        /// </summary>
        public override void Bind()
        {
            try
            {
                base.Bind();
                InitLayoutDefault();
                _description.Visibility = ViewStates.Gone;
                _descriptionBackground.Visibility = ViewStates.Gone;

                if (DataContext is PostMoblockViewModel context)
                {
                    // The fallback drawable follows dark mode and serves both as the immediate
                    // image and as the Glide placeholder.
                    var defaultImage = EltariaApp.Instance.IsInDarkMode ? Resource.Drawable.background_empty_fallback_dark : Resource.Drawable.background_empty_fallback;
                    // A null Medias chain counts as zero. Such posts get no image, no gradients,
                    // default colours and a wrap_content card. Returning here also skips the PDF
                    // indicator step at the end.
                    if ((context?.Medias?.Medias?.Count ?? 0) == 0)
                    {
                        _image.Visibility = ViewStates.Gone;
                        SetGradientsVisibility(ViewStates.Gone);
                        SetDefaultColors();
                        InitLayoutDefault();
                        ItemView.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                        return;
                    }
                    // With an empty URL, or with no _gradient view, no load is started and the
                    // image keeps its current state.
                    var imageUrl = context?.ImageUrl;
                    if (imageUrl.IsNotNullOrEmpty())
                    {
                        // Load Image Wall Post
                        if (_gradient != null)
                        {
                            // Clearing the view first drops its earlier Into load; a submitted load
                            // of an earlier post is left unpainted by the callbacks below.
                            GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Clear(_image);
                            // Gradients are made transparent and the image and gradients are faded
                            // out with 0, then the fallback is shown, so a recycled card does not
                            // show the previous post's picture or colours while loading.
                            _gradient.SetBackgroundColor(Color.Transparent);
                            _middleGradient.SetBackgroundColor(Color.Transparent);
                            _footerGradient.SetBackgroundColor(Color.Transparent);
                            Animations.Animations.FadeOut(_image, 0);
                            Animations.Animations.FadeOut(_gradient, 0);
                            Animations.Animations.FadeOut(_middleGradient, 0);
                            Animations.Animations.FadeOut(_footerGradient, 0);
                            _image.SetImageResource(defaultImage);

                            // Submit, rather than Into, makes Glide deliver the resource to the
                            // listener. The first lambda handles failure and the second handles
                            // success.
                            GlideHelper
                                .WithCurrentFragmentOrDefaultContext(_image.Context)
                                .Load(context.ImageUrl)
                                .Placeholder(defaultImage)
                                .Listener(new GlideRequestListenerObject(() =>
                                {
                                    // The holder may have been rebound to another post before
                                    // Glide answers. A result whose context is no longer the
                                    // DataContext is dropped.
                                    if (!ReferenceEquals(DataContext, context))
                                        return;
                                    AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Default V2 - Didn't load image"));
                                    ErrorProcess();
                                },
                                obj =>
                                {
                                    try
                                    {
                                        if (!ReferenceEquals(DataContext, context))
                                            return;
                                        if(obj != null){
                                            var bitmap = obj.GetBitmapForCell();

                                            if (bitmap != null)
                                            {
                                                // .Result blocks the calling thread until the colour
                                                // extraction finishes. colors[0] becomes the
                                                // gradient colour and colors[1] the proposed text
                                                // colour.
                                                int[] colors = Task.Run(() => ImageHelper.GetBackgroundAndTextColors(bitmap)).Result;

                                                GradientColor = new Color(colors[0]);
                                                _gradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, .7, 0.4, 0);
                                                _middleGradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, 1, 0.9, 0.7);
                                                _footerGradient.Background = ThemeHelper.GetDetailledGradientFromColor(GradientColor, 1, 1, 1);
                                                // A zero image height is what HandleException leaves
                                                // behind, so a successful load restores the 400dp
                                                // height here.
                                                if (_image.LayoutParameters.Height == 0)
                                                {
                                                    ResizeMainImage(toZeroHeight: false);
                                                }
                                                if (_shouldResizeHeight)
                                                {
                                                    // Makes the card as tall as its parent is wide.
                                                    // Without a parent, the current height is kept.
                                                    ItemView.LayoutParameters.Height = (ItemView.Parent as ViewGroup)?.MeasuredWidth ?? ItemView.LayoutParameters.Height;
                                                }
                                                // The top gradient takes 20% of the height left
                                                // after the social actions, footer and middle
                                                // gradients. For example, (1080 - 150 - 200 - 200) *
                                                // 0.2 gives 106px.
                                                _gradient.LayoutParameters.Height = (int)((ItemView.LayoutParameters.Height - _socialActions.MeasuredHeight - _footerGradient.MeasuredHeight - _middleGradient.MeasuredHeight) * .2);

                                                OverlayTextColor = new Color(colors[1]);
                                                _setStroke = false;
                                                // Only pure white or pure black text is kept. White
                                                // text gets a button background 15% darker than the
                                                // gradient, and black text one 15% lighter.
                                                if (OverlayTextColor == Color.White)
                                                {
                                                    BackgroundButtonColor = ImageHelper.GetDarkerColor(GradientColor, 0.15f);
                                                }
                                                else if (OverlayTextColor == Color.Black)
                                                {
                                                    BackgroundButtonColor = ImageHelper.GetLighterColor(GradientColor, 0.15f);
                                                }
                                                else
                                                {
                                                    // Any other text colour is replaced by the theme's
                                                    // post header colours, and _setStroke makes
                                                    // InitLayoutSocialActions outline the show-more
                                                    // button.
                                                    OverlayTextColor = ThemeService.Instance.PostHeaderForegroundColor.ToAndroidColor();
                                                    BackgroundButtonColor = ThemeService.Instance.PostHeaderBackgroundColor.ToAndroidColor();
                                                    _setStroke = true;
                                                }
                                                
                                                var colorsFromBrigthness = ImageHelper.GetColorsFromBrightness(GradientColor);
                                                AudioBackgroundColor = new Color(colorsFromBrigthness[0]);
                                                AudioTextColor = new Color(colorsFromBrigthness[1]);


                                                // A GIF is loaded again with Into so it animates in
                                                // the view, while other images use the extracted
                                                // bitmap directly.
                                                if(obj is GifDrawable) {
                                                    GlideHelper.WithCurrentFragmentOrDefaultContext(_image.Context).Load(context.ImageUrl).Into(_image);
                                                } else {
                                                    _image.SetImageBitmap(bitmap);
                                                }
                                                Animations.Animations.FadeIn(_image, 300);
                                                Animations.Animations.FadeIn(_gradient, 300);
                                                Animations.Animations.FadeIn(_footerGradient, 300);
                                                Animations.Animations.FadeIn(_middleGradient, 300);

                                                // Runs after all colour fields are set, so the
                                                // labels, audio button and show-more button pick up
                                                // the colours taken from this image.
                                                InitLayoutDefault();
                                                bitmap = null;
                                            }
                                            else
                                            {
                                                AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Default V2 - bitmap is null"));
                                                ErrorProcess();
                                            }
                                        }else {
                                            AppLogger.Instance.TrackException(new ArgumentNullException("GlideRequestListenerWallV2 - Default V2 - obj is null"));
                                            ErrorProcess();
                                        }                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any exception inside the callback is logged and the card
                                        // falls back to ErrorProcess instead of being left half
                                        // styled.
                                        AppLogger.Instance.TrackException(ex);
                                        ErrorProcess();
                                    }
                                })).Submit();
                        }
                    }
                }
                // The PDF badge is styled and shown only when the bound post reports a native PDF,
                // and hidden otherwise, including when DataContext is not a PostMoblockViewModel.
                if(_pdfIcon != null){
                    if((DataContext as PostMoblockViewModel)?.IsPdfNativeIncluded ?? false){
                        ThemeHelper.FormatPdfIndicator(_pdfIcon);
                        _pdfIcon.Visibility = ViewStates.Visible;
                    }else{
                        _pdfIcon.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown outside the Glide callbacks, such as from base.Bind or a
                // missing view, end up here.
                HandleException(e);
            }
        }

        /// <summary>
        /// Visibility changes only when all three gradient views exist; otherwise none of them is
        /// touched.
        /// </summary>
        private void SetGradientsVisibility(ViewStates visibility)
        {
            if (_gradient != null && _middleGradient != null && _footerGradient != null)
            {
                _gradient.Visibility = visibility;
                _middleGradient.Visibility = visibility;
                _footerGradient.Visibility = visibility;
            }
        }

        /// <summary>
        /// Besides the fallback in ErrorProcess, the main image is collapsed to zero height. A
        /// later successful load detects that zero height and resizes it back.
        /// </summary>
        protected virtual void HandleException(Exception e) {
            AppLogger.Instance.TrackException(e);
            ErrorProcess();
            ResizeMainImage(toZeroHeight: true);
        }

        /// <summary>
        /// Clears the social actions background so the gradient shows through, and binds the
        /// reactions. The show-more button appears only when ShouldShowMoreButton is set and there
        /// is exactly one media; a null Medias compares unequal to 1 and hides it. If DataContext
        /// is not a PostMoblockViewModel, the method returns and the button keeps its previous
        /// state.
        /// </summary>
        protected override void InitLayoutSocialActions()
        {
            base.InitLayoutSocialActions();

            _socialActions?.SetBackgroundColor(Color.Transparent);

            if (_showMoreButton != null)
            {
                if (!(DataContext is PostMoblockViewModel context))
                    return;

                _socialActions?.BindReactions(context.SocialActionButtonsViewModel.Reactions);

                if (context.ShouldShowMoreButton && context.Medias?.Medias?.Count == 1)
                {
                    // The circle is filled with BackgroundButtonColor. With _setStroke, the icon
                    // tint and a 2px outline use the theme's ButtonsColor; otherwise the icon is
                    // tinted with OverlayTextColor.
                    var background = ThemeHelper.GetCircleDrawable(BackgroundButtonColor);
                    background.SetColor(BackgroundButtonColor);

                    if (_setStroke)
                    {
                        _showMoreButton.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                        background.SetStroke(2, ThemeService.Instance.ButtonsColor.ToAndroidColor());
                    }
                    else
                    {
                        _showMoreButton.SetColorFilter(OverlayTextColor);
                    }
                    _showMoreButton.Background = background;
                    _showMoreButton.Visibility = ViewStates.Visible;

                    // The description is prepared with the overlay text colour on a GradientColor
                    // background before ShowMoreClick reveals it.
                    _description?.SetTextColor(OverlayTextColor);
                    _descriptionBackground?.SetBackgroundColor(GradientColor);

                    // InitLayoutSocialActions runs on every bind and after every load, so the
                    // handler is removed first to keep one subscription.
                    _showMoreButton.Click -= new System.EventHandler(ShowMoreClick);
                    _showMoreButton.Click += new System.EventHandler(ShowMoreClick);
                }
                else
                {
                    _showMoreButton.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Does nothing when the image or ItemView is missing or resizing is disabled. Otherwise it
        /// either sets the image and the card to 400dp in pixels (for example 1000px at density
        /// 2.5) and shows the image, or sets the image height to zero, the card to wrap_content,
        /// and hides the image.
        /// </summary>
        void ResizeMainImage(bool toZeroHeight)
        {
            if (_image == null || ItemView == null || !_shouldResizeHeight)
                return;
            // Resize from 0 to 400dp
            else if (!toZeroHeight && _image.LayoutParameters.Height != 400)
            {
                _image.LayoutParameters.Height = (int)(400 * AndroidService.Instance.DisplayMetrics.Density);
                ItemView.LayoutParameters.Height = (int)(400 * AndroidService.Instance.DisplayMetrics.Density);
                _image.Visibility = ViewStates.Visible;
            }
            else
            {
                _image.LayoutParameters.Height = (int)(0 * AndroidService.Instance.DisplayMetrics.Density);
                ItemView.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                _image.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The current visibility of the description decides the direction: if it is gone, the
        /// description and its background fade in; otherwise they fade out. The audio button fades
        /// the opposite way, but only for posts whose ShouldDisplayPodcastBtn is true.
        /// </summary>
        private void ShowMoreClick(object sender, System.EventArgs e)
        {

            var context = DataContext as PostMoblockViewModel;

            if (_description?.Visibility == ViewStates.Gone)
            {
                _description?.AlphaFadeIn(300);
                _descriptionBackground?.AlphaFadeIn(300);
                if (context?.ShouldDisplayPodcastBtn ?? false){
                    _audioButton?.AlphaFadeOut(300);
                }
            }
            else
            {
                _description?.AlphaFadeOut(300);
                _descriptionBackground?.AlphaFadeOut(300);
                if (context?.ShouldDisplayPodcastBtn ?? false){
                    _audioButton?.AlphaFadeIn(300);
                }
            }
        }
        
        /// <summary>
        /// Native podcasts play directly, while other podcasts open the internal podcast detail
        /// with the post passed as the command parameter.
        /// </summary>
        private void AudioButton_Click(object sender, System.EventArgs e)
        {
            if (!(DataContext is PostMoblockViewModel context))
                return;

            if (context.IsNativePodcast){
                context.PlayPodcastCommand.Execute();
            }else{
                context.DoShowInternalPodcastDetailCommand.Execute(context);
            }
        }

        #endregion
    }
}

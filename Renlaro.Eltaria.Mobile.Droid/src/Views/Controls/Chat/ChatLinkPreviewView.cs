using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using Bumptech.Glide.Request;
using Bumptech.Glide.Load.Resource.Bitmap;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Platforms.Android.Binding.Target;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Chat
{
    /// <summary>
    /// A basic control for displaying a link preview for within a chat.
    /// Pops up when preview in link field.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.chat.ChatLinkPreviewView")]
    public class ChatLinkPreviewView : ConstraintLayout, View.IOnTouchListener
    {
        /// <summary>
        /// Raised from the gesture listener only when the touch listener set on RootLayout in Init
        /// feeds events to the detector.
        /// </summary>
        public event EventHandler PreviewClicked;
        public event EventHandler PreviewLongPressed;

        /// <summary>
        /// Gestures arrive through OnTouch on RootLayout, not through this view's own touch
        /// handling.
        /// </summary>
        private readonly GestureDetectorCompat _gestureDetector;
        private readonly ChatLinkPreviewViewGestureDetector _gestureListener;

        protected ChatLinkPreviewView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        /// <summary>
        /// Primary constructor.
        /// </summary>
        public ChatLinkPreviewView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The listener and detector are created before inflation, so they exist before Init
            // attaches the touch listener.
            _gestureListener = new ChatLinkPreviewViewGestureDetector();
            _gestureListener.OnLongPressDetected += OnLongPressDetected;
            _gestureListener.OnSingleTapConfirmedDetected += OnSingleTapConfirmedDetected;
            _gestureDetector = new GestureDetectorCompat(Context, _gestureListener);


            // Inflate attaches the layout to this view, and Init looks up the child views on the
            // returned root.
            var view = Inflate(context, Resource.Layout.view_chat_link_preview, this);
            Init(context, view);
        }
        private void OnLongPressDetected(object sender, EventArgs e)
        {
            PreviewLongPressed?.Invoke(this, new EventArgs());
        }

        private void OnSingleTapConfirmedDetected(object sender, EventArgs e)
        {
            PreviewClicked?.Invoke(this, new EventArgs());
        }

        public LinkPreviewViewModel ViewModel { get; set; }

        /// <summary>
        /// The root layout of the Extended Link Preview view.
        /// </summary>
        public ConstraintLayout RootLayout { get; set; }
        /// <summary>
        /// The loading circle shown when the page info (title, image, etc.) has not been yet retrieved
        /// </summary>
        public ProgressBar Loader { get; set; }
        /// <summary>
        /// Image to be displayed in the preview.
        /// </summary>
        public ImageView Image { get; set; }
        /// <summary>
        /// Preview Title.
        /// </summary>
        public TextView Title { get; set; }
        /// <summary>
        /// Preview Description.
        /// </summary>
        public TextView Description { get; set; }
        /// <summary>
        /// Preview Domain.
        /// </summary>
        public TextView Site { get; set; }
        /// <summary>
        /// The datetime of the message
        /// </summary>
        public TextView Time { get; set; }
        /// <summary>
        /// Failed icon shown when the message has failed
        /// </summary>
        public ImageView FailedIcon { get; set; }
        /// <summary>
        /// Acknowledgement icon shown at the final status of the message
        /// </summary>
        public ImageView AcknowledgementIcon { get; set; }

        /// <summary>
        /// Refresh the preview colors with the theme-defined colors to display outcoming messages.
        /// </summary>
        public void SetOutcomingColors()
        {
            //Root handles the message bubble
            RootLayout.SetBackgroundColor(ThemeService.Instance.ChatOutcomingMessageBackgroundColor.ToAndroidColor());
            //Title is only rendered as a link preview title is found.
            Title.FormatViewText(TypefaceStyle.Bold, 15);
            // Title keeps the bold 15 style and the foreground color in every color scheme; only
            // the colors differ.
            Title.SetTextColor(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
            //Description is only rendered as a link preview description is found.
            Description.FormatViewText(TypefaceStyle.Normal, 15);
            Description.SetTextColor(ThemeService.Instance.ChatOutcomingMessageForegroundColor.ToAndroidColor());
            Time.FormatViewTextDateTime();
            Time.SetTextColor(ThemeService.Instance.ChatOutcomingDateForegroundColor.ToAndroidColor());
            //Site label is always rendered, can be either the complete url, or the domain name (without url protocol and path).
            Site.FormatViewText(TypefaceStyle.Normal, 14);
            Site.SetTextColor(ThemeService.Instance.ChatOutcomingLinkForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Time keeps the color it already has here, because this scheme sets no Time color.
        /// </summary>
        public void SetIncomingColors()
        {
            //Root handles the message bubble
            RootLayout.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            //Title is only rendered as a link preview title is found.
            Title.FormatViewText(TypefaceStyle.Bold, 15);
            Title.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
            //Description is only rendered as a link preview description is found.
            Description.FormatViewText(TypefaceStyle.Normal, 15);
            Description.SetTextColor(ThemeService.Instance.ChatIncomingMessageForegroundColor.ToAndroidColor());
            Time.FormatViewTextDateTime();
            //Site label is always rendered, can be either the complete url, or the domain name (without url protocol and path).
            Site.FormatViewText(TypefaceStyle.Normal, 14);
            // The Site label uses the post date color in this scheme, not a link color.
            Site.SetTextColor(ThemeService.Instance.PostDateColor.ToAndroidColor());
        }

        /// <summary>
        /// A reply to an outgoing message uses the incoming bubble background with the user name
        /// color for all text.
        /// </summary>
        public void SetOutcomingAnswerColors()
        {
            //Root handles the reply message bubble
            RootLayout.SetBackgroundColor(ThemeService.Instance.ChatIncomingMessageBackgroundColor.ToAndroidColor());
            //Title is only rendered as a link preview title is found.
            Title.FormatViewText(TypefaceStyle.Bold, 15);
            Title.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
            //Description is only rendered as a link preview description is found.
            Description.FormatViewText(TypefaceStyle.Normal, 15);
            Description.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
            Time.FormatViewTextDateTime();
            Time.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
            //Site label is always rendered, can be either the complete url, or the domain name (without url protocol and path).
            Site.FormatViewText(TypefaceStyle.Normal, 14);
            Site.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// Time keeps the color it already has here, because this scheme sets no Time color.
        /// </summary>
        public void SetIncomingAnswerColors()
        {
            //Root handles the message bubble
            RootLayout.SetBackgroundColor(ThemeService.Instance.ChatReplyBackgroundColor.ToAndroidColor());
            //Title is only rendered as a link preview title is found.
            Title.FormatViewText(TypefaceStyle.Bold, 15);
            Title.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());
            //Description is only rendered as a link preview description is found.
            Description.FormatViewText(TypefaceStyle.Normal, 15);
            Description.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());
            Time.FormatViewTextDateTime();
            //Site label is always rendered, can be either the complete url, or the domain name (without url protocol and path).
            Site.FormatViewText(TypefaceStyle.Normal, 14);
            Site.SetTextColor(ThemeService.Instance.ChatReplyForegroundColor.ToAndroidColor());
        }

        private void Init(Context context, View view)
        {
            // Title is assigned again below from the title id, so this first value never lasts.
            Title = view.FindViewById<TextView>(Resource.Id.message_time);
            FailedIcon = view.FindViewById<ImageView>(Resource.Id.failed_icon);
            AcknowledgementIcon = view.FindViewById<ImageView>(Resource.Id.acknowledgement_icon);
            Time = view.FindViewById<TextView>(Resource.Id.message_time);
            RootLayout = view.FindViewById<ConstraintLayout>(Resource.Id.container);
            Loader = view.FindViewById<ProgressBar>(Resource.Id.loader);
            Image = view.FindViewById<ImageView>(Resource.Id.image);
            Title = view.FindViewById<TextView>(Resource.Id.title);
            Description = view.FindViewById<TextView>(Resource.Id.description);
            Site = view.FindViewById<TextView>(Resource.Id.site);

            var color = ThemeService.Instance.ProgressBarColor.ToAndroidColor();
            // API 29 and later use BlendModeColorFilter; older versions tint the indeterminate
            // drawable instead.
            if ((int)Build.VERSION.SdkInt >= 29)
            {
                Loader.IndeterminateDrawable.SetColorFilter(new BlendModeColorFilter(color, BlendMode.SrcAtop));
            }
            else
            {
                Loader.IndeterminateDrawable.SetTint((int)color);
            }
            // The failed icon loads a sand clock drawable, tinted red below.
            GlideHelper.WithCurrentFragmentOrDefaultContext(FailedIcon.Context).Load(Resource.Drawable.sand_clock).Into(FailedIcon);
            // The red color is resolved once and kept in the global colors cache under
            // "EltariaRed", so later previews skip the resource lookup.
            if (!GlobalCache.ColorsCache.TryGet("EltariaRed", out var red))
            {
                red = new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.eltaria_red));
                GlobalCache.ColorsCache.Add("EltariaRed", red);
            }
            FailedIcon.SetColorFilter(red, PorterDuff.Mode.SrcIn);

            // Touches go to RootLayout, so taps and long presses on the bubble reach the gesture
            // detector.
            RootLayout.SetOnTouchListener(this);//https://stackoverflow.com/questions/57114968/pressed-state-on-a-constraintlayout-view
        }

        /// <summary>
        /// Bind the Link Preview View Model with the View
        /// </summary>
        public void Bind(ChatDialogMessageViewModel message, ChatAcknowledgmentImageViewTargetBinding acknowledgementImageBinder)
        {
            // This overload leaves ViewModel unchanged and always shows the time, because it
            // passes false for isInOriginalMessage.
            BindDefault(message, false);

            BindAcknownledgementIcon(acknowledgementImageBinder, message.Id, message.SendingFailed);
            BindSendingFailedIcon(message.SendingFailed);

            // Time is pinned to the start with a 12dp margin and bias 0, which aligns it left. At
            // density 2 the margin is 24px.
            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(RootLayout);
            var rightConstraintValue = (int)Math.Round(12 * Context.Resources.DisplayMetrics.Density);
            constraintSet.Connect(Time.Id, ConstraintSet.Start, ConstraintSet.ParentId, ConstraintSet.Start, rightConstraintValue);
            constraintSet.SetHorizontalBias(Time.Id, 0f);
            constraintSet.ApplyTo(RootLayout);
        }

        /// <summary>
        /// This overload hides both status icons and pins Time to the end with bias 1, which
        /// mirrors the layout of the other Bind.
        /// </summary>
        public void Bind(BaseMessageViewModel message, bool isInOriginalMessage)
        {
            ViewModel = message.LinkPreview;
            BindDefault(message, isInOriginalMessage);

            AcknowledgementIcon.Visibility = ViewStates.Gone;
            FailedIcon.Visibility = ViewStates.Gone;

            ConstraintSet constraintSet = new ConstraintSet();
            constraintSet.Clone(RootLayout);
            var leftConstraintValue = (int)Math.Round(12 * Context.Resources.DisplayMetrics.Density);
            constraintSet.Connect(Time.Id, ConstraintSet.End, ConstraintSet.ParentId, ConstraintSet.End, leftConstraintValue);
            constraintSet.SetHorizontalBias(Time.Id, 1f);
            constraintSet.ApplyTo(RootLayout);
        }


        /// <summary>
        /// message.LinkPreview must not be null, because every preview field is read from it.
        /// </summary>
        private void BindDefault(BaseMessageViewModel message, bool isInOriginalMessage)
        {
            BindIsLoading(message.LinkPreview.IsLoadingPreview);
            BindImage(message.LinkPreview.ImageUrl, message.LinkPreview.ShouldDisplayImage);
            BindTitle(message.LinkPreview.Title, message.LinkPreview.ShouldDisplayTitle);
            BindDescription(message.LinkPreview.Description, message.LinkPreview.ShouldDisplayDescription);
            BindDomain(message.LinkPreview.Domain);

            // The time is not written for the original message shown inside a reply, so Time keeps
            // its earlier text.
            if (!isInOriginalMessage && message is ChatDialogMessageViewModel dialogMessage) BindTime(dialogMessage.CreatedAtLabel);
        }

        /// <summary>
        /// Set the view to loading if isLoading is true or to visible if false.
        /// </summary>
        public void BindIsLoading(bool isLoading)
        {
            // While loading, the whole bubble is Invisible rather than Gone, so it keeps its space
            // and the layout does not jump when content arrives.
            if (isLoading)
            {
                Loader.Visibility = ViewStates.Visible;
                RootLayout.Visibility = ViewStates.Invisible;
            }
            else
            {
                Loader.Visibility = ViewStates.Invisible;
                RootLayout.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Set the Site (URL Caption) label visibility and text for the ChatRequestLinkView.
        /// </summary>
        public void BindCaption(string caption, bool shouldDisplayCaption)
        {
            if (shouldDisplayCaption)
            {
                Site.Visibility = ViewStates.Visible;
                Site.Text = caption;
            }
            else
            {
                // Invisible keeps the label's space, unlike Title and Description, which collapse
                // to Gone.
                Site.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Set the description (text/body) label visibility and text for the ChatRequestLinkView.
        /// </summary>
        public void BindDescription(string description, bool shouldDisplayDescription)
        {
            if (shouldDisplayDescription)
            {
                Description.Visibility = ViewStates.Visible;
                Description.Text = description;
            }
            else
            {
                Description.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Set the title label visibility and text for the ChatRequestLinkView.
        /// </summary>
        public void BindTitle(string title, bool shouldDisplayTitle)
        {
            if (shouldDisplayTitle)
            {
                Title.Visibility = ViewStates.Visible;
                Title.Text = title;
            }
            else
            {
                Title.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Set the preview image for the ChatRequestLinkView.
        /// </summary>
        public void BindImage(string imageUrl, bool shouldDisplayImage)
        {
            // Any pending or earlier Glide load is cleared first, so a recycled view never shows
            // another message's image.
            GlideHelper.WithCurrentFragmentOrDefaultContext(Context).Clear(Image);
            if (shouldDisplayImage)
            {
                Image.Visibility = ViewStates.Visible;
                GlideHelper.WithCurrentFragmentOrDefaultContext(Context)
                    .AsBitmap()
                    .Load(imageUrl)
                    .Apply(new RequestOptions().CenterCrop())
                    .Transition(BitmapTransitionOptions.WithCrossFade(350))
                    .Into(Image);
            }
            else
            {
                Image.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Set the domain name for the label text in the ChatRequestLinkView.
        /// </summary>
        public void BindDomain(string domain)
        {
            // This writes the text without changing visibility, so a label hidden by BindCaption
            // stays hidden.
            Site.Text = domain;
        }

        /// <summary>
        /// Set the time in message
        /// </summary>
        public void BindTime(string time)
        {
            Time.Text = time;
        }

        /// <summary>Part of the Message Binding</summary>
        /// <param name="acknowledgementImageBinder">The binding target to refresh the EvenAcknowledgement image with.</param>
        /// <param name="messageId">The Message Id</param>
        /// <param name="sendingFailed">The message failed state</param>
        internal void BindAcknownledgementIcon(ChatAcknowledgmentImageViewTargetBinding acknowledgementImageBinder, Guid messageId,
            bool sendingFailed)
        {
            // The icon is hidden on failure, while the binder still receives the message id.
            AcknowledgementIcon.Visibility = (sendingFailed ? ViewStates.Gone : ViewStates.Visible);
            acknowledgementImageBinder.SetValue(messageId);
        }

        /// <summary>Part of the Message Binding</summary>
        /// <param name="sendingFailed">If true, the sending failed icon will be displayed.</param>
        internal void BindSendingFailedIcon(bool sendingFailed)
        {
            if (sendingFailed)
            {
                FailedIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                FailedIcon.Visibility = ViewStates.Gone;
            }
        }

        public void OnDestroyView()
        {
        }

        /// <summary>
        /// If the Java peer of the detector has gone, the touch is consumed without gesture
        /// handling. Otherwise the detector's result decides it.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            return _gestureDetector.Handle == IntPtr.Zero || _gestureDetector.OnTouchEvent(e);
        }
    }


    /// <summary>
    /// Define gesture detection of message bubble.
    /// </summary>   
    public class ChatLinkPreviewViewGestureDetector : GestureDetector.SimpleOnGestureListener
    {
        public event EventHandler OnLongPressDetected;
        public event EventHandler OnSingleTapConfirmedDetected;

        /// <summary>
        /// Only confirmed single taps raise the event, so the first tap of a double tap does not
        /// count as a click.
        /// </summary>
        public override bool OnSingleTapConfirmed(MotionEvent e)
        {
            OnSingleTapConfirmedDetected?.Invoke(this, new EventArgs());
            return base.OnSingleTapConfirmed(e);
        }

        public override void OnLongPress(MotionEvent e)
        {
            OnLongPressDetected?.Invoke(this, new EventArgs());
            base.OnLongPress(e);
        }
    }
}

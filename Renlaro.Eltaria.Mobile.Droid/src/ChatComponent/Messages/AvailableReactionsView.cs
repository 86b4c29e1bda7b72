/*
 * Shows a floating popup of seven reaction buttons above a chat message bubble and reports the
 * user's pick to a registered listener. The constructor inflates the content, gives it a rounded
 * background, and sets each button's icon and click handler. Show then stores the message,
 * highlights the user's current reaction, and places the popup above the anchor view. A button
 * click passes the stored message and the reaction type to the listener and then closes the popup.
 * A touch outside dismisses it without any callback, and Clean removes the click and touch
 * handlers that the constructor set up.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using AndroidX.Core.View;
using Android.App;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Core.Resources;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    /// <summary>
    /// A PopupWindow that also acts as its own touch interceptor, so outside touches reach OnTouch
    /// below.
    /// </summary>
    public class AvailableReactionsView : PopupWindow, View.IOnTouchListener
    {
        /// <summary>
        /// Only the incoming bubble paddings are read from this style, to work out the vertical
        /// offset in Show.
        /// </summary>
        private readonly DialogMessagesRecyclerViewStyle _style;

        public interface IReactionClickedListener
        {
            void OnReactionClicked(ChatDialogMessageViewModel message, ChatMessageReactionTypeSdo reactionType);
        }

        /// <summary>
        /// May be null; a click then only closes the popup. SetReactionClickedListener replaces it.
        /// </summary>
        private IReactionClickedListener _reactionListener;

        /// <summary>
        /// Set by Show and passed to the listener on a click. It is reset to null by Close, by an
        /// outside touch and by Clean.
        /// </summary>
        private ChatDialogMessageViewModel _message;

        /// <summary>
        /// The order matters: ContentView must be inflated before InitLayout and InitViews, because
        /// both look up child views in it. Width and height default to WrapContent.
        /// </summary>
        public AvailableReactionsView(Context context, DialogMessagesRecyclerViewStyle style, int width = ViewGroup.LayoutParams.WrapContent, int height = ViewGroup.LayoutParams.WrapContent)
        {
            _style = style;

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            Width = width;
            Height = height;

            ContentView = inflater.Inflate(Resource.Layout.view_dialog_message_available_reactions, null);

            // PopupWindow elevation is only available from API 21, so older devices show the popup
            // without a shadow.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                this.Elevation = 5.0f;
            }

            // With outside touches allowed and this instance as the interceptor, a tap outside the
            // popup arrives in OnTouch as an Outside action.
            this.OutsideTouchable = true;
            SetTouchInterceptor(this);

            this.InitLayout();
            this.InitViews(context);
        }

        private void InitLayout()
        {
            // This view is used without a null check, so the inflated layout must contain this id.
            ConstraintLayout layout = ContentView.FindViewById<ConstraintLayout>(Resource.Id.bckReactions);
            // The padding is in raw pixels on all four sides. The background is a new
            // GradientDrawable with a 50 pixel corner radius, filled with the theme's reaction
            // background colour.
            layout.SetPadding(40, 40, 40, 40);

            var gradient = new GradientDrawable();
            gradient.SetCornerRadius(50f);
            gradient.SetColor(ThemeService.Instance.ChatReactionsBackground.ToAndroidColor());
            
            layout.SetBackgroundDrawable(gradient);
        }

        /// <summary>
        /// Only three places set this flag: Show sets it to true, and Close and the outside-touch
        /// path in OnTouch set it to false.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Stores the message for the click handlers, refreshes the highlight, and then places the
        /// popup above the anchor.
        /// </summary>
        public void Show(Context context, View anchor, ChatDialogMessageViewModel message)
        {
            _message = message;
            
            InitSelectedState(context, message);

            IsVisible = true;

            // Outgoing messages align the popup to the anchor's end edge and all other message
            // types to its start edge. For example, a reply bubble on the right gets End.
            GravityFlags gravity = message.Type == ChatDialogMessageType.Outcoming ? GravityFlags.End : GravityFlags.Start;

            int verticalOffset = _style.IncomingDefaultBubblePaddingTop + _style.IncomingDefaultBubblePaddingBottom;

            // A negative y offset lifts the popup above the anchor by the anchor height, the
            // popup's measured height and the bubble padding. For example, with an anchor of 120,
            // content of 90, and paddings of 8 and 8, the offset is -226. The content is measured
            // first so that MeasuredHeight is known on the first showing too.
            int unspecified = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            this.ContentView.Measure(unspecified, unspecified);
            this.ShowAsDropDown(anchor, 0, -(anchor.Height + this.ContentView.MeasuredHeight + verticalOffset), gravity);
        }

        /// <summary>
        /// Public so that the highlight can be refreshed for a message. Each of the seven buttons
        /// gets its own circle background, and only the button whose type matches the user's
        /// reaction keeps it untinted. When the message has no reaction of the user's, all seven
        /// are tinted. A missing ContentView or a missing button is skipped.
        /// </summary>
        public void InitSelectedState(Context context, ChatDialogMessageViewModel message)
        {
            if (this.ContentView == null)
            {
                return;
            }

            ImageButton loveButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLove);
            if (loveButton != null)
            {
                // Mutate gives this button its own drawable state, so tinting one circle does not
                // change the circles of the other buttons, which load the same resource.
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.Love))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);

                ViewCompat.SetBackground(loveButton, wrappedDrawable);
            }
            
            ImageButton angryButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnAngry);
            if (angryButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.Angry))
                   wrappedDrawable.SetTint(Android.Resource.Color.Transparent);
              
                ViewCompat.SetBackground(angryButton, wrappedDrawable);
            }
                
            ImageButton laughButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLaugh);
            if (laughButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.Laugh))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);
               
                ViewCompat.SetBackground(laughButton, wrappedDrawable);
            }
                
            ImageButton sadButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSad);
            if (sadButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.Sad))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);

                ViewCompat.SetBackground(sadButton, wrappedDrawable);
            }
                
            ImageButton surprisedButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSurprised);
            if (surprisedButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.Surprised))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);
               
                ViewCompat.SetBackground(surprisedButton, wrappedDrawable);
            }
              
            ImageButton thumbsUpButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsUp);
            if (thumbsUpButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.ThumbsUp))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);

                ViewCompat.SetBackground(thumbsUpButton, wrappedDrawable);
            }
                
            ImageButton thumbsDownButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsDown);
            if (thumbsDownButton != null)
            {
                var wrappedDrawable = DrawableCompat.Wrap(ContextCompat.GetDrawable(context, Resource.Drawable.circle)).Mutate();
                if (!IsMyReaction(message, ChatMessageReactionTypeSdo.ThumbsDown))
                    wrappedDrawable.SetTint(Android.Resource.Color.Transparent);
               
                ViewCompat.SetBackground(thumbsDownButton, wrappedDrawable);
            }
        }

        /// <summary>
        /// Called once, from the constructor. Each Click subscription made here is matched by an
        /// unsubscription in Clean, so any button added here must also be added there.
        /// </summary>
        private void InitViews(Context context)
        {
            if (this.ContentView == null)
            {
                return;
            }

            ImageButton loveButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLove);
            if (loveButton != null)
            {
                // Each button that is present gets its icon and its handler. A missing id is
                // skipped without an error.
                loveButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_love));
                loveButton.Click += LoveClicked;
            }
            
            ImageButton angryButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnAngry);
            if (angryButton != null)
            {
                angryButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_angry));
                angryButton.Click += AngryClicked;
            }
                
            ImageButton laughButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLaugh);
            if (laughButton != null)
            {
                laughButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_laugh));
                laughButton.Click += LaughClicked;
            }
                
            ImageButton sadButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSad);
            if (sadButton != null)
            {
                sadButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_sad));
                sadButton.Click += SadClicked;
            }
                
            ImageButton surprisedButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSurprised);
            if (surprisedButton != null)
            {
                surprisedButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_surprised));
                surprisedButton.Click += SurprisedClicked;
            }
                
            ImageButton thumbsUpButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsUp);
            if (thumbsUpButton != null)
            {
                thumbsUpButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_thumbs_up));
                thumbsUpButton.Click += ThumbsUpClicked;
            }
                
            ImageButton thumbsDownButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsDown);
            if (thumbsDownButton != null)
            {
                thumbsDownButton.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.reaction_thumbs_down));
                thumbsDownButton.Click += ThumbsDownClicked;
            }
        }

        /// <summary>
        /// Core keeps a message's reaction as a post reaction type; a chat reaction is the user's
        /// when its name is the one of that type.
        /// </summary>
        static bool IsMyReaction(ChatDialogMessageViewModel message, ChatMessageReactionTypeSdo type)
        {
            // When the message has no reaction of the user's, the null-conditional gives null,
            // which never equals a type name, so the result is false.
            return message.Reactions.MyReactionType?.ToString() == type.ToString();
        }

        /// <summary>
        /// Every click handler follows the same order: the listener is called first, and only then
        /// does Close clear the message. Reversing the two steps would give the listener a null
        /// message.
        /// </summary>
        void ThumbsDownClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.ThumbsDown);
            this.Close();
        }

        void ThumbsUpClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.ThumbsUp);
            this.Close();
        }

        void SurprisedClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.Surprised);
            this.Close();
        }

        void SadClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.Sad);
            this.Close();
        }

        void LaughClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.Laugh);
            this.Close();
        }

        void AngryClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.Angry);
            this.Close();
        }

        void LoveClicked(object sender, EventArgs e)
        {
            _reactionListener?.OnReactionClicked(_message, ChatMessageReactionTypeSdo.Love);
            this.Close();
        }

        /// <summary>
        /// Only an Outside action is handled: it resets the state, dismisses the popup and consumes
        /// the event. Any other action returns false, so the popup processes it normally and the
        /// buttons still get their clicks.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Outside)
            {
                IsVisible = false;
      
                _message = null;
                Dismiss();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used after every button click. It resets the visibility flag and the stored message
        /// before dismissing, so a later Show always starts fresh.
        /// </summary>
        public void Close()
        {
            IsVisible = false;
            _message = null;

            Dismiss();
        }

        /// <summary>
        /// Removes the touch interceptor and every button's click handler. It leaves the popup
        /// shown or dismissed as it is and keeps the listener. After this call, clicks no longer
        /// reach the listener and outside touches no longer reach OnTouch.
        /// </summary>
        public void Clean()
        {
            _message = null;

            SetTouchInterceptor(null);

            if (this.ContentView == null)
            {
                return;
            }

            ImageButton loveButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLove);
            if (loveButton != null)
            {
                loveButton.Click -= LoveClicked;
            }
            
            ImageButton angryButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnAngry);
            if (angryButton != null)
            {
                angryButton.Click -= AngryClicked;
            }
                
            ImageButton laughButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnLaugh);
            if (laughButton != null)
            {
                laughButton.Click -= LaughClicked;
            }
                
            ImageButton sadButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSad);
            if (sadButton != null)
            {
                sadButton.Click -= SadClicked;
            }
                
            ImageButton surprisedButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnSurprised);
            if (surprisedButton != null)
            {
                surprisedButton.Click -= SurprisedClicked;
            }
                
            ImageButton thumbsUpButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsUp);
            if (thumbsUpButton != null)
            {
                thumbsUpButton.Click -= ThumbsUpClicked;
            }
                
            ImageButton thumbsDownButton = this.ContentView.FindViewById<ImageButton>(Resource.Id.btnThumbsDown);
            if (thumbsDownButton != null)
            {
                thumbsDownButton.Click -= ThumbsDownClicked;
            }
        }

        /// <summary>
        /// Passing null stops reaction callbacks; the popup still closes on a click.
        /// </summary>
        public void SetReactionClickedListener(IReactionClickedListener listener)
        {
            _reactionListener = listener;
        }
    }
}

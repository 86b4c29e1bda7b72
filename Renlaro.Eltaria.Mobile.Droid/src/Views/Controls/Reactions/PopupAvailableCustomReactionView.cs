/*
 * A popup window offering seven reaction buttons. Tapping one raises ReactionSelected with that
 * reaction type and the view model given to Show, then closes the popup. The constructor inflates
 * and styles the layout, and gives each button its image and click handler. Show stores the view
 * model, highlights the user's current reaction by clearing every button background and formatting
 * the matching one, then places the popup relative to an anchor view. A touch outside dismisses it
 * and drops the stored view model, while Clean detaches the touch interceptor and every click
 * handler.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions
{

    public class PopupAvailableCustomReactionView : PopupWindow, View.IOnTouchListener
    {
        /// <summary>
        /// This is a public delegate field, not an event. It is invoked once per button tap, before
        /// the popup closes, with the view model from the latest Show call.
        /// </summary>
        public EventHandler<ReactionClickedArgs> ReactionSelected;

        /// <summary>
        /// Only Show, Close and an outside touch change this flag.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Holds the view model from the current Show call and is passed back in each
        /// ReactionClickedArgs. An outside touch clears it, but Close does not.
        /// </summary>
        ReactionsViewModel _reactions;

        /// <summary>
        /// The content view must be inflated before InitLayout and InitViews run, because both look
        /// up child views inside it.
        /// </summary>
        public PopupAvailableCustomReactionView(Context context, int width, int height)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            Width = width;
            Height = height;
            ContentView = inflater.Inflate(Resource.Layout.popup_available_custom_reactions, null);

            Elevation = 5.0f;

            // OutsideTouchable together with the interceptor lets OnTouch receive Outside actions
            // when the user taps beyond the popup.
            OutsideTouchable = true;

            SetTouchInterceptor(this);

            InitLayout();
            InitViews(context);
        }

        private void InitLayout()
        {
            ThemeHelper.FormatReactionsLayout(ContentView.FindViewById<ConstraintLayout>(Resource.Id.background));
        }

        /// <summary>
        /// Maps a reaction type to its button. A type not listed in the switch leaves current null,
        /// so no button is highlighted.
        /// </summary>
        private void InitMyReactionBackground(PostAndCommentReactionTypeSdo myReactionType)
        {
            ImageButton current = null;
            switch (myReactionType)
            {
                case PostAndCommentReactionTypeSdo.Love:
                    current = GetLoveReaction();
                    break;
                case PostAndCommentReactionTypeSdo.Laugh:
                    current = GetLaughReaction();
                    break;
                case PostAndCommentReactionTypeSdo.Sad:
                    current = GetSadReaction();
                    break;
                case PostAndCommentReactionTypeSdo.Surprised:
                    current = GetSurprisedReaction();
                    break;
                case PostAndCommentReactionTypeSdo.ThumbsUp:
                    current = GetThumbsUpReaction();
                    break;
                case PostAndCommentReactionTypeSdo.ThinkingFace:
                    current = GetThinkingReaction();
                    break;
                case PostAndCommentReactionTypeSdo.ClappingHands:
                    current = GetClappingReaction();
                    break;
            }

            if (current != null)
            {
                ThemeHelper.FormatReactionBackground(current, 32);
            }
        }

        /// <summary>
        /// Each button lookup is null-checked, so a layout without one of the ids skips that
        /// button. The handlers are named methods so that Clean can detach exactly these
        /// subscriptions.
        /// </summary>
        private void InitViews(Context context)
        {
            if (ContentView == null)
                return;

            var loveReaction = GetLoveReaction();

            if (loveReaction != null)
            {
                loveReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_love));
                loveReaction.Click += LoveClicked;
            }

            var laughReaction = GetLaughReaction();

            if (laughReaction != null)
            {
                laughReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_laugh));
                laughReaction.Click += LaughClicked;
            }

            var sadReaction = GetSadReaction();

            if (sadReaction != null)
            {
                sadReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_sad));
                sadReaction.Click += SadClicked;
            }

            var wowReaction = GetSurprisedReaction();

            if (wowReaction != null)
            {
                wowReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_surprised));
                wowReaction.Click += SurprisedClicked;
            }

            var thumbsUpReaction = GetThumbsUpReaction();

            if (thumbsUpReaction != null)
            {
                thumbsUpReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_thumbs_up));
                thumbsUpReaction.Click += ThumbsUpClicked;
            }

            var thinkingFaceReaction = GetThinkingReaction();

            if (thinkingFaceReaction != null)
            {
                thinkingFaceReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_thinking_face));
                thinkingFaceReaction.Click += ThinkingFaceClicked;
            }

            var clappingHandsReaction = GetClappingReaction();

            if (clappingHandsReaction != null)
            {
                clappingHandsReaction.SetImageDrawable(ContextCompat.GetDrawable(context, Resource.Drawable.ic_reaction_clapping));
                clappingHandsReaction.Click += ClappingHandsClicked;
            }
        }

        /// <summary>
        /// Returns true to consume an outside touch after dismissing the popup. Every other touch
        /// returns false, so it still reaches the buttons.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Outside)
            {
                IsVisible = false;
                _reactions = null;

                Dismiss();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing if either argument is null, which leaves the previous view model and
        /// visibility unchanged.
        /// </summary>
        public void Show(View anchor, ReactionsViewModel reactions, bool displayUnder = false)
        {
            if (anchor == null || reactions == null)
                return;

            _reactions = reactions;

            // The highlight is set before the window is shown, so the old reaction never appears
            // highlighted.
            InitSelectedState(reactions);

            IsVisible = true;

            if (displayUnder)
            {
                // Converts 8 dp to pixels using the display density, so the popup sits just below
                // the anchor, centred horizontally.
                ShowAsDropDown(anchor, 0, (int)(8 * AndroidService.Instance.DisplayMetrics.Density), GravityFlags.CenterHorizontal);
            }
            else
            {
                // The negative y offset lifts the popup over the anchor. For example, with
                // MeasuredHeight 41 and density 2, integer division gives 41/2 = 20, and the
                // offset is -(35+20)*2 = -110.
                ShowAsDropDown(anchor, 0, -(int)((35 + (anchor.MeasuredHeight / 2)) * AndroidService.Instance.DisplayMetrics.Density), GravityFlags.CenterHorizontal);
            }
        }

        /// <summary>
        /// Public, so callers can also use it to refresh the highlight without showing the popup
        /// again. It is skipped when there is no content view or no view model.
        /// </summary>
        public void InitSelectedState(ReactionsViewModel post)
        {
            if (ContentView == null || post == null)
                return;

            // Clearing every background first means only one button stays highlighted if the
            // user's reaction changed since the last call.
            ResetReactionBackgrounds();

            if(post.MyReactionType != null)
            {
                InitMyReactionBackground(post.MyReactionType.Value);
            }
        }

        /// <summary>
        /// Setting Background to null removes whatever formatting FormatReactionBackground applied
        /// before.
        /// </summary>
        private void ResetReactionBackgrounds()
        {
            foreach (var button in new[] { GetLoveReaction(), GetLaughReaction(), GetSadReaction(), GetSurprisedReaction(), GetThumbsUpReaction(), GetThinkingReaction(), GetClappingReaction() })
            {
                if (button != null)
                    button.Background = null;
            }
        }

        /// <summary>
        /// Unlike an outside touch, this keeps _reactions, so it still holds the last Show argument
        /// until the next Show replaces it.
        /// </summary>
        public void Close()
        {
            IsVisible = false;
            Dismiss();
        }

        /// <summary>
        /// Undoes the constructor's wiring. The touch interceptor is removed first, even when there
        /// is no content view, and then each button's click handler is unsubscribed.
        /// </summary>
        public void Clean()
        {
            SetTouchInterceptor(null);

            if (ContentView == null)
                return;

            var loveReaction = GetLoveReaction();

            if (loveReaction != null)
            {
                loveReaction.Click -= LoveClicked;
            }

            var laughReaction = GetLaughReaction();

            if (laughReaction != null)
            {
                laughReaction.Click -= LaughClicked;
            }

            var sadReaction = GetSadReaction();

            if (sadReaction != null)
            {
                sadReaction.Click -= SadClicked;
            }

            var wowReaction = GetSurprisedReaction();

            if (wowReaction != null)
            {
                wowReaction.Click -= SurprisedClicked;
            }

            var thumbsUpReaction = GetThumbsUpReaction();

            if (thumbsUpReaction != null)
            {
                thumbsUpReaction.Click -= ThumbsUpClicked;
            }

            var thinkingFaceReaction = GetThinkingReaction();

            if (thinkingFaceReaction != null)
            {
                thinkingFaceReaction.Click -= ThinkingFaceClicked;
            }

            var clappingHandsReaction = GetClappingReaction();

            if (clappingHandsReaction != null)
            {
                clappingHandsReaction.Click -= ClappingHandsClicked;
            }
        }

        /// <summary>
        /// Each getter searches the inflated content view by id on every call and does not cache
        /// the result. It throws if ContentView is null, which is why callers check ContentView
        /// first.
        /// </summary>
        public ImageButton GetLoveReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.loveReaction);
        }

        public ImageButton GetLaughReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.laughReaction);
        }

        public ImageButton GetSadReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.sadReaction);
        }

        public ImageButton GetSurprisedReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.surprisedReaction);
        }

        public ImageButton GetThumbsUpReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.thumbsUpReaction);
        }

        public ImageButton GetThinkingReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.thinkingReaction);
        }

        public ImageButton GetClappingReaction()
        {
            return ContentView.FindViewById<ImageButton>(Resource.Id.clappingReaction);
        }

        /// <summary>
        /// Each click handler sends the stored view model and its own fixed reaction type, then
        /// closes the popup. Subscribers therefore run while IsVisible is still true.
        /// </summary>
        private void ThumbsUpClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.ThumbsUp));
            Close();
        }

        private void SurprisedClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.Surprised));
            Close();
        }

        private void SadClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.Sad));
            Close();
        }

        private void LaughClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.Laugh));
            Close();
        }

        private void ThinkingFaceClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.ThinkingFace));
            Close();
        }

        private void ClappingHandsClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.ClappingHands));
            Close();
        }

        private void LoveClicked(object sender, EventArgs e)
        {
            ReactionSelected?.Invoke(this, new ReactionClickedArgs(_reactions, PostAndCommentReactionTypeSdo.Love));
            Close();
        }
    }

    /// <summary>
    /// Event data that pairs the view model the popup was shown for with the reaction the user
    /// picked. Both values are set once in the constructor.
    /// </summary>
    public class ReactionClickedArgs : EventArgs
    {
        public ReactionsViewModel Reactions { get; }

        public PostAndCommentReactionTypeSdo ReactionType { get; }

        public ReactionClickedArgs(ReactionsViewModel reactions, PostAndCommentReactionTypeSdo reactionType)
        {
            Reactions = reactions;
            ReactionType = reactionType;
        }
    }
}

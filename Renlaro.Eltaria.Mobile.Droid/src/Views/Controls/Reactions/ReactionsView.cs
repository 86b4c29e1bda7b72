/*
 * Shows the reactions of a chat message, comment or post in a style read from the XML attribute
 * ViewStyle: Chat, Comment, or any other value. The constructor picks a layout for that style, and
 * Init finds the reactions list and the count label, wires the click triggers for the style, and
 * applies the default look. BindReactions copies a ReactionsViewModel into those views. In Comment
 * style it shows the user's own reaction icon; in the other styles it swaps in a new adapter over
 * the last three reactions. Taps on the count or on a reaction item raise ShowReactionsDetail, and
 * taps on add or smile icons raise ShowAvailableReactions.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions
{
    [Register("renlaro.eltaria.mobile.droid.views.controls.reactions.ReactionsView")]
    public class ReactionsView : ConstraintLayout
    {
        /// <summary>
        /// Raised with the original sender, either the count label or the adapter, and its event
        /// args unchanged.
        /// </summary>
        public event EventHandler ShowReactionsDetail;
        /// <summary>
        /// Raised with this view as sender and fresh EventArgs, whichever add trigger was tapped.
        /// </summary>
        public event EventHandler ShowAvailableReactions;

        private RecyclerView _recyclerView;
        private TextView _reactionNumber;

        /// <summary>
        /// Set once in the constructor; every later branch on layout ids, click wiring, binding and
        /// styling reads it.
        /// </summary>
        private readonly ViewStyle _viewStyle;

        /// <summary>
        /// Handle-based constructor used by the runtime; it neither inflates a layout nor runs
        /// Init, so the view fields stay null.
        /// </summary>
        protected ReactionsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ReactionsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // If reading the styled attribute throws, the view falls back to Chat; an absent
            // attribute yields 0 cast to ViewStyle.
            try
            {
                var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.ReactionsView);
                _viewStyle = (ViewStyle) a.GetInt(Resource.Styleable.ReactionsView_ViewStyle, 0);
                a.Recycle();
            }
            catch
            {
                _viewStyle = ViewStyle.Chat;
            } 
            
            // Inflate attaches the chosen layout to this view, which is what lets Init find
            // children by id; the layouts contain different ids, hence the null checks that
            // follow.
            if (_viewStyle == ViewStyle.Chat)
            {
                Inflate(context, Resource.Layout.chartmessage_reactions, this);
            }
            else if (_viewStyle ==  ViewStyle.Comment)
            {
                Inflate(context, Resource.Layout.comment_reaction, this);
            }
            else
            {
                Inflate(context, Resource.Layout.comment_reaction_default, this);
            }
            
            // Must run after inflation, because every lookup in Init searches the inflated
            // children.
            Init();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
        }

        private void Init()
        {
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.reactionsRecyclerView);
            if (_recyclerView != null)
            {
                // A negative spacing makes reaction bubbles overlap; at density 2.625, -6 × 2.625
                // = -15.75 truncates to -15 px.
                _recyclerView.AddItemDecoration(new ChatMessageReactionsItemDecoration((int)(-6 * Context.Resources.DisplayMetrics.Density)));
                _recyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(_recyclerView.Context, LinearLayoutManager.Horizontal, false));
            }


            _reactionNumber = FindViewById<TextView>(Resource.Id.reactionNumberLabel);

            if(_reactionNumber != null)
            {
                // Removing before adding keeps a single handler even if this wiring runs more than
                // once.
                _reactionNumber.Click -= ReactionsClicked;
                _reactionNumber.Click += ReactionsClicked;
            }


            if (_viewStyle == ViewStyle.Chat)
            {
                InitClicksforChat();
            }
            else if(_viewStyle == ViewStyle.Comment)
            {
                InitClicksForComments();
            }
            else
            {
                // Styles other than Chat and Comment use ivAddReaction as their only add trigger.
                var ivAdd = FindViewById<ImageView>(Resource.Id.ivAddReaction);
                ivAdd.Click -= AddReactionClicked;
                ivAdd.Click += AddReactionClicked;
            }

            SetDefaultStyle();
        }

        /// <summary>
        /// The chat layout may offer up to three add triggers, and each one routes to
        /// AddReactionClicked.
        /// </summary>
        private void InitClicksforChat()
        {
            var addReactionBtn = FindViewById<MaterialButton>(Resource.Id.addReactionBtn);
            if (addReactionBtn != null)
            {
                addReactionBtn.Click -= AddReactionClicked;
                addReactionBtn.Click += AddReactionClicked;
            }

            var ivSmile = FindViewById<ImageView>(Resource.Id.ivSmile);
            if (ivSmile != null)
            {
                ivSmile.Click -= AddReactionClicked;
                ivSmile.Click += AddReactionClicked;
            }

            var ivAdd = FindViewById<ImageView>(Resource.Id.ivAdd);
            if (ivAdd != null)
            {
                ivAdd.Click -= AddReactionClicked;
                ivAdd.Click += AddReactionClicked;
            }
        }
        private void InitClicksForComments()
        {
            var ivSmile = FindViewById<ImageView>(Resource.Id.ivSmile);
            if (ivSmile != null)
            {
                ivSmile.Click -= AddReactionClicked;
                ivSmile.Click += AddReactionClicked;
            }
        }

        /// <summary>
        /// A null view model is ignored. Visibility, count text and the add button are set first,
        /// then the style-specific part.
        /// </summary>
        public void BindReactions(ReactionsViewModel reactions)
        {
            if(reactions != null)
            {
                ShouldDisplayReactions(reactions.ShouldShowReactionView);
                BindReactionNumber(reactions.ReactionNumberLabel);
                ShouldDisplayAddReactionButton(reactions.ShouldShowReactionButton);

                if (_viewStyle == ViewStyle.Comment)
                {
                    if (_reactionNumber != null)
                    {
                        // In Comment style the count is hidden for zero or negative counts, even
                        // though its text was already set above.
                        _reactionNumber.Visibility = reactions.ReactionNumber > 0 ? ViewStates.Visible : ViewStates.Gone;
                    }
                    var ivSmile = FindViewById<ImageView>(Resource.Id.ivSmile);

                    if (ivSmile != null)
                    {
                        // The neutral icon is tinted with commentIconDefaultColor. When the user
                        // reacted and the type is known, that reaction's icon is shown with the
                        // tint cleared so its own colours appear.
                        int resId = Resource.Drawable.comment_reaction_default;

                        if (reactions.DidReact && reactions.MyReactionType != null)
                        {
                            resId = reactions.MyReactionType.Value.GetReactionIcon();
                            ivSmile.ClearColorFilter();
                        }
                        else
                        {
                            // Falls back to black when Context or Resources is null.
                            ivSmile.SetColorFilter(Context?.Resources?.GetColor(Resource.Color.commentIconDefaultColor, null) ?? Color.Black);
                        }
                        ivSmile.SetImageResource(resId);
                    }
                    
                }
                else
                {
                    if (_recyclerView != null)
                    {
                        // A new adapter is built on every bind, so its ItemClicked handler is
                        // wired here each time.
                        var adapter = new ReactionsRecyclerViewAdapter(reactions.LastThreeReactions.Safe(), _viewStyle);

                        adapter.ItemClicked -= ReactionsClicked;
                        adapter.ItemClicked += ReactionsClicked;

                        // Passing false to SwapAdapter means existing item views are not forcibly
                        // recycled when the adapter changes.
                        _recyclerView.SwapAdapter(adapter, false);
                    }
                }
            }
        }

        /// <summary>
        /// Only Chat style responds; other styles keep the add controls as their layout defines
        /// them.
        /// </summary>
        public void ShouldDisplayAddReactionButton(bool shouldShow)
        {
            if (_viewStyle == ViewStyle.Chat)
            {
                ViewStates visibility = shouldShow ? ViewStates.Visible : ViewStates.Gone;
                var smileView = FindViewById(Resource.Id.ivSmile);

                if (smileView != null)
                { 
                    smileView.Visibility = visibility;
                }
                var addImageView = FindViewById(Resource.Id.ivAdd);

                if (addImageView != null)
                {
                    addImageView.Visibility = visibility;
                }
                var addReactionButton = FindViewById(Resource.Id.addReactionBtn);

                if (addReactionButton != null)
                {
                    addReactionButton.Visibility = visibility;
                }
            }
        }

        /// <summary>
        /// Chat toggles the count, the list and the button container together. Comment is skipped
        /// because BindReactions sets its count visibility. Any other style toggles
        /// commentReactionView.
        /// </summary>
        public void ShouldDisplayReactions(bool shouldDisplay)
        {
            if (_viewStyle == ViewStyle.Chat)
            {
                _reactionNumber.Visibility = shouldDisplay ? ViewStates.Visible : ViewStates.Gone;
                _recyclerView.Visibility = shouldDisplay ? ViewStates.Visible : ViewStates.Gone;
                FindViewById<View>(Resource.Id.clReactionButtonView).Visibility = shouldDisplay ? ViewStates.Visible : ViewStates.Gone;
            }
            else if(_viewStyle != ViewStyle.Comment)
            {
               FindViewById<ConstraintLayout>(Resource.Id.commentReactionView).Visibility = shouldDisplay ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public void BindReactionNumber(string number)
        {
            if (_reactionNumber != null)
            {
                _reactionNumber.Text = number;
            }
        }

        private void ReactionsClicked(object sender, EventArgs e)
        {
            ShowReactionsDetail?.Invoke(sender, e);
        }

        private void AddReactionClicked(object sender, EventArgs e)
        {
            ShowAvailableReactions?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Chat gets the themed background on the add button and the reactions container.
        /// WallDefault and Comment keep their layout styling, and any other style themes
        /// commentReactionView.
        /// </summary>
        public void SetDefaultStyle()
        {
            _reactionNumber.FormatViewText(TypefaceStyle.Normal, 14);

            if (_viewStyle == ViewStyle.Chat)
            {
                SetChatDefaultStyle();
            } 
            else if (_viewStyle == ViewStyle.WallDefault || _viewStyle == ViewStyle.Comment)
            {
                //Nothing to do, default style in layout
            }
            else
            {
                var reactionBackgroundView = GetReactionsBackground();
                if (reactionBackgroundView != null)
                {
                    SetDefaultBackground(reactionBackgroundView);
                }
            }
        }

        private void SetChatDefaultStyle()
        {
            var chatMessageContainer = FindViewById<View>(Resource.Id.addReactionBtn);
            if (chatMessageContainer != null)
            {
                SetDefaultBackground(chatMessageContainer);
            }
            var reactionBackgroundView = GetReactionsBackground();
            if (reactionBackgroundView != null)
            {
                SetDefaultBackground(reactionBackgroundView);
            }
        }

        /// <summary>
        /// All item decorations are cleared first, including the one added in Init, so repeated
        /// calls replace the spacing instead of stacking offsets.
        /// </summary>
        public void SetDefaultReactionStyle(Color textColor, Color backgroundColor, bool stroke = false)
        {
            //Remove recyclerview spacing
            while (_recyclerView?.ItemDecorationCount > 0)
            {
                _recyclerView.RemoveItemDecorationAt(0);
            }

            if (_viewStyle == ViewStyle.WallDefault)
            {
                _reactionNumber.FormatViewTextDateTime();
                // WallDefault overlaps bubbles by 5dp; at density 3 that is -15 px.
                _recyclerView?.AddItemDecoration(new ChatMessageReactionsItemDecoration((int)(-5 * Context.Resources.DisplayMetrics.Density)));
            }
            else
            {
                if (stroke)
                {
                    // With stroke, the theme's button colour replaces the text colour, and it is
                    // then used for both the text and the outline.
                    textColor = ThemeService.Instance.ButtonsColor.ToAndroidColor();
                }

                _reactionNumber.FormatViewText(TypefaceStyle.Normal, 14);

                _reactionNumber?.SetTextColor(textColor);
                // Other styles overlap bubbles by 12dp; at density 3 that is -36 px.
                _recyclerView?.AddItemDecoration(new ChatMessageReactionsItemDecoration((int)(-12 * Context.Resources.DisplayMetrics.Density)));

                var reactionBackgroundView = GetReactionsBackground();
                if (reactionBackgroundView != null)
                {
                    // Padding values are raw pixels and are not scaled by density.
                    reactionBackgroundView.SetPadding(24, 5, 24, 5);
                    reactionBackgroundView.FormatSocialActionButtonRoundedBackground(backgroundColor, textColor, stroke);
                }
            }
        }

        /// <summary>
        /// Chat uses clReactionButtonView and every other style uses commentReactionView; it may
        /// return null when the layout lacks that id.
        /// </summary>
        private View GetReactionsBackground()
        {
            if (_viewStyle == ViewStyle.Chat)
            {
                return FindViewById<View>(Resource.Id.clReactionButtonView);
            }
            else
            {
                return FindViewById<View>(Resource.Id.commentReactionView);
            }
        }

        private void SetDefaultBackground(View view)
        {
            // Applies the theme's chat reactions background colour as a drawable with rounded
            // corners of radius 25.
            view.Background = ThemeService.Instance.ChatReactionsMsgBackground.ToAndroidColor().GetRadiusCornerDrawable(25);
        }
    }
}

/*
 * Draws the like, comment and share actions of a wall post, themed from ThemeService, with the
 * post's reactions beneath them. The constructor inflates the bound layout, and InitLayout wires a
 * long press on like to a reaction popup and the reactions view to a detail command. BindReactions
 * stays subscribed to one ReactionsViewModel and redraws the reactions view as it changes. The
 * view model setter and the attach and detach overrides park the bound model in _cachedDataContext
 * while the view is off screen, and detaching also tears down the popup.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Wall
{
    /// <summary>
    /// Fixes the Java class name that Android layouts use to refer to this view.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.wall.SocialActionsV2View")]
    public class SocialActionsV2View : RelativeLayout, IMvxBindingContextOwner, PopupWindow.IOnDismissListener
    {
        private SocialActionButtonsViewModel _cachedDataContext;
        private bool _isAttachedToWindow;

        private ReactionsViewModel Reactions;
        /// <summary>
        /// Style for the reactions view, set by InitLayout, overwritten by ChangeColors and read on
        /// each BindReactions call.
        /// </summary>
        private Color ReactionsTextColor;
        private Color ReactionsBackgroundColor;
        private bool ReactionStroke;

        public SocialActionsV2View(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            if (!(context is IMvxLayoutInflaterHolder))
                throw new System.Exception("The owning Context for a SocialActionsV2View must implement LayoutInflater");

            this.AndroidBindingContext = new MvxAndroidBindingContext(context, context as IMvxLayoutInflaterHolder);
            this.Content = this.AndroidBindingContext.BindingInflate(Resource.Layout.view_post_info_actions_v2, this);

            this.InitLayout();
        }

        /// <summary>
        /// Runtime constructor for wrapping an existing Java object; it skips all setup, so
        /// AndroidBindingContext and Content stay null on instances built this way.
        /// </summary>
        protected SocialActionsV2View(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected IMvxAndroidBindingContext AndroidBindingContext { get; }
        protected View Content { get; set; }
        [MvxSetToNullAfterBinding]
        public SocialActionButtonsViewModel ViewModel
        {
            get => this.AndroidBindingContext.DataContext as SocialActionButtonsViewModel;
            set
            {
                // While attached, null is applied as well, which is how OnDetachedFromWindow
                // empties the binding context.
                if (this._isAttachedToWindow)
                {
                    this.AndroidBindingContext.DataContext = value;
                }
                else
                {
                    // While detached, the model is only cached and any current binding is emptied;
                    // OnAttachedToWindow hands the cached model back.
                    this._cachedDataContext = value;
                    if (this.AndroidBindingContext.DataContext != null)
                    {
                        this.AndroidBindingContext.DataContext = null;
                    }
                }
            }
        }
        public IMvxBindingContext BindingContext
        {
            get => this.AndroidBindingContext;
            set => throw new System.NotImplementedException("BindingContext is readonly in the list item");
        }

        public ReactionsView ReactionsView { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ClearAllBindings();
                this._cachedDataContext = null;
                this.DisposeReactionPopup();
            }

            base.Dispose(disposing);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            this._isAttachedToWindow = true;
            if (this._cachedDataContext != null && this.ViewModel == null)
            {
                this.ViewModel = this._cachedDataContext;
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // Order matters: the model is read and set to null while _isAttachedToWindow is still
            // true, so the setter clears the binding context instead of caching null.
            this._cachedDataContext = this.ViewModel;
            this.ViewModel = null;
            base.OnDetachedFromWindow();
            this._isAttachedToWindow = false;
            this.DisposeReactionPopup();
        }

        private void InitLayout()
        {
            var shareButton = Content.FindViewById<ImageButton>(Resource.Id.shareButton);
            var shareDrawable = ThemeHelper.GetCircleDrawable(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            shareDrawable.SetStroke(2, ThemeService.Instance.ButtonsColor.ToAndroidColor());
            shareButton.Background = shareDrawable;
            shareButton.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            Content.FindViewById<LikeButton>(Resource.Id.postInfoActionLike).InitViewV2(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor(), true);
            Content.FindViewById<CommentButton>(Resource.Id.postInfoActionComment).InitViewV2(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor(), true);
            Content.FindViewById<ShareButton>(Resource.Id.postInfoActionShare).InitViewV2(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor(), ThemeService.Instance.ButtonsColor.ToAndroidColor(), true);

            this.ReactionsTextColor = ThemeService.Instance.ButtonsColor.ToAndroidColor();
            this.ReactionsBackgroundColor = ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor();
            // These defaults match the stroked look given to the buttons above until ChangeColors
            // replaces them.
            this.ReactionStroke = true;

            // A long press on like, not a tap, opens the reaction popup.
            Content.FindViewById<LikeButton>(Resource.Id.postInfoActionLike).LongClick += this.SocialActionsLikeView_Click;

            this.ReactionsView = Content.FindViewById<ReactionsView>(Resource.Id.postOrCommentReactionsView);
            this.ReactionsView.ShowReactionsDetail += this.ShowReactionsDetail;
        }

        /// <summary>
        /// Re-themes the buttons and stores the colors; the stored values reach the reactions view
        /// only on the next BindReactions call. Example: with stroke false, white text and a blue
        /// background, the result is a blue circle behind a white share icon with no ring.
        /// </summary>
        public void ChangeColors(Color textColor, Color backgroundColor, bool stroke = false)
        {
            this.ReactionsTextColor = textColor;
            this.ReactionsBackgroundColor = backgroundColor;
            this.ReactionStroke = stroke;

            var shareButton = Content.FindViewById<ImageButton>(Resource.Id.shareButton);
            var likeButton = Content.FindViewById<LikeButton>(Resource.Id.postInfoActionLike);
            var commentButton = Content.FindViewById<CommentButton>(Resource.Id.postInfoActionComment);
            var actionShareButton = Content.FindViewById<ShareButton>(Resource.Id.postInfoActionShare);
            likeButton?.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);
            commentButton?.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);
            actionShareButton?.InitViewV2(backgroundColor.ToArgb(), textColor.ToArgb(), stroke);

            if (shareButton != null)
            {
                var shareDrawable = ThemeHelper.GetCircleDrawable(backgroundColor);
                // With stroke on, the share icon and its ring take the theme's buttons color and
                // textColor is not used for them; without stroke, the icon takes textColor and no
                // ring is set.
                if (stroke)
                {
                    shareDrawable.SetStroke(2, ThemeService.Instance.ButtonsColor.ToAndroidColor());
                    shareButton.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                }
                else
                {
                    shareButton.SetColorFilter(textColor);
                }

                shareDrawable.SetColor(backgroundColor);
                shareButton.Background = shareDrawable;
            }
        }

        public void BindReactions(ReactionsViewModel reactions)
        {
            // Unsubscribing first keeps repeated calls, including those from
            // ReactionsCollectionChanged, from stacking duplicate handlers on the same
            // view model, and stops a previous view model from rebinding this view.
            if (this.Reactions != null)
            {
                this.Reactions.AllReactions.CollectionChanged -= this.ReactionsCollectionChanged;
                this.Reactions.PropertyChanged -= this.ReactionsChanged;
            }

            this.Reactions = reactions;
            if (this.Reactions != null)
            {
                this.Reactions.AllReactions.CollectionChanged += this.ReactionsCollectionChanged;
                this.Reactions.PropertyChanged += this.ReactionsChanged;
            }

            // The reactions view is shown only when the model has at least one reaction and
            // ShouldShowReactionView is true; a null model, an empty list or a false flag each
            // hide it.
            if (reactions != null && reactions.AllReactions.Any())
            {
                if (reactions.ShouldShowReactionView)
                {
                    // The style is set before binding so that it is already in place when the
                    // reactions are bound.
                    this.ReactionsView.SetDefaultReactionStyle(this.ReactionsTextColor, this.ReactionsBackgroundColor, this.ReactionStroke);

                    this.ReactionsView.BindReactions(reactions);

                    this.ReactionsView.ShouldDisplayReactions(this.Reactions.ShouldShowReactionView);
                    this.ReactionsView.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.ReactionsView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                ReactionsView.Visibility = ViewStates.Gone;
            }
        }

        private void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the list rebuilds the whole reactions display rather than applying the
            // single change.
            this.BindReactions(this.Reactions);
        }

        private void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only three properties are acted on: the count label goes to the reactions view, the
            // show flag toggles its reactions, and a change of the user's own reaction refreshes
            // the like button. Other names are ignored.
            if (e.PropertyName == nameof(this.Reactions.ReactionNumberLabel))
            {
                this.ReactionsView.BindReactionNumber(this.Reactions.ReactionNumberLabel);
            }
            else if (e.PropertyName == nameof(this.Reactions.ShouldShowReactionView))
            {
                this.ReactionsView.ShouldDisplayReactions(this.Reactions.ShouldShowReactionView);
            }
            else if (e.PropertyName == nameof(this.Reactions.MyReactionType))
            {
                this.Content.FindViewById<LikeButton>(Resource.Id.postInfoActionLike).UpdateLike();
            }
        }

        private async void ShowReactionsDetail(object sender, System.EventArgs e)
        {
            // Runs the model's detail command; as an event handler, the raiser cannot await it.
            await this.Reactions.ShowReactionsDetailCommand.ExecuteAsync();
        }

        private void SocialActionsLikeView_Click(object sender, System.EventArgs e)
        {
            InitAndShowReactionPopup();
        }

        private PopupAvailableCustomReactionView _reactionsPopup;

        /// <summary>
        /// Does nothing when the view model has no reactions. Otherwise the popup is built once and
        /// reused across long presses until DisposeReactionPopup clears it, then shown with this
        /// view and the post's reactions.
        /// </summary>
        public void InitAndShowReactionPopup()
        {
            if (this.ViewModel.Reactions != null)
            {
                if (this._reactionsPopup == null)
                {
                    this._reactionsPopup = new PopupAvailableCustomReactionView(this.Context, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    this._reactionsPopup.SetOnDismissListener(this);
                    this._reactionsPopup.ReactionSelected += this.OnReactionClicked;
                }

                this._reactionsPopup.Show(this, this.ViewModel.Reactions);
            }
        }

        public void DisposeReactionPopup()
        {
            if (this._reactionsPopup != null)
            {
                // The dismiss listener and the selection handler are detached before Close, so a
                // dismiss raised by closing cannot call back into this method.
                this._reactionsPopup.SetOnDismissListener(null);
                this._reactionsPopup.ReactionSelected -= this.OnReactionClicked;
                this._reactionsPopup.Clean();
                this._reactionsPopup.Close();
                this._reactionsPopup.Dispose();
                this._reactionsPopup = null;
            }
        }

        public void OnReactionClicked(object sender, ReactionClickedArgs args)
        {
            // The chosen reaction goes to the reactions model carried in the args, then the
            // popup's selected state and the like button are refreshed to match.
            args.Reactions.UpdateReactionCommand.Execute(args.ReactionType);
            this._reactionsPopup.InitSelectedState(args.Reactions);
            this.Content.FindViewById<LikeButton>(Resource.Id.postInfoActionLike).UpdateLike();
        }

        public void OnDismiss()
        {
            // Every dismissal disposes the popup, so the next long press builds a new one.
            this.DisposeReactionPopup();
        }
    }
}

/*
 * Shared base for comment rows in a post detail list. A subclass finds its views in its
 * constructor, fills the protected fields and then calls InitBase, which styles the views and
 * wires their handlers. Bind stores the comment view model, fills the views and subscribes to
 * change events on the view model and its reactions, so later edits update the row. OnRecycled
 * removes those subscriptions, so it has to run before the holder is bound to another comment.
 * Long clicks, the reaction picker request and user image taps are not acted on here; they are
 * raised to the owner through the public event fields, with the current view model or its creator
 * id.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using Android.Graphics;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.ViewHolders
{
    public class BasePostDetailCommentViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        /// <summary>
        /// Raised with the bound view model on a long click of the row or the comment text, and
        /// when the reactions view asks for available reactions. Nothing is raised before Bind has
        /// stored a view model.
        /// </summary>
        public EventHandler<CommentViewModel> LongClickEvent;
        /// <summary>
        /// Raised with the comment creator's id when the user image is tapped.
        /// </summary>
        public EventHandler<Guid> UserImageClickEvent;
        /// <summary>
        /// Subclasses set this only when a user image view was found. While it is null,
        /// BindUserImage does nothing.
        /// </summary>
        protected UserRoundedUrlImageViewTargetBinding _userImageBinder;

        protected ConstraintLayout _rootLayout;
        protected TextView _timeView;
        protected TextView _userNameView;
        protected CircleImageView _userImageView;
        protected ReactionsView _reactionsView;
        protected CommentViewModel _viewModel;
        protected TextView _commentTextView;
        protected TextView _editedTextView;
        protected TextView _separatorTextView;

        public BasePostDetailCommentViewHolder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public BasePostDetailCommentViewHolder(View itemView) : base(itemView)
        {
        }

        /// <summary>
        /// Must run after the subclass has assigned the view fields. Each handler is removed before
        /// it is added, so it stays attached once even if this method runs again.
        /// </summary>
        protected virtual void InitBase()
        {
            if (_userNameView != null)
            {
                _userNameView.FormatViewText(TypefaceStyle.Normal, 14f);
                _userNameView.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
            }

            _timeView.FormatViewTextDateTime();
            _separatorTextView.FormatViewTextDateTime();

            if (_commentTextView != null)
            {
                _commentTextView.FormatViewText(TypefaceStyle.Normal, 16f);
                // The long click is wired on both the comment text and the whole row, so a long
                // press on the text reaches the same handler as one on the row.
                _commentTextView.LongClick -= OnLongClick;
                _commentTextView.LongClick += OnLongClick;
            }

            if (_editedTextView != null)
            {
                _editedTextView.FormatViewText(TypefaceStyle.Normal, 11f);
                _editedTextView.SetTextColor(ThemeService.Instance.ChatIncomingUserNameForegroundColor.ToAndroidColor());
                _editedTextView.Text = Comments.TxtCommentEditedLabel;
            }

            if (_userImageView != null)
            {
                _userImageView.Click -= OnUserImageClick;
                _userImageView.Click += OnUserImageClick;
            }

            ItemView.LongClick -= OnLongClick;
            ItemView.LongClick += OnLongClick;

            if (_reactionsView != null)
            {
                _reactionsView.ShowAvailableReactions -= ShowAvailableReactions;
                _reactionsView.ShowAvailableReactions += ShowAvailableReactions;

                _reactionsView.ShowReactionsDetail -= ShowReactionsDetail;
                _reactionsView.ShowReactionsDetail += ShowReactionsDetail;
            }
        }

        /// <summary>
        /// This is async void because it is an event handler. It opens the reaction detail screen
        /// for the comment's post id, and it does nothing until a view model with a CommentPost has
        /// been bound.
        /// </summary>
        protected async void ShowReactionsDetail(object sender, EventArgs e)
        {
            if (_viewModel?.CommentPost != null)
            {
                await NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(new CustomReactionDetailViewModel.Navigation(_viewModel.CommentPost.Id, null));
            }
        }

        /// <summary>
        /// A request for the reaction picker is treated like a long press, so the owner receives
        /// the same LongClickEvent.
        /// </summary>
        protected void ShowAvailableReactions(object sender, EventArgs e)
        {
            OnLongClick(this, new View.LongClickEventArgs(true));
        }

        protected void OnUserImageClick(object sender, EventArgs e)
        {
            if (UserImageClickEvent != null && _viewModel != null)
            {
                UserImageClickEvent.Invoke(this, _viewModel.CreatorId);
            }
        }
        public void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            if (LongClickEvent != null && _viewModel != null)
            {
                LongClickEvent.Invoke(this, _viewModel);
            }
        }

        /// <summary>
        /// The view model must not be null, and neither may its UserImageViewModel, since both are
        /// dereferenced without a check. Reactions and AllReactions may be null; they are then not
        /// observed. Handlers are added with += and no prior removal, so each Bind must follow an
        /// OnRecycled on the previous view model, or the handlers stack up.
        /// </summary>
        public virtual void Bind(CommentViewModel viewModel)
        {
            _viewModel = viewModel;
            if (_viewModel.Reactions != null)
            {
                if (_viewModel.Reactions.AllReactions != null)
                {
                    _viewModel.Reactions.AllReactions.CollectionChanged += ReactionsCollectionChanged;
                }

                _viewModel.Reactions.PropertyChanged += ReactionsChanged;
            }

            _viewModel.PropertyChanged += PropertyChanged;

            BindUserImage(viewModel.UserImageViewModel.Url);
            BindUsername(viewModel.CreatorDisplayName);
            BindText(viewModel.Message);
            BindReactions(viewModel.Reactions);
            BindTime(viewModel.CreatedAtLabel);
            BindEdited();
        }

        protected void BindReactions(ReactionsViewModel reactions)
        {
            if (_reactionsView == null || reactions == null)
                return;

            _reactionsView.BindReactions(reactions);
        }

        /// <summary>
        /// Any add, remove or reset in AllReactions rebinds the whole reactions view from the
        /// current view model.
        /// </summary>
        protected void ReactionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BindReactions(_viewModel?.Reactions);
        }

        protected void ReactionsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_reactionsView == null || _viewModel?.Reactions == null)
                return;

            // nameof is evaluated at compile time, so these checks compare against plain names
            // such as "ReactionNumber". They read no instance and cannot throw.
            if (e.PropertyName == nameof(_viewModel.Reactions.ReactionNumber))
            {
                _reactionsView.BindReactionNumber(_viewModel.Reactions.ReactionNumberLabel);
            }

            if (e.PropertyName == nameof(_viewModel.Reactions.ShouldShowReactionView))
            {
                _reactionsView.ShouldDisplayReactions(_viewModel.Reactions.ShouldShowReactionView);
            }

            if (e.PropertyName == nameof(_viewModel.Reactions.ShouldShowReactionButton))
            {
                _reactionsView.ShouldDisplayAddReactionButton(_viewModel.Reactions.ShouldShowReactionButton);
            }

            // A MyReactionType change rebinds the whole reactions view instead of updating one
            // part.
            if (e.PropertyName == nameof(_viewModel.Reactions.MyReactionType))
            {
                BindReactions(_viewModel.Reactions);
            }
        }

        protected void BindUserImage(string url)
        {
            _userImageBinder?.SetValue(url);
        }

        protected void BindUsername(string username)
        {
            if (_userNameView != null)
            {
                _userNameView.Text = username;
            }
        }

        protected void BindTime(string createdAt)
        {
            if (_timeView != null)
            {
                _timeView.Text = createdAt;
            }
        }

        protected void BindEdited()
        {
            if (_editedTextView != null && _viewModel != null)
            {
                // The label uses Gone rather than Invisible, so it takes no space on comments that
                // were not edited.
                _editedTextView.Visibility = _viewModel.IsCommentEdited ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only text hides the text view. Otherwise a new helper parses
        /// the text for mentions. On success it shows the spannable with clickable mention spans
        /// and sets LinkMovementMethod so taps reach those spans; on failure it shows the raw text.
        /// </summary>
        protected void BindText(string comment)
        {
            if (_commentTextView == null)
                return;

            if (!string.IsNullOrWhiteSpace(comment))
            {
                _commentTextView.Visibility = ViewStates.Visible;

                var mentionHelper = new CommentMentionHelper();
                if (mentionHelper.MentionParser.TryParseText(comment, out var mentionParsingResult))
                {
                    var spannable = mentionHelper.HandleMentionParsingResult(mentionParsingResult);
                    _commentTextView.SetText(spannable, TextView.BufferType.Spannable);
                    _commentTextView.MovementMethod = LinkMovementMethod.Instance;
                }
                else
                {
                    _commentTextView.Text = comment;
                }
            }
            else
            {
                _commentTextView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// This handler is private, so the image subclass's private handler of the same name is a
        /// separate method, and both get subscribed.
        /// </summary>
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CommentViewModel.Reactions))
            {
                BindReactions(_viewModel?.Reactions);
            }

            if (e.PropertyName == nameof(CommentViewModel.IsCommentEdited))
            {
                BindEdited();
            }
        }

        /// <summary>
        /// Removes the handlers Bind added, using the same null checks, and leaves _viewModel set.
        /// </summary>
        public virtual void OnRecycled()
        {
            if (_viewModel != null)
            {
                if (_viewModel.Reactions != null)
                {
                    if (_viewModel.Reactions.AllReactions != null)
                    {
                        _viewModel.Reactions.AllReactions.CollectionChanged -= ReactionsCollectionChanged;
                    }
                    _viewModel.Reactions.PropertyChanged -= ReactionsChanged;
                }
                _viewModel.PropertyChanged -= PropertyChanged;
            }
        }
    }
}

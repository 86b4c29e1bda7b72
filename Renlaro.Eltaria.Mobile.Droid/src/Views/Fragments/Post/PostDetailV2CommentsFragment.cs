/*
 * Shows a post's comments with an input box for new and edited comments, a strip of selected media
 * and a link preview, all driven by the post comments view model. The view model's PropertyChanged
 * event is the main path from data to views: it is subscribed in OnViewModelSet and removed in
 * OnDestroy. Each known property name refreshes the list, the input text, the image button or the
 * empty-list label. OnViewCreated finds and wires the views, and OnDestroyView detaches, disposes
 * and clears them. User actions from the input and the adapters are forwarded to view model
 * commands.
 */
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using Java.Lang;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using System.ComponentModel;
using System.Linq;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Helpers.Exception;
using AndroidX.Fragment.App;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    /// <summary>
    /// Presents the fragment inside the RootViewModel host's nav_post_detail_comments container,
    /// with enter, exit and pop animations.
    /// </summary>
    [MvxFragmentPresentationAttribute(
            typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), 
            Resource.Id.nav_post_detail_comments, true, Resource.Animation.enter_from_down, Resource.Animation.abc_fade_out, Resource.Animation.abc_fade_in, Resource.Animation.exit_to_down)]
    [global::Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.post.PostDetailV2CommentsFragment")]
    public class PostDetailV2CommentsFragment : MentionsFragmentBase<PostDetailV2CommentsViewModel>, IMenuProvider
    {
        private CommentariesRecyclerView _comments;
        private MessageInput _commentInput;
        private LinkPreviewView _linkPreviewView;

        public bool IsDisplayingImagePicker { get; set; }

        protected override int FragmentId => Resource.Layout.fragment_post_detail_comments;

        protected override int SelectedMenuEntryId => @"MenuEntryHome".GetMenuEntryViewId();

        public override void OnViewModelSet()
        {
            this.ViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A new comments collection rebuilds or refreshes the adapter and then scrolls
                // back to position 0.
                case "Comments":
                    InitCommentsAdapter();
                    _comments?.SmoothScrollToPosition(0);
                    break;
                case "ReplaceBannedComment":
                    if (!string.IsNullOrEmpty(this.ViewModel.ReplaceBannedComment))
                    {
                        // The fragment's own text watcher is detached while the replacement text
                        // is written, so this programmatic change is not handled as typing, and it
                        // is reattached afterwards. The caret is placed at the end of the text, or
                        // at 0 when the text is null.
                        this._commentInput?.GetInputEditText().RemoveTextChangedListener(this);
                        this._commentInput?.GetInputEditText().SetText(this.ViewModel.ReplaceBannedComment, TextView.BufferType.Spannable);
                        this._commentInput?.GetInputEditText().SetSelection(this._commentInput.GetInputEditText()?.Text?.Length ?? 0);
                        this._commentInput?.GetInputEditText().AddTextChangedListener(this);
                    }

                    break;
                case "ClosedPicker":
                    IsDisplayingImagePicker = !ViewModel.ClosedPicker;
                    break;
                case "CanSendImages":
                    if (_commentInput != null)
                    {
                        if (this.ViewModel.CanSendImages)
                            _commentInput.ShowImageButton();
                        else
                            _commentInput.HideImageButton();
                    }

                    break;
                case "NewComment":
                    // Only a blank value clears the input; a non-blank NewComment is never copied
                    // into the field here.
                    if (string.IsNullOrWhiteSpace(this.ViewModel.NewComment))
                    {
                        _commentInput?.ClearEditText();
                    }
                    break;
                case "CommentToEdit":
                    if (_commentInput != null)
                    {
                        if (this.ViewModel.CommentToEdit != null)
                        {
                            // When ShouldUseDefaultForEdit is true, the input is left as it is.
                            if (!this.ViewModel.CommentToEdit.ShouldUseDefaultForEdit)
                            {
                                _commentInput.GetInputEditText().Text = this.ViewModel.CommentToEdit.Message;

                                // Right after the message is set as plain text, the same message
                                // is passed to DoMentionAdded as the formatted comment.
                                _commentInput.GetInputEditText().DoMentionAdded(new CommentModifiedEventArgs
                                {
                                    NewFormattedComment = this.ViewModel.CommentToEdit.Message
                                });

                                (this.Activity as RootActivity)?.ShowSoftKeyboard(_commentInput.GetInputEditText());
                                // The caret moves to the end of the loaded message after the
                                // keyboard is requested.
                                _commentInput.GetInputEditText().SetSelection(_commentInput.GetInputEditText().Length());
                            }
                        }
                        else
                        {
                            // A null CommentToEdit empties the input.
                            _commentInput.ClearEditText();
                        }
                    }
                    break;
                case "SelectedMedias":
                    this.InitMediaList();
                    // The send button depends on either source. With no media and empty or null
                    // text, the lifted comparison gives false; one selected image makes it true
                    // even with no text.
                    this._commentInput?.UpdateSendBtnForMedias(this.ViewModel.SelectedMedias.Any() || this._commentInput?.GetInputEditText()?.Text?.Length > 0);
                    break;
                case "TemporaryComment":
                    if (this.ViewModel.TemporaryComment is not null)
                    {
                        // A pending temporary comment hides the empty-list label at once, without
                        // looking at Comments.
                        this.UpdateNoCommentVisibility(true);
                    }
                    break;
                case "IsInitialLoad":
                    this.UpdateNoCommentVisibility();
                    break;
            }
        }

        private void InitMediaList()
        {
            // Returns when the view or the media list is missing.
            if (this.View?.FindViewById<HorizontalMvxRecyclerView>(Resource.Id.comments_media_list) is not
                { } recyclerView) return;

            // The adapter is created once per list, over the SelectedMedias collection current at
            // that moment. Later calls that find this adapter already set change nothing.
            if (recyclerView.Adapter is not SelectedMediaCommentRecyclerViewAdapter mediaAdapter)
            {
                mediaAdapter = new SelectedMediaCommentRecyclerViewAdapter(this.ViewModel.SelectedMedias);
                mediaAdapter.ClickOnImageView -= OnClickOnSelectedMedia;
                mediaAdapter.ClickOnImageView += OnClickOnSelectedMedia;
                mediaAdapter.RemoveImageView -= OnRemoveSelectedMedia;
                mediaAdapter.RemoveImageView += OnRemoveSelectedMedia;

                recyclerView.SetAdapter(mediaAdapter);
            }
        }

        public override void OnDestroy()
        {
            // Unsubscribing here pairs with OnViewModelSet. Until this point, property changes can
            // still arrive after OnDestroyView; the view fields are null then, and the null checks
            // in the handler skip them.
            base.OnDestroy();
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelPropertyChanged;
            }
            MentionBox.Instance.OnBackPressed();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (this.View is null) return;

            if (Activity is RootActivity rootActivity)
            {
                // The callback is registered with the view lifecycle owner, so the dispatcher
                // drops it when this view is destroyed.
                _onBackPressedCallback = new OnBackPressedWithMentionBoxCallback(this.ViewModel);
                rootActivity.OnBackPressedDispatcher.AddCallback(this.ViewLifecycleOwner, _onBackPressedCallback);
            }

            var bottomGradientView = this.View.FindViewById<View>(Resource.Id.comments_layout_bottom_gradiant);
            bottomGradientView?.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            // Setup comment input
            _commentInput = this.View.FindViewById<MessageInput>(Resource.Id.comments_list_input);
            if (_commentInput != null)
            {
                _commentInput.OnSubmit += OnSubmit;
                _commentInput.GetInputEditText().Hint = Comments.TxtCommentPlaceholder;
                _commentInput.OnAddAttachement += OnAddAttachement;

                // Without a view model the image button starts hidden; the CanSendImages property
                // change updates it later.
                if (this.ViewModel != null && ViewModel.CanSendImages)
                    _commentInput.ShowImageButton();
                else
                    _commentInput.HideImageButton();

                // Init mention management
                this.InitMentions(_commentInput.GetInputEditText(), true);
            }


            // Setup comments list
            InitCommentsList();
            this.BindPreview();

            // Setup mediaList
            var mediaListView = this.View.FindViewById<HorizontalMvxRecyclerView>(Resource.Id.comments_media_list);
            mediaListView?.AddItemDecoration(new RightSpaceItemDecoration(8));
            this.InitMediaList();

            var emptyText = this.View.FindViewById<TextView>(Resource.Id.comment_none_tile);
            emptyText.FormatViewText(TypefaceStyle.Italic, 15);
        }

        private void InitCommentsList()
        {
            if (this.View == null) return;

            this._comments = this.View.FindViewById<CommentariesRecyclerView>(Resource.Id.commentsRecylerView);
            if (this._comments == null) return;

            _comments.AddItemDecoration(new VerticalSpaceItemDecoration(16));

            // The scroll listener decides when more comments are needed; each request runs
            // LoadNextCommentsCommand.
            this._comments.AddOnScrollListener(new PostDetailCommentsOnScrollListener(() =>
            {
                ViewModel.LoadNextCommentsCommand.Execute();
            }));

            // If comments are not loaded yet, the adapter is set up later by the Comments property
            // change.
            if (this.ViewModel != null && this.ViewModel.Comments != null) InitCommentsAdapter();
        }

        /// <summary>
        /// This can run many times. The adapter is built only once, with SwapAdapter recycling any
        /// existing views, and each handler is removed before being added so repeated calls keep
        /// one subscription per event. NotifyDataSetChanged then redraws every item.
        /// </summary>
        private void InitCommentsAdapter()
        {
            UpdateNoCommentVisibility();

            if (_comments != null && this.ViewModel.Comments != null)
            {
                var commentsAdapter = _comments.Adapter as PostDetailCommentsRecyclerViewAdapter;
                if (commentsAdapter == null)
                {
                    commentsAdapter = new PostDetailCommentsRecyclerViewAdapter(BindingContext as IMvxAndroidBindingContext, null);
                    _comments.SwapAdapter(commentsAdapter, true);
                }
                commentsAdapter.LongClickEvent -= OnCommentLongClicked;
                commentsAdapter.LongClickEvent += OnCommentLongClicked;
                commentsAdapter.UserImageClickEvent -= OnUserImageClicked;
                commentsAdapter.UserImageClickEvent += OnUserImageClicked;
                commentsAdapter.DocClickEvent -= OnDocClicked;
                commentsAdapter.DocClickEvent += OnDocClicked;
                commentsAdapter.ImageClickEvent -= OnImageClicked;
                commentsAdapter.ImageClickEvent += OnImageClicked;
                (_comments.Adapter as PostDetailCommentsRecyclerViewAdapter)?.NotifyDataSetChanged();
            }
        }

        private void UpdateNoCommentVisibility(bool forceHide = false)
        {
            var emptyView = this.View?.FindViewById<TextView>(Resource.Id.comment_none_tile);
            
            if (emptyView is null)
                return;

            // forceHide hides the label whatever state the comments are in.
            if (forceHide)
            {
                emptyView.Visibility = ViewStates.Gone;
                return;
            }

            // The label is hidden only when comments exist, are non-empty and the initial load has
            // finished. For example, 3 comments while IsInitialLoad is true still show the label,
            // and a null or empty list shows it too.
            emptyView.Visibility = this.ViewModel.Comments != null && this.ViewModel.Comments.Any() && !this.ViewModel.IsInitialLoad ? ViewStates.Gone : ViewStates.Visible;
        }

        private void BindPreview()
        {
            _linkPreviewView = this.View?.FindViewById<LinkPreviewView>(Resource.Id.comments_layout_link_preview);
            // The preview view is bound to the view model's LinkPreviewViewModel; both lookups
            // tolerate a missing view.
            _linkPreviewView?.Bind(ViewModel.LinkPreviewViewModel);
        }

        public override void OnDestroyView()
        {
            // Each view is detached from the fragment, disposed and its field nulled, so handlers
            // that run later see null fields instead of disposed views.
            base.OnDestroyView();

            //Remove link preview
            if (_linkPreviewView != null)
            {
                _linkPreviewView.Dispose();
                _linkPreviewView = null;
            }

            if (Activity is RootActivity rootActivity)
            {
                // Unlocks the root activity's drawer menu as the view goes away.
                rootActivity.UnlockDrawerMenu();
            }

            if (_commentInput != null)
            {
                // Assigning null drops every handler the input holds, including those added in
                // OnViewCreated.
                _commentInput.OnSubmit = null;
                _commentInput.OnAddAttachement = null;
                _commentInput.OnDestroyView();
                _commentInput.Dispose();
                _commentInput = null;
            }


            if (_comments != null)
            {
                // The scroll listener and adapter are removed before disposal, so the list no
                // longer holds the callback that reaches the view model.
                _comments.ClearOnScrollListeners();
                _comments.SetAdapter(null);
                _comments.Dispose();
                _comments = null;
            }


        }

        public void OnSubmit(object sender, ICharSequence input)
        {
            // The submitted text is passed as a string, and the post command starts without
            // waiting for it to complete.
            ViewModel.PostCommentCommand.ExecuteAsync(input.ToString());
        }

        private void OnRemoveSelectedMedia(object sender, global::Eltaria.Mobile.Core.ViewModels.Upload.UploadImageViewModel e)
        {
            this.ViewModel.RemoveSelectedImageCommand.Execute(e);
        }

        private void OnClickOnSelectedMedia(object sender, global::Eltaria.Mobile.Core.ViewModels.Upload.UploadImageViewModel e)
        {
            this.ViewModel.ShowSelectedMediaImage.Execute(e);
        }

        public void OnAddAttachement(object sender, System.EventArgs args)
        {
            // The current draft is saved into NewComment before the media chooser opens, so the
            // view model holds it while the picker is shown.
            this.IsDisplayingImagePicker = true;
            this.ViewModel.NewComment = this._commentInput.GetInput().ToString();
            ViewModel.ShowMediaChooserCommand.Execute();
        }

        public void OnUserImageClicked(object sender, System.Guid userId)
        {
            // Tapping a user's picture opens that user's details by id.
            ViewModel.ShowUserDetailCommand.Execute(userId);
        }

        public void OnImageClicked(object sender, global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments.CommentViewModel comment)
        {
            // Tapping an image in a comment opens the gallery for that comment.
            ViewModel.ShowImageGalleryCommand.Execute(comment);
        }

        public void OnDocClicked(object sender, global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments.CommentViewModel comment)
        {
            // Tapping a document in a comment starts its download through the view model.
            ViewModel.DownloadDocumentCommand.Execute(comment);
        }

        public void OnCommentLongClicked(object sender, global::Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments.CommentViewModel comment)
        {
            // A long press opens the actions for that comment; the asynchronous command is started
            // without waiting for it.
            ViewModel.ShowCommentActionCommand.ExecuteAsync(comment);
        }
    }
}

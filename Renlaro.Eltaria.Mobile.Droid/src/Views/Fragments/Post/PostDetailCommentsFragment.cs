/*
 * Android fragment that lists a post's comments in a RecyclerView and offers an input box for
 * writing new ones, with @-mention support through the shared MentionBox singleton. The view
 * model's PropertyChanged events drive the UI: replacing Comments rebuilds the adapter, and
 * setting ReplaceBannedComment rewrites the input text. Every edit in the input goes through the
 * text-watcher callbacks to MentionBox, which raises MentionAdded and MentionDeleted. Those
 * handlers rewrite the EditText with colored spans, detaching the watcher around each rewrite.
 * OnViewCreated wires up the views, the paging scroll listener, the link preview and the mention
 * box, and OnDestroyView unwinds them. OnDestroy drops the view-model subscriptions.
 */
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using static Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.MessageInput;
using Renlaro.Eltaria.Mobile.Droid.Components;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Models;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Controls.MentionBox.Services;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    /// <summary>
    /// Messenger message that carries only its sender. LinkPreviewClicked publishes it when the
    /// link preview is tapped.
    /// </summary>
    public class PostDetailScrollToDetailMessage : MvvmCross.Plugin.Messenger.MvxMessage
    {
        public PostDetailScrollToDetailMessage(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// Companion messenger message for scrolling to the comments; like the detail message, it
    /// carries only its sender.
    /// </summary>
    public class PostDetailScrollToCommentsMessage : MvvmCross.Plugin.Messenger.MvxMessage
    {
        public PostDetailScrollToCommentsMessage(object sender)
            : base(sender)
        {
        }
    }

    /// <summary>
    /// Shown in the root view model's content frame and added to the back stack. Register fixes the
    /// Java class name so Android can recreate the fragment by name.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, addToBackStack: true, enterAnimation: Android.Resource.Animation.FadeIn, exitAnimation: Android.Resource.Animation.FadeOut)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.post.PostDetailCommentsFragment")]
    public class PostDetailCommentsFragment : MvxFragment<PostDetailCommentsViewModel>, IBackPressedAwareFragment, Android.Text.ITextWatcher, IInputListener, ITypingListener, IPostDetailCommentsClickListener, IViewPagerFragment
    {
        /// <summary>
        /// These view references are set in OnViewCreated and disposed and nulled in OnDestroyView.
        /// The null checks elsewhere depend on that.
        /// </summary>
        Android.Views.View _separator;
        RecyclerView _comments;
        MessageInput _commentInput;
        PostDetailCommentsOnScrollListener _scrollListener;

        LinkPreviewView _linkPreviewView;

        /// <summary>
        /// Subscribes as soon as the view model exists, which can be before any view is inflated.
        /// OnDestroy removes the handler.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // _comments is checked because a change can arrive before OnViewCreated or after
            // OnDestroyView has nulled the field.
            if (e.PropertyName == nameof(ViewModel.Comments) && _comments != null)
            {
                // The old adapter's events are cleared so that it stops forwarding clicks to this
                // fragment once it is swapped out.
                var existingAdapter = (PostDetailCommentsRecyclerViewAdapter)_comments.GetAdapter();
                existingAdapter?.ClearEvents();

                var adapter = new PostDetailCommentsRecyclerViewAdapter(ViewModel.Comments);
                adapter.SetCommentClickListener(this);
                _comments.SwapAdapter(adapter, false);
                // The layout manager uses reverseLayout, so position 0 is drawn at the bottom,
                // next to the input box.
                _comments.SmoothScrollToPosition(0);
            }
            // The property is matched by a string literal. Null or empty values leave the input
            // untouched.
            if (e.PropertyName == "ReplaceBannedComment"
                && !string.IsNullOrEmpty(ViewModel.ReplaceBannedComment))
            {
                // The watcher is detached so that this programmatic text does not reach MentionBox
                // as user typing. It is reattached after the caret has been moved to the end.
                _commentInput.GetInputEditText().RemoveTextChangedListener(this);
                _commentInput.GetInputEditText().SetText(ViewModel.ReplaceBannedComment, TextView.BufferType.Spannable);
                _commentInput.GetInputEditText().SetSelection(_commentInput.GetInputEditText().Text.Length);
                _commentInput.GetInputEditText().AddTextChangedListener(this);
            }

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // AdjustResize keeps the input box above the soft keyboard. OnDestroy switches back to
            // AdjustPan.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);
            AppLogger.Instance.TrackView(this);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The subscriptions are removed here rather than in OnDestroyView because the
            // PropertyChanged subscription is made in OnViewModelSet, outside the view lifecycle.
            ViewModel.MentionsCleaned -= MentionCleaned;
            ViewModel.PropertyChanged -= ViewModelPropertyChanged;
            // The return value is discarded here; the call is made only for its effect on the
            // shared MentionBox.
            MentionBox.Instance.OnBackPressed();
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

        }

        /// <summary>
        /// The fragment registers itself as the activity's current fragment before inflating. The
        /// drawer is locked here and unlocked again in OnDestroyView.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            ((RootActivity)Activity).CurrentFragment = this;
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.fragment_post_detail_comments, null);

            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            ((RootActivity)Activity).SetBackArrow();
            ((RootActivity)Activity).LockDrawerMenu();

            return view;
        }

        /// <summary>
        /// Tracks whether the pager is currently showing this page. OnResume uses it so that only
        /// the visible page reformats the action bar.
        /// </summary>
        public bool IsSelected { get; set; }

        public void OnSelected()
        {
            IsSelected = true;
            // When the fragment is not attached, only the flag is set. OnResume applies the action
            // bar later if IsSelected is still true.
            if (Activity == null)
            {
                return;
            }
            if (View != null)
            {
                // The input is looked up by id in the current View instead of through
                // _commentInput, so this works even before OnViewCreated has run.
                var editText = View.FindViewById<MessageInput>(Resource.Id.message_input);
                if (editText != null)
                {
                    editText.GetInputEditText().RequestFocus();
                }
            }
            var eltariaActionBar = new EltariaActionBarBuilder()
                .ShowSendToChatButton(ViewModel.ShouldDisplaySendToChatButton)
                .Build();
            ((RootActivity)Activity).CurrentFragment = this;
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
        }

        public void OnDeselected()
        {
            IsSelected = false;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reapplies the same action-bar setup as OnSelected, but only for the selected page,
            // so a hidden pager page cannot overwrite the menu.
            if (IsSelected)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);
                var eltariaActionBar = new EltariaActionBarBuilder()
                    .ShowSendToChatButton(ViewModel.ShouldDisplaySendToChatButton)
                    .Build();
                ((RootActivity)Activity).CurrentFragment = this;
                ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);

            }
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _separator = view.FindViewById<View>(Resource.Id.separator);
            _separator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            _commentInput = view.FindViewById<MessageInput>(Resource.Id.message_input);
            _commentInput.SetInputListener(this);
            _commentInput.SetTypingListener(this);

            ((TextView)_commentInput.GetInputEditText()).Hint = Comments.TxtCommentPlaceholder;

            _comments = view.FindViewById<RecyclerView>(Resource.Id.rv_comments);
            // reverseLayout is true and StackFromEnd is false, so item 0 sits at the bottom and
            // items further down the list appear above it.
            var linearLayout = new CatchExceptionLinearLayoutManager(Context, LinearLayoutManager.Vertical, true) { StackFromEnd = false };
            _comments.SetLayoutManager(linearLayout);
            var itemAnimator = new DefaultItemAnimator { SupportsChangeAnimations = true };
            _comments.SetItemAnimator(itemAnimator);
            _comments.AddItemDecoration(new PostDetailCommentsItemDecoration());
            // The listener invokes LoadNextCommentsCommand; when it fires is decided inside
            // PostDetailCommentsOnScrollListener.
            _scrollListener = new PostDetailCommentsOnScrollListener(() => ViewModel.LoadNextCommentsCommand.Execute());
            _comments.AddOnScrollListener(_scrollListener);

            // Attaches an adapter now if comments are already loaded. Any later replacement of
            // Comments comes through ViewModelPropertyChanged.
            if (ViewModel != null && ViewModel.Comments != null)
            {
                var existingAdapter = (PostDetailCommentsRecyclerViewAdapter)_comments.GetAdapter();
                existingAdapter?.ClearEvents();

                var adapter = new PostDetailCommentsRecyclerViewAdapter(ViewModel.Comments);
                adapter.SetCommentClickListener(this);
                _comments.SwapAdapter(adapter, false);
            }
            BindPreview(View);
            InitMentionBox(View);
        }

        void BindPreview(View view)
        {
            _linkPreviewView = view.FindViewById<LinkPreviewView>(Resource.Id.preview_view);
            _linkPreviewView.Bind(ViewModel.LinkPreviewViewModel);
            _linkPreviewView.Click += LinkPreviewClicked;
        }

        void LinkPreviewClicked(object sender, EventArgs e)
        {
            EltariaMvxMessenger.Instance.Publish(new PostDetailScrollToDetailMessage(this));
        }

        void InitMentionBox(View view)
        {
            var mentionView = this.BindingInflate(Resource.Layout.view_mentionbox_result, null);
            MentionBox.Instance.SetSearchService(SearchService.Instance);
            _commentInput.GetInputEditText().AddTextChangedListener(this);

            // Density is cast to int before multiplying. For example, at density 2.625 the popup
            // is 200 * 2 = 400 px high, not 525.
            var popupWindow = new PopupMentionBoxResultView(mentionView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, _commentInput.GetInputEditText(), null)
            {
                Height = 200 * (int)view.Context.Resources.DisplayMetrics.Density
            };

            MentionBox.Instance.MentionAdded += MentionAdded;
            MentionBox.Instance.MentionDeleted += MentionDeleted;
            // Elevation exists only from API level 21 onward, so older devices get a flat popup.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                popupWindow.Elevation = 5.0f;
            }
            MentionBox.Instance.SetResultView(popupWindow);
        }

        /// <summary>
        /// Reverses InitMentionBox: it detaches the text watcher and both mention handlers, then
        /// calls Cleanup on the shared MentionBox.
        /// </summary>
        void CleanMentionBox()
        {
            if (_commentInput != null)
            {
                _commentInput.GetInputEditText().RemoveTextChangedListener(this);

            }
            MentionBox.Instance.MentionAdded -= MentionAdded;
            MentionBox.Instance.MentionDeleted -= MentionDeleted;
            MentionBox.Instance.Cleanup();
        }
        /// <summary>
        /// Colors every mention listed in UserMentions. EndIndex is treated as inclusive, so a
        /// mention at 4..9 gets a span from 4 to 10. ExclusiveExclusive keeps text typed at either
        /// edge uncolored.
        /// </summary>
        private void MentionAdded(object sender, CommentModifiedEventArgs args)
        {
            var spanText = new Android.Text.SpannableStringBuilder(args.NewFormattedComment);
            foreach (var mention in MentionBox.Instance.UserMentions)
            {
                spanText.SetSpan(new ForegroundColorSpan(ThemeService.Instance.ButtonsColor.ToAndroidColor()), mention.StartIndex, mention.EndIndex + 1, SpanTypes.ExclusiveExclusive);
            }
            _commentInput.GetInputEditText().RemoveTextChangedListener(this);

            _commentInput.GetInputEditText().SetText(spanText, TextView.BufferType.Spannable);
            _commentInput.GetInputEditText().SetSelection(_commentInput.GetInputEditText().Text.Length);
            _commentInput.GetInputEditText().AddTextChangedListener(this);
        }

        /// <summary>
        /// Rebuilds the spans on the current text. The caret is read before SetText, because
        /// SetText resets the selection, and restored afterwards.
        /// </summary>
        private void MentionDeleted(object sender, CommentModifiedEventArgs args)
        {
            var spanText = new Android.Text.SpannableStringBuilder(_commentInput.GetInputEditText().EditableText);
            spanText.RemoveSpans();
            spanText.AddSpans();
            var index = _commentInput.GetInputEditText().SelectionStart;
            _commentInput.GetInputEditText().RemoveTextChangedListener(this);
            _commentInput.GetInputEditText().SetText(spanText, TextView.BufferType.Spannable);
            _commentInput.GetInputEditText().AddTextChangedListener(this);

            _commentInput.GetInputEditText().SetSelection(index);
        }

        /// <summary>
        /// Strips all spans from the current text and puts the caret at the end, with the watcher
        /// detached during the rewrite.
        /// </summary>
        private void MentionCleaned(object sender, EventArgs e)
        {
            var spanText = new Android.Text.SpannableStringBuilder(_commentInput.GetInputEditText().EditableText);
            spanText.RemoveSpans();
            _commentInput.GetInputEditText().RemoveTextChangedListener(this);
            _commentInput.GetInputEditText().SetText(spanText, TextView.BufferType.Spannable);
            _commentInput.GetInputEditText().SetSelection(_commentInput.GetInputEditText().Text.Length);
            _commentInput.GetInputEditText().AddTextChangedListener(this);
        }

        public override void OnDestroyView()
        {
            // The mention box is cleaned up before _commentInput is disposed, because
            // CleanMentionBox still needs its EditText to remove the watcher.
            base.OnDestroyView();
            ((RootActivity)Activity).HideSoftKeyboard();
            CleanMentionBox();

            if (_linkPreviewView != null)
            {
                _linkPreviewView.Click -= LinkPreviewClicked;
                _linkPreviewView.Dispose();
                _linkPreviewView = null;
            }

            ((RootActivity)Activity).UnlockDrawerMenu();
            if (_separator != null)
            {
                _separator.Dispose();
                _separator = null;
            }

            if (_commentInput != null)
            {
                // The listeners are cleared before disposal so the input no longer holds a
                // reference to this fragment.
                _commentInput.SetInputListener(null);
                _commentInput.SetTypingListener(null);
                _commentInput.Dispose();
                _commentInput = null;
            }

            if (_comments != null)
            {
                // The scroll listener is removed before it is disposed, so the RecyclerView never
                // calls back into a disposed object.
                _comments.RemoveOnScrollListener(_scrollListener);
                _scrollListener.Dispose();
                _scrollListener = null;


                // The adapter gets its own teardown, and SetAdapter(null) then drops the
                // RecyclerView's reference to it before the view is disposed.
                var adapter = (PostDetailCommentsRecyclerViewAdapter)_comments.GetAdapter();
                adapter?.OnDestroyView();

                _comments.SetAdapter(null);
                _comments.Dispose();
                _comments = null;
            }
        }

        public void OnStartTyping()
        {
        }

        public void OnStopTyping()
        {
        }

        public bool OnSubmit(Java.Lang.ICharSequence input)
        {
            // The typed text is copied into NewComment first, because PostCommentCommand reads the
            // comment from the view model.
            ViewModel.NewComment = input.ToString();
            ViewModel.PostCommentCommand.Execute();
            return true;
        }

        public bool OnBackPressed()
        {
            // Whether the back press is handled depends only on MentionBox.
            return MentionBox.Instance.OnBackPressed();
        }

        /// <summary>
        /// The caret position is read when the callback runs and passed along with the full text
        /// and the argument 50.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            var selectionIndex = _commentInput.GetInputEditText().SelectionStart;
            await MentionBox.Instance.UpdateCommentValue(editable.ToString(), selectionIndex, 50);
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            // Reports the range about to be replaced. For example, replacing 3 characters at index
            // 5 reports 5 to 8.
            MentionBox.Instance.SelectionChanged(start, start + count);
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        public void OnUserImageClicked(Guid userId)
        {
            // ViewModel is checked because a click can arrive when no view model is set.
            if (ViewModel != null)
            {
                ViewModel.ShowUserDetailCommand.Execute(userId);
            }
        }

        public void OnCommentLongClicked(CommentViewModel comment)
        {
            // A long press only records the comment on the bottom bar's view model.
            ViewModel.BottomBarViewModel.SelectedComment = comment;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_NsvSendToChatLabel)
            {
                ViewModel?.ShowShareLinkCommand.Execute();
            }

            // Returns true for every item, so each menu selection counts as handled here, even one
            // that is not the send-to-chat item.
            return true;
        }
    }
}

/*
 * Lets the user edit a share's comment, selected media and schedule details, and keeps that screen
 * in step with its view model. Property changes on the view model drive the action-bar buttons,
 * the home indicator, mention-box setup and the album grid. The fragment also watches its comment
 * EditText: every edit recolors the character counter and is forwarded to the shared MentionBox
 * singleton, whose MentionAdded and MentionDeleted events write the text back with colored spans.
 * The messenger subscription and mention wiring live from OnCreateView to OnDestroyView, while the
 * view-model handler lives from OnViewModelSet to OnDestroy.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Components;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Image;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Plugin.Messenger;
using Java.Interop;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Share.Twitter;
using System;
using System.Linq;
using Eltaria.DataObject.Post.Share;
using Color = Android.Graphics.Color;
using MvxPresentation = MvvmCross.Platforms.Android.Presenters.Attributes.MvxFragmentPresentationAttribute;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.Twitter
{
    /// <summary>
    /// Hosts the fragment in the root view model's container with the given id and adds it to the
    /// back stack; the four integers fill the enter, exit, pop-enter and pop-exit animation
    /// parameters of the presentation attribute.
    /// </summary>
    [MvxPresentation(typeof(global::Eltaria.Mobile.Core.ViewModels.Root.RootViewModel), Resource.Id.layout_fragment_customize_twitter_share, true,
        2130772005, 2130771969, 2130771968, 2130772013)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.share.twitter.CustomizeTwitterShareFragment")]
    public class CustomizeTwitterShareFragment : OldFragmentBase<CustomizeTwitterShareViewModel>, ITextWatcher, View.IOnTouchListener
    {
        /// <summary>
        /// Kept in a field because an MvvmCross messenger subscription lasts only while its token
        /// is referenced; it is released in OnDestroyView.
        /// </summary>
        private MvxSubscriptionToken _shareTagClickedToken;
        private View _view;
        private EditText _editText;
        /// <summary>
        /// Stops InitTwitterMentionBox from attaching the text watcher and MentionBox handlers
        /// twice, since it can run from both OnCreateView and the ShareDetails change handler;
        /// CleanTwitterMentionBox resets it.
        /// </summary>
        private bool _mentionBoxInitialized;
        /// <summary>
        /// Grid that previews the selected media; found in OnCreateView and shown or hidden as
        /// SelectedMedias changes.
        /// </summary>
        private ShowMoreImageGridLayoutView _album;

        protected override int FragmentId => Resource.Layout.layout_fragment_customize_twitter_share;

        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();

        /// <summary>
        /// With mentions enabled, MentionBox alone decides the back-press result; otherwise the
        /// view model's CancelScheduledShare decides it.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (ViewModel.ShareDetails != null && ViewModel.ShareDetails.AreMentionsEnabled)
            {
                return MentionBox.Instance.OnBackPressed();
            }

            return ViewModel.CancelScheduledShare();
        }

        /// <summary>
        /// Subscribing here ties the handler to the view model rather than to the view, so it is
        /// removed in OnDestroy and not in OnDestroyView.
        /// </summary>
        public override void OnViewModelSet()
        {
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        /// <summary>
        /// Each property is checked separately, so a single notification is matched against all
        /// four cases in turn.
        /// </summary>
        private void ViewModelPropertyChangedImpl(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.DisplayedScheduleInfo))
            {
                // A schedule being shown adds the share/delete button; with no schedule every menu
                // entry is hidden.
                if (ViewModel.DisplayedScheduleInfo != null)
                {
                    var actionBarBuilder = new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build();
                    ((RootActivity)Activity).FormatEltariaMenu(actionBarBuilder);
                }
                else
                {
                    var actionBarBuilder = new EltariaActionBarBuilder().HideAll().Build();
                    ((RootActivity)Activity).FormatEltariaMenu(actionBarBuilder);
                }
            }

            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.IsFirstStep))
            {
                // Only a true value changes the indicator to the close icon; a false value leaves
                // the current indicator unchanged.
                if (ViewModel.IsFirstStep)
                {
                    ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_x);
                }
            }
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.ShareDetails))
            {
                // Covers ShareDetails arriving after the view exists; the _view check skips
                // changes raised before OnCreateView or after OnDestroyView.
                if (_view != null && ViewModel.ShareDetails != null && ViewModel.ShareDetails.AreMentionsEnabled)
                {
                    InitTwitterMentionBox(_view);
                }
            }
            if (propertyChangedEventArgs.PropertyName == nameof(ViewModel.SelectedMedias))
            {
                // Safe() lets a null selection count as empty, so the album is hidden rather than
                // bound.
                if (ViewModel.SelectedMedias.Safe().Any())
                {
                    _album.Visibility = ViewStates.Visible;
                    DisplaySelectedMediasAsAlbum();
                }
                else
                {
                    _album.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Subscribes to tag clicks before the view is inflated, so tags clicked elsewhere are
        /// appended to the comment while this view is alive.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShareTagClickedMessage>(ref _shareTagClickedToken, ShareTagClickedMessageReceived);

            _view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            _editText = _view.FindViewById<EditText>(Resource.Id.editTextComment);
            _editText.SetOnTouchListener(this);

            ThemeHelper.FormatFab(_view.FindViewById<FloatingActionButton>(Resource.Id.fab));

            var currentCharsTextView = _view.FindViewById<TextView>(Resource.Id.txtViewRemainingChars);
            var commentMandatoryLabel = _view.FindViewById<TextView>(Resource.Id.commentCounter);
            // Colors the counter for the comment already in the view model, before any text
            // watcher is attached.
            SetRemainingCharsColor(currentCharsTextView, ViewModel.Comment.Length, commentMandatoryLabel);

            // Does nothing if ShareDetails is not loaded yet; the ShareDetails change handler then
            // performs the setup later.
            InitTwitterMentionBox(_view);

            _album = _view.FindViewById<ShowMoreImageGridLayoutView>(Resource.Id.layoutAlbum);

            if (_album != null)
            {
                _album.Click += SelectedMediasClick;
                _album.DisplayMode = ShowMoreImageGridLayoutView.DisplayModeType.Share;
            }

            // Media selected before the view was created are shown immediately, because the
            // property handler only reacts to later changes.
            if (ViewModel != null && ViewModel.SelectedMedias.Safe().Any())
            {
                DisplaySelectedMediasAsAlbum();
            }

            _view.FindViewById<LinearLayout>(Resource.Id.linearLayout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            return _view;
        }

        /// <summary>
        /// Height is set to the screen width in pixels; on a 1080-pixel-wide screen the grid is
        /// 1080 pixels tall. OnViewRecycled is called first and then the whole current selection is
        /// bound again, each item wrapped in a new media view model with a null first argument.
        /// </summary>
        private void DisplaySelectedMediasAsAlbum()
        {
            _album.Visibility = ViewStates.Visible;

            _album.LayoutParameters.Height = _album.Context.Resources.DisplayMetrics.WidthPixels;

            _album.OnViewRecycled();
            _album.BindMedias(ViewModel.SelectedMedias
                .Select(s => new EltariaMediaImageViewModel(null, s))
                .ToList());
        }

        /// <summary>
        /// Tapping the album runs the view model's media-selection command; the null check covers
        /// clicks arriving without a view model.
        /// </summary>
        private void SelectedMediasClick(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.SelectMediasCommand.Execute();
            }
        }

        /// <summary>
        /// MentionBox is a singleton, so each setup points its search service and result view at
        /// this screen. Registering the fragment as text watcher is what feeds edits into
        /// BeforeTextChanged and AfterTextChanged.
        /// </summary>
        private void InitTwitterMentionBox(View view)
        {
            if (ViewModel != null
                && ViewModel.ShareDetails != null
                && ViewModel.ShareDetails.AreMentionsEnabled
                && !_mentionBoxInitialized)
            {
                MentionBox.Instance.SetSearchService(TwitterService.Instance);

                var editText = view.FindViewById<EditText>(Resource.Id.editTextComment);
                var resultView = view.FindViewById<MentionBoxResultView>(Resource.Id.mentionResultView);

                editText.AddTextChangedListener(this);

                MentionBox.Instance.MentionAdded += MentionAdded;
                MentionBox.Instance.MentionDeleted += MentionDeleted;
                MentionBox.Instance.SetResultView(resultView);

                _mentionBoxInitialized = true;
            }
        }

        /// <summary>
        /// Reverses InitTwitterMentionBox using the fragment's View, so it must run before
        /// base.OnDestroyView clears it. Clearing the flag lets a later view set the mention box up
        /// again.
        /// </summary>
        private void CleanTwitterMentionBox()
        {
            if (View != null
                && ViewModel != null
                && ViewModel.ShareDetails != null
                && ViewModel.ShareDetails.AreMentionsEnabled)
            {
                var editText = View.FindViewById<EditText>(Resource.Id.editTextComment);

                editText.RemoveTextChangedListener(this);

                MentionBox.Instance.MentionAdded -= MentionAdded;
                MentionBox.Instance.MentionDeleted -= MentionDeleted;
                MentionBox.Instance.Cleanup();

                _mentionBoxInitialized = false;
            }
        }

        /// <summary>
        /// Runs after every edit, including appended tags and programmatic SetText calls made while
        /// the watcher is attached. The counter is recolored with the new length, then the full
        /// text and cursor position are handed to MentionBox.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            var currentCharsTextView = View.FindViewById<TextView>(Resource.Id.txtViewRemainingChars);
            var commentMandatoryLabel = View.FindViewById<TextView>(Resource.Id.commentCounter);
            SetRemainingCharsColor(currentCharsTextView, editable.Length(), commentMandatoryLabel);

            var cursorPosition = _view.FindViewById<EditText>(Resource.Id.editTextComment).SelectionStart;

            await MentionBox.Instance.UpdateCommentValue(editable.ToString(), cursorPosition, 50);
        }

        /// <summary>
        /// Reports the range about to be replaced; deleting three characters starting at index 10
        /// reports SelectionChanged(10, 13).
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            MentionBox.Instance.SelectionChanged(start, start + count);
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        /// <summary>
        /// Rebuilds the text from NewFormattedComment rather than the editor contents. EndIndex is
        /// treated as inclusive, so a mention spanning 5 to 12 gets a span ending at 13.
        /// ExclusiveExclusive keeps text typed at either edge of a mention from inheriting its
        /// color.
        /// </summary>
        private void MentionAdded(object sender, CommentModifiedEventArgs args)
        {
            var editText = _view.FindViewById<EditText>(Resource.Id.editTextComment);
            var spannableComment = new SpannableStringBuilder(args.NewFormattedComment);

            foreach (var mention in MentionBox.Instance.UserMentions)
            {
                spannableComment.SetSpan(new ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(AndroidService.Instance.Context, Resource.Color.mentions_color))), mention.StartIndex, mention.EndIndex + 1, SpanTypes.ExclusiveExclusive);
            }

            // The watcher is detached around SetText so replacing the text does not re-enter
            // AfterTextChanged and feed MentionBox its own output; the cursor is then moved to the
            // end.
            editText.RemoveTextChangedListener(this);
            editText.SetText(spannableComment, TextView.BufferType.Spannable);
            editText.SetSelection(editText.Text.Length);
            editText.AddTextChangedListener(this);
        }

        /// <summary>
        /// Keeps the editor's existing text and only rebuilds its spans, unlike MentionAdded, which
        /// takes the new text from the event.
        /// </summary>
        private void MentionDeleted(object sender, CommentModifiedEventArgs args)
        {
            var editText = _view.FindViewById<EditText>(Resource.Id.editTextComment);
            var spannableComment = new SpannableStringBuilder(editText.EditableText);

            spannableComment.RemoveSpans();
            spannableComment.AddSpans();

            // Read before SetText, which moves the cursor, so the user's position can be restored
            // once the watcher is back.
            var position = editText.SelectionStart;

            editText.RemoveTextChangedListener(this);
            editText.SetText(spannableComment, TextView.BufferType.Spannable);
            editText.AddTextChangedListener(this);
            editText.SetSelection(position);
        }

        /// <summary>
        /// Tags are appended with a leading space. Append fires the text watcher, so the counter
        /// and MentionBox see the new text; without a view the message is dropped.
        /// </summary>
        private void ShareTagClickedMessageReceived(ShareTagClickedMessage message)
        {
            if (View != null)
            {
                View.FindViewById<EditText>(Resource.Id.editTextComment).Append(" " + message.Tag.Text);
            }
        }

        /// <summary>
        /// Teardown runs before base.OnDestroyView because CleanTwitterMentionBox and the field
        /// disposals need the view still attached. The Java peers are disposed and the fields
        /// nulled so they do not outlive the view.
        /// </summary>
        public override void OnDestroyView()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<ShareTagClickedMessage>(ref _shareTagClickedToken);

            CleanTwitterMentionBox();

            _editText.SetOnTouchListener(null);
            _editText.Dispose();
            _editText = null;

            _album.Click -= SelectedMediasClick;

            _view.Dispose();
            _view = null;

            base.OnDestroyView();
        }

        /// <summary>
        /// Green when the comment is acceptable, red with the mandatory label shown otherwise; with
        /// a null counter view nothing changes.
        /// </summary>
        private void SetRemainingCharsColor(TextView remainingTextView, int commentLength, TextView commentMandatoryLabel)
        {
            if (remainingTextView != null)
            {
                // The counter turns red when the Twitter limit is exceeded or the comment is
                // shorter than 4 characters. The 4-character minimum is skipped only when the post
                // is not posted as your own and comes from a EltariaImport network. For example,
                // a 3-character comment on an own post shows the mandatory label.
                if ((ViewModel.TwitterRemainingChars < 0) || ((ViewModel.IsPostAsYourOwn && commentLength < 4) || (!ViewModel.IsPostAsYourOwn && ViewModel.Post.SocialNetworkType.ToSocialNetworkNameSdo() != global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.EltariaImport && commentLength < 4)))
                {
                    commentMandatoryLabel.Visibility = ViewStates.Visible;
                    remainingTextView.SetTextColor(Color.ParseColor("#ff0000"));
                }
                else
                {
                    commentMandatoryLabel.Visibility = ViewStates.Gone;
                    remainingTextView.SetTextColor(Color.ParseColor("#12b512"));
                }
            }
        }

        /// <summary>
        /// Titles the screen with the target network's enum name, first letter uppercased.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.TargetNetwork.ToString().ToFirstLetterUpperCase());
        }

        /// <summary>
        /// Repeats the property-handler logic because that handler reacts only to changes; a
        /// schedule or first-step state set before the screen starts is applied here. Unlike the
        /// handler, a null schedule does not hide the menu here.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            if (ViewModel.DisplayedScheduleInfo != null)
            {
                var actionBarBuilder = new EltariaActionBarBuilder().ShowShareDeleteButton(true).Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBarBuilder);
            }
            if (ViewModel.IsFirstStep)
            {
                ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_x);
            }
        }

        /// <summary>
        /// Only the share/delete item runs DeleteScheduleCommand, yet true is returned for every
        /// item, so no selection reaches other handlers.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ViewModel.DeleteScheduleCommand.Execute(null);
            }

            return true;
        }

        /// <summary>
        /// While the focused field has non-blank text, parents are asked not to steal touches, so
        /// the field can scroll its own text. A Scroll action releases that request. Returning
        /// false lets the EditText still handle the touch itself for focus and cursor placement.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (_editText.HasFocus && _editText.Text.IsNotNullOrWhiteSpace())
            {
                v.Parent.RequestDisallowInterceptTouchEvent(true);
                switch (e.Action & MotionEventActions.Mask)
                {
                    case MotionEventActions.Scroll:
                        v.Parent.RequestDisallowInterceptTouchEvent(false);
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Theming needs the inflated view, so it is skipped when none was created.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            InitLayout();
        }

        /// <summary>
        /// Applies theme colors and text styles to every section of the layout through the
        /// fragment's View, then gives the location list a static-binding adapter.
        /// </summary>
        private void InitLayout()
        {
            View.FindViewById<AndroidX.CoordinatorLayout.Widget.CoordinatorLayout>(Resource.Id.coordinatorLayout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            View.FindViewById<Google.Android.Material.AppBar.CollapsingToolbarLayout>(Resource.Id.toolbar_layout).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            View.FindViewById<LinearLayout>(Resource.Id.layoutDate).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txtViewDateTitle), TypefaceStyle.Bold, 15);

            View.FindViewById<ImageView>(Resource.Id.imgViewLogo)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.txtViewUsername), 17);

            ThemeHelper.FormatViewEdit(View.FindViewById<EditText>(Resource.Id.editTextComment));

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewTagsSelectionTitle), TypefaceStyle.Bold, 15);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewNasty), TypefaceStyle.Bold, 15);

            View.FindViewById<ImageView>(Resource.Id.imageViewNasty)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewNastyDesc), TypefaceStyle.Normal, 13);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewProvideTags), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewLocation), TypefaceStyle.Bold, 15);

            ThemeHelper.FormatViewCheckBox(View.FindViewById<AndroidX.AppCompat.Widget.AppCompatCheckBox>(Resource.Id.checkboxConnectEvent));

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewConnectEvent), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewRepeat), TypefaceStyle.Bold, 15);

            View.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id.cardViewRepeat).SetCardBackgroundColor(ThemeService.Instance.WallBackgroundColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewRepeatEveryDay), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewTextDateTime(View.FindViewById<TextView>(Resource.Id.txtViewScheduleDateTime));

            View.FindViewById<ImageView>(Resource.Id.imageViewRepeatEveryDay)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txtViewScheduleSaveDate), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewLocationName), TypefaceStyle.Normal, 15);

            View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.locationslistBindableRecyclerView).Adapter = new StaticBindableRecyclerAdapter(base.BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetTagsStaticBindingSet());
        }

        /// <summary>
        /// Maps an item layout id to the bindings applied to views of that layout. Its single entry
        /// applies link styling to the tag text in each item_voice_bubble row.
        /// </summary>
        private System.Collections.Generic.IDictionary<int, StaticBindingSet> GetTagsStaticBindingSet()
        {
            var tagsStaticBindingSetById = new System.Collections.Generic.Dictionary<int, StaticBindingSet>();

            var textViewTagStaticBindingSetPair = new StaticBindingSet();

            textViewTagStaticBindingSetPair.Bind<TextView>(Resource.Id.textViewTag).Do((textView) =>
            {
                ThemeHelper.FormatViewLink(textView);
            });

            tagsStaticBindingSetById.Add(Resource.Layout.item_voice_bubble, textViewTagStaticBindingSetPair);

            return tagsStaticBindingSetById;
        }
    }
}

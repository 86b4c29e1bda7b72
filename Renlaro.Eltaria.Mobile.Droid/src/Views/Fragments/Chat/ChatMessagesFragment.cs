/*
 * Shows a chat room's message list and input box inside the root activity, turning
 * ChatMessagesViewModel property changes into toolbar, adapter, input-state and waiting-indicator
 * updates. Lifecycle methods work in pairs. OnCreate subscribes to the chat message bus and to
 * messenger messages, and OnDestroy releases them. OnCreateView and OnViewCreated wire the input
 * listeners, adapter, scroll listener and mention box, and OnDestroyView tears them down. Input,
 * typing, recording, attachment and message-click callbacks forward to view-model commands, while
 * the shared MentionBox singleton receives the input's text edits and reports mentions back, which
 * are redrawn as colored spans. The room is joined in OnViewCreated for chat rooms and in
 * OnSelected, and left in OnDestroyView for chat rooms and in OnDeselected, each time only while
 * the user has not left it.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models;
using Renlaro.Eltaria.Mobile.Droid.Components;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Listeners.Chat;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Competition;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    /// <summary>
    /// Presented in the root view model's navigation host with enter, exit and pop animations,
    /// passing the Inclusive pop-back-stack flag to the presenter.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.nav_host_fragment, true,
        Resource.Animation.fragment_browse_enter,
        Resource.Animation.fragment_browse_exit,
        Resource.Animation.fragment_pop_enter,
        Resource.Animation.fragment_pop_exit,
        popBackStackImmediateFlag: MvvmCross.Platforms.Android.Presenters.Attributes.MvxPopBackStack.Inclusive
    )]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatMessagesFragment")]
    public class ChatMessagesFragment : MvxFragment<ChatMessagesViewModel>, MessageInput.IInputListener, MessageInput.ITypingListener, MessageInput.IAttachmentsListener, MessageInput.IRecordListener, ITextWatcher, PopupWindow.IOnDismissListener, AvailableReactionsView.IReactionClickedListener, IViewPagerFragment, IBackPressedAwareFragment, IChatMessageClickListener
    {
        /// <summary>
        /// Created in OnViewCreated to load older messages while scrolling, then removed from the
        /// list and disposed in OnDestroyView.
        /// </summary>
        private ChatMessagesOnScrollListener _scrollListener;
        /// <summary>
        /// Rx subscription made in OnCreate and disposed in OnDestroy. It is observed on the main
        /// thread, so its handler runs on the UI thread.
        /// </summary>
        private IDisposable _chatMessageReceivedToken;
        /// <summary>
        /// Subscribed in OnCreate and released by ref in OnDestroy, which lets the messenger clear
        /// the token fields.
        /// </summary>
        private MvxSubscriptionToken _scrollToBottomToken;
        private MvxSubscriptionToken _showAvailableReactionsToken;
        private MvxSubscriptionToken _chatMessageLongClickedToken;
        /// <summary>
        /// Kept so that each new unread-messages toast cancels the one still on screen before it is
        /// shown.
        /// </summary>
        private Toast _previousToast;
        /// <summary>
        /// Built from the current adapter's style in OnViewCreated, or later on the first long
        /// click or reaction request. OnDestroyView closes and disposes it.
        /// </summary>
        private AvailableReactionsView _reactionsPopup;
        /// <summary>
        /// Assigned in OnCreateView and set to null in OnDestroyView, so code that runs outside
        /// that span has to check it for null.
        /// </summary>
        private DialogMessagesRecyclerView _messages;
        private ChatMessageAnswerView _answerView;
        private MessageInput _messageInput;
        /// <summary>
        /// These three views are inflated once by InitToolbar into the action bar's custom view,
        /// and later calls only refresh their content.
        /// </summary>
        private ImageView _roomImage;
        private TextView _roomName;
        private ImageView _encryptedIcon;
        /// <summary>
        /// The waiting label and image fade in while the room does not allow sending messages, and
        /// fade out again when it does.
        /// </summary>
        private TextView _waitingLabel;
        private ImageView _waitingImage;
        /// <summary>
        /// Keeps InitMentionBox from running twice, once from OnViewCreated and again when
        /// Participants changes. OnDestroyView resets it.
        /// </summary>
        private bool _isMentionBoxInitialized;
        /// <summary>
        /// Set to true by OnAddAttachement, and later both flags follow the negation of
        /// ViewModel.ClosedPicker.
        /// </summary>
        public bool IsDisplayingImagePicker { get; set; }
        public bool IsDisplayingDocPicker { get; set; }
        /// <summary>
        /// Reads the caret position after the edit and hands the whole text plus that position to
        /// MentionBox, which may raise MentionAdded or MentionDeleted. The fragment only receives
        /// this callback after InitMentionBox has registered it as a text watcher.
        /// </summary>
        public async void AfterTextChanged(IEditable editable)
        {
            var position = _messageInput.GetInputEditText().SelectionStart;

            await MentionBox.Instance.UpdateCommentValue(((Java.Lang.ICharSequence)editable).ToString(), position);
        }

        /// <summary>
        /// Reports the range that is about to be replaced. Replacing 3 characters at index 5
        /// reports the range 5 to 8.
        /// </summary>
        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            MentionBox.Instance.SelectionChanged(start, start + count);
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
        }

        /// <summary>
        /// MentionsCleaned is unsubscribed again in OnDestroy.
        /// </summary>
        public override void OnViewModelSet()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
                ViewModel.MentionsCleaned += MentionCleaned;
            }
        }

        /// <summary>
        /// Releases what OnCreate and OnViewModelSet set up. This is separate from OnDestroyView,
        /// because these subscriptions outlive the view.
        /// </summary>
        public override void OnDestroy()
        {
            // After this call, ChatMessageReceived no longer runs for this fragment.
            _chatMessageReceivedToken.Dispose();

            EltariaMvxMessenger.Instance.Unsubscribe<ShowAvailableReactionsMessage>(ref _showAvailableReactionsToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ScrollToBottomMessage>(ref _scrollToBottomToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ChatMessageLongClickedMessage>(ref _chatMessageLongClickedToken);

            if (ViewModel != null)
            {
                // ParticipantsChanged was only attached in the property handler for chat rooms
                // with a participant list, so the same condition guards its removal.
                if (ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.Participants != null)
                {
                    ViewModel.Participants.CollectionChanged -= ParticipantsChanged;
                }

                ViewModel.MentionsCleaned -= MentionCleaned;
            }

            MentionBox.Instance.OnBackPressed();

            // Puts back the AdjustPan mode that OnCreate replaced with AdjustResize.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);

            base.OnDestroy();
        }

        /// <summary>
        /// Undoes OnCreateView and OnViewCreated: detaches listeners, disposes views and clears
        /// their fields. Because the method is async void, control returns to the framework at the
        /// LeaveRoom await, and _isMentionBoxInitialized is reset only after LeaveRoom completes.
        /// </summary>
        public override async void OnDestroyView()
        {
            base.OnDestroyView();

            if (Activity != null)
            {
                ((RootActivity)Activity).HideSoftKeyboard();
            }

            // Runs before _messageInput is cleared, because it needs the input's edit text to
            // remove this fragment as a text watcher.
            CleanMentionBox();

            // Listeners are cleared before Dispose so that the disposed input can no longer call
            // back into the fragment.
            if (_messageInput != null)
            {
                _messageInput.SetInputListener(null);
                _messageInput.SetTypingListener(null);
                _messageInput.SetAttachmentsListener(null);
                _messageInput.SetRecordListener(null);
                _messageInput.Dispose();
                _messageInput = null;
            }

            if (_messages != null)
            {
                // The scroll listener is removed before the list is disposed, so older messages
                // are no longer loaded from a view being torn down.
                if (_scrollListener != null)
                {
                    _messages.RemoveOnScrollListener(_scrollListener);
                    _scrollListener.Dispose();
                    _scrollListener = null;
                }

                // The adapter gets its own cleanup while it is still attached, before
                // SetAdapter(null) detaches it.
                var adapter = (DialogMessagesRecyclerViewAdapter)_messages.GetAdapter();

                adapter?.OnDestroyView();

                _messages.OnDestroyView();
                _messages.SetAdapter(null);
                _messages.Dispose();
                _messages = null;
            }

            // Listeners are cleared before Close, so any dismissal caused by closing does not
            // reach OnDismiss or OnReactionClicked.
            if (_reactionsPopup != null )
            {
                _reactionsPopup.SetOnDismissListener(null);
                _reactionsPopup.SetReactionClickedListener(null);
                _reactionsPopup.Clean();
                _reactionsPopup.Close();
                _reactionsPopup.Dispose();
                _reactionsPopup = null;
            }
            
            // Chat rooms locked the drawer in OnCreateView, so it is unlocked here, and the room
            // is left unless the user already left.
            if (ViewModel != null && ViewModel.RoomKey == PushGroupKeySdo.ChatRoom)
            {
                if (Activity != null)
                {
                    ((RootActivity)Activity).UnlockDrawerMenu();                    
                }
                
                if (!ViewModel.HasUserLeft)
                {
                    await ViewModel.LeaveRoom();
                }
            }

            _isMentionBoxInitialized = false;
        }
        
        /// <summary>
        /// Switches the action bar back to a plain title, undoing the custom room view that
        /// InitToolbar installs. OnPause calls it.
        /// </summary>
        private void ClearToolbar()
        {
            var rootActivity = (RootActivity)Activity;

            var actionBar = rootActivity.SupportActionBar;
            // With the mask covering ShowCustom and ShowTitle, the options value turns ShowTitle
            // on and ShowCustom off.
            actionBar?.SetDisplayOptions(ActionBar.DisplayShowTitle, ActionBar.DisplayShowCustom | ActionBar.DisplayShowTitle);
        }

        /// <summary>
        /// Each block tests the property name on its own, so one name can run more than one block.
        /// Participants runs both the mention-box block and the send-state block.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The rebuilt menu shows share/delete only while selecting messages that may be
            // deleted, and chat info only for chat rooms whose participants have loaded.
            if (e.PropertyName == nameof(ViewModel.IsSelecting) && Activity != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting && ViewModel.CanDeleteMessages)
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBar);
            }
            if (e.PropertyName == nameof(ViewModel.CanDeleteMessages) && Activity != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting && ViewModel.CanDeleteMessages)
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBar);
            }

            // The name, image and encryption changes all re-run InitToolbar, which does nothing
            // until both the name and the image are non-blank.
            if (e.PropertyName == nameof(ViewModel.RoomName))
            {
                InitToolbar();
            }

            if (e.PropertyName == nameof(ViewModel.GroupImage))
            {
                InitToolbar();
            }

            if (e.PropertyName == nameof(ViewModel.RoomEncryptionType))
            {
                InitToolbar();
            }

            if (e.PropertyName == nameof(ViewModel.ClosedPicker))
            {
                IsDisplayingImagePicker = !ViewModel.ClosedPicker;
                IsDisplayingDocPicker = !ViewModel.ClosedPicker;
            }

            // Each new GroupedMessages value gets a fresh adapter, and the old adapter's events
            // are cleared first. Passing false to SwapAdapter lets RecyclerView keep the views
            // already on screen instead of recycling them all.
            if (e.PropertyName == nameof(ViewModel.GroupedMessages) && ViewModel.GroupedMessages != null && _messages != null)
            {
                var messagesRecyclerViewAdapter = (DialogMessagesRecyclerViewAdapter)_messages.GetAdapter();
                messagesRecyclerViewAdapter?.ClearEvents();
                var updatedRecyclerViewAdapter = new DialogMessagesRecyclerViewAdapter(groups: ViewModel.GroupedMessages);
                updatedRecyclerViewAdapter.SetMessageClickListener(this);
                updatedRecyclerViewAdapter.NotifyDataSetChanged();
                _messages.SwapAdapter(updatedRecyclerViewAdapter, false);
            }

            // Sets up mentions the first time participants arrive for a room that is not
            // one-to-one, provided the view exists. Chat rooms also follow later list changes to
            // refresh the search service.
            if (e.PropertyName == nameof(ViewModel.Participants) && ViewModel.ConversationType != RoomConversationTypeSdo.OneToOne 
                                                                 && !_isMentionBoxInitialized && View != null)
            {
                InitMentionBox(View);

                if (ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.Participants != null)
                {
                    ViewModel.Participants.CollectionChanged += ParticipantsChanged;
                }
            }

            if (e.PropertyName == nameof(ViewModel.HasLoadedParticipants) && Activity != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting && ViewModel.CanDeleteMessages)
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBar);
            }

            // A reply target shows the answer view and opens the keyboard on the input. Clearing
            // the target hides the view again.
            if (e.PropertyName == nameof(ViewModel.CurrentAnswer))
            {
                if (ViewModel.CurrentAnswer == null)
                {
                    _answerView.Visibility = ViewStates.Gone;
                }                
                else
                {
                    _answerView.Visibility = ViewStates.Visible;
                    ((RootActivity)Activity).ShowSoftKeyboard(_messageInput.GetInputEditText());
                }
            }

            // When sending is allowed, the input is enabled and the waiting indicators fade to
            // alpha 0 over 500 ms while staying visible. Otherwise the input is disabled and the
            // indicators fade in from 0.
            if (e.PropertyName == nameof(ViewModel.CanSendMessages) && _messageInput != null)
            {
                if (ViewModel.CanSendMessages)
                {
                    _messageInput.Enable();
                    _messageInput.Visibility = ViewStates.Visible;
                    _waitingLabel.Animate()
                        .Alpha(0)
                        .SetDuration(500)
                        .SetInterpolator(new AccelerateInterpolator())
                        .Start();
                    _waitingImage.Animate()
                        .Alpha(0)
                        .SetDuration(500)
                        .SetInterpolator(new AccelerateInterpolator())
                        .Start();
                }
                else
                {
                    _messageInput.Disable();

                    Glide.With(_waitingImage)
                       .Load(Resource.Drawable.Duck_Twirl)
                       .Into(_waitingImage);

                    _waitingLabel.Text = ChatStrings.TxtWaitingLabel;
                    _waitingLabel.FormatViewTitle();
                    // Alpha is reset to 0 before the views are made visible, so each fade-in
                    // starts from transparent rather than flashing in.
                    _waitingLabel.Alpha = 0;
                    _waitingImage.Alpha = 0;
                    _waitingLabel.Visibility = ViewStates.Visible;
                    _waitingImage.Visibility = ViewStates.Visible;

                    _waitingLabel.Animate()
                       .Alpha(1)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                    _waitingImage.Animate()
                       .Alpha(1)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                }
            }

            // This repeats the CanSendMessages handling when the participants change, but takes
            // the label from ViewModel.WaitingLabel instead of the fixed string.
            if (e.PropertyName == nameof(ViewModel.Participants) && _messageInput != null)
            {
                if (ViewModel.CanSendMessages)
                {
                    _messageInput.Enable();
                    _messageInput.Visibility = ViewStates.Visible;
                    _waitingLabel.Animate()
                       .Alpha(0)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                    _waitingImage.Animate()
                       .Alpha(0)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                }
                else
                {
                    _messageInput.Disable();

                    Glide.With(_waitingImage)
                       .Load(Resource.Drawable.Duck_Twirl)
                       .Into(_waitingImage);

                    _waitingLabel.Text = ViewModel.WaitingLabel;
                    _waitingLabel.FormatViewTitle();
                    _waitingLabel.Alpha = 0;
                    _waitingImage.Alpha = 0;
                    _waitingLabel.Visibility = ViewStates.Visible;
                    _waitingImage.Visibility = ViewStates.Visible;

                    _waitingLabel.Animate()
                       .Alpha(1)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                    _waitingImage.Animate()
                       .Alpha(1)
                       .SetDuration(500)
                       .SetInterpolator(new AccelerateInterpolator())
                       .Start();
                }
            }

            if (e.PropertyName == nameof(ViewModel.CanSendImages) && _messageInput != null)
            {
                if (ViewModel.CanSendImages)
                {
                    _messageInput.ShowImageButton();
                }
                else
                {
                    _messageInput.HideImageButton();
                }
            }
        }

        /// <summary>
        /// Builds a new search service from the full current participant list on every change,
        /// whatever the kind of change.
        /// </summary>
        private void ParticipantsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            MentionBox.Instance.SetSearchService(new MentionBoxRoomSearchService(ViewModel.Participants));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // RootActivity.CurrentFragment stays unchanged while it is a CompetitionHubFragment;
            // otherwise this fragment becomes the current one.
            if (!(((RootActivity)Activity).CurrentFragment is CompetitionHubFragment))
            {
                ((RootActivity)Activity).CurrentFragment = this;
            }

            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);

            var view = this.BindingInflate(Resource.Layout.fragment_chat_messages, null);
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            view.FindViewById<View>(Resource.Id.divider).SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());

            _messageInput = view.FindViewById<MessageInput>(Resource.Id.input);
            _messageInput.SetInputListener(this);
            _messageInput.SetTypingListener(this);
            _messageInput.SetAttachmentsListener(this);
            _messageInput.SetRecordListener(this);

            // Sets the initial input state from the view model. Later changes arrive through
            // ViewModelOnPropertyChanged.
            if (ViewModel != null)
            {
                if (ViewModel.CanSendImages)
                {
                    _messageInput.ShowImageButton();
                }
                else
                {
                    _messageInput.HideImageButton();
                }

                if (ViewModel.CanSendMessages)
                {
                    _messageInput.Enable();
                }
                else
                {
                    _messageInput.Disable();
                }

                // The audio button appears only in rooms that are not competition rooms and whose
                // encryption type is ClearText.
                if (!ViewModel.IsCompetitionRoom && ViewModel.RoomEncryptionType == RoomEncryptionTypeSdo.ClearText)
                {
                    _messageInput.ShowAudioButton();
                }
                else
                {
                    _messageInput.HideAudioButton();
                }
            }

            if (ViewModel != null)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting && ViewModel.CanDeleteMessages)
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBar);

                ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.RoomName);
                // Chat rooms show a back arrow and lock the drawer, which OnDestroyView unlocks.
                if (ViewModel.RoomKey == PushGroupKeySdo.ChatRoom)
                {
                    ((RootActivity)Activity).SetBackArrow();
                    ((RootActivity)Activity).LockDrawerMenu();
                }
            }

            var progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            var tintColor = ThemeService.Instance.ProgressBarColor.ToAndroidColor();

            // API 29 and above tint through a BlendModeColorFilter, while older versions fall back
            // to SetTint.
            if ((int)Build.VERSION.SdkInt >= 29)
            {
                progressBar.IndeterminateDrawable.SetColorFilter(new BlendModeColorFilter(tintColor, BlendMode.SrcAtop));
            }
            else
            {
                progressBar.IndeterminateDrawable.SetTint((int)tintColor);
            }

            view.FindViewById<TextView>(Resource.Id.textView).FormatViewText(TypefaceStyle.Italic, 15);

            _messages = view.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messages);

            _waitingImage = view.FindViewById<ImageView>(Resource.Id.waitingImage);
            _waitingLabel = view.FindViewById<TextView>(Resource.Id.waitingLabel);
            _answerView = view.FindViewById<ChatMessageAnswerView>(Resource.Id.answerView);

            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollToBottomMessage>(ref _scrollToBottomToken, ScrollToBottomMessageReceived);

            return view;
        }

        /// <summary>
        /// These subscriptions last until OnDestroy and can fire while no view exists, which is why
        /// their handlers check View for null.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _chatMessageReceivedToken = ChatMessageBus.Instance.ChatMessageReceivedObservable
                .ObserveOn(global::Android.App.Application.SynchronizationContext)
                .Subscribe(ChatMessageReceived);

            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ScrollToBottomMessage>(ref _scrollToBottomToken, ScrollToBottomMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShowAvailableReactionsMessage>(ref _showAvailableReactionsToken, ShowAvailableReactionsMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ChatMessageLongClickedMessage>(ref _chatMessageLongClickedToken, ChatMessageLongClickedMessageReceived);

            // AdjustResize shrinks the window for the keyboard so the input stays visible.
            // OnDestroy restores AdjustPan.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustResize);

            AppLogger.Instance.TrackView(this);
        }

        /// <summary>
        /// Async void: the join awaits on the thread pool, and the view may be destroyed before it
        /// returns.
        /// </summary>
        public override async void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (ViewModel != null && ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && !ViewModel.HasUserLeft)
            {
                await Task.Run(() => ViewModel.JoinRoom());

                // OnDestroyView sets _messages to null, so a null field here means the view is
                // gone and setup stops.
                if (_messages == null)
                {
                    return;
                }
            }

            // Binds any messages that were already loaded before the view existed.
            if (ViewModel != null && ViewModel.GroupedMessages != null)
            {
                var messagesRecyclerViewAdapter = (DialogMessagesRecyclerViewAdapter)_messages.GetAdapter();
                messagesRecyclerViewAdapter?.ClearEvents();
                var updatedRecyclerViewAdapter = new DialogMessagesRecyclerViewAdapter(groups: ViewModel.GroupedMessages);
                updatedRecyclerViewAdapter.SetMessageClickListener(this);
                _messages.SwapAdapter(updatedRecyclerViewAdapter, false);
            }

            // The reactions popup needs an adapter's style. If no messages were bound yet,
            // _reactionsPopup stays null until a message is long-clicked.
            var recyclerViewAdapter = _messages.GetAdapter() as DialogMessagesRecyclerViewAdapter;

            if (recyclerViewAdapter != null)
            {
                _reactionsPopup = NewReactionsPopup(recyclerViewAdapter);
            }

            // The listener runs LoadPreviousMessagesCommand, so scrolling toward older messages
            // loads the next earlier page.
            _scrollListener = new ChatMessagesOnScrollListener(() =>
            {
                ViewModel.LoadPreviousMessagesCommand.Execute();
            });

            _messages.AddOnScrollListener(_scrollListener);

            // Mentions are enabled only with more than one participant, and only in competition
            // rooms or chat rooms that are not one-to-one.
            if (ViewModel != null && ViewModel.Participants.Safe().Count > 1 && !_isMentionBoxInitialized)
            {
                if (ViewModel.RoomKey == PushGroupKeySdo.CompetitionRoom
                    || (ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.ConversationType != RoomConversationTypeSdo.OneToOne))
                {
                    InitMentionBox(view);
                }
            }

            InitToolbar();
        }

        /// <summary>
        /// Returns early until the activity, view model, non-blank room name and image, and action
        /// bar all exist. The first complete call inflates and installs the custom room view, and
        /// every call refreshes the image, the name colour and text, and the lock icon.
        /// </summary>
        private void InitToolbar()
        {
            if (Activity == null)
            {
                return;
            }

            if (ViewModel == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(ViewModel.RoomName))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(ViewModel.GroupImage))
            {
                return;
            }

            var rootActivity = (RootActivity)Activity;

            var actionBar = rootActivity.SupportActionBar;
            if (actionBar == null)
            {
                return;
            }

            // This turns ShowCustom on and ShowTitle off, the reverse of ClearToolbar.
            actionBar.SetDisplayOptions(ActionBar.DisplayShowCustom, ActionBar.DisplayShowCustom | ActionBar.DisplayShowTitle);

            if (_roomName == null || _roomImage == null || _encryptedIcon == null)
            {
                var chatRoomDetailView = LayoutInflater.Inflate(Resource.Layout.view_chat_room_detail_button, null);

                _roomImage = chatRoomDetailView.FindViewById<ImageView>(Resource.Id.roomImage);
                _roomName = chatRoomDetailView.FindViewById<TextView>(Resource.Id.roomName);
                _encryptedIcon = chatRoomDetailView.FindViewById<ImageView>(Resource.Id.iconEncrypted);

                GlideHelper.WithCurrentFragmentOrDefaultContext(_encryptedIcon.Context)
                    .Load(Resource.Drawable.Icon_EncryptedRoom)
                    .Into(_encryptedIcon);

                _encryptedIcon.SetColorFilter(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());

                actionBar.SetCustomView(chatRoomDetailView, new ActionBar.LayoutParams(ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.MatchParent));
            }

            // Loads the room image from ViewModel.GroupImage through Glide.
            GlideHelper.WithCurrentFragmentOrDefaultContext(_roomImage.Context)
                .Load(ViewModel.GroupImage)
                .Into(_roomImage);

            _roomName.SetTextColor(ThemeService.Instance.TopMenuForegroundColor.ToAndroidColor());
            _roomName.Text = ViewModel.RoomName;

            // The lock icon shows for any encryption type other than ClearText.
            if (ViewModel.RoomEncryptionType != RoomEncryptionTypeSdo.ClearText)
            {
                _encryptedIcon.Visibility = ViewStates.Visible;
            }
            else
            {
                _encryptedIcon.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Chat rooms search their own participants, competition rooms use SearchService.Instance,
        /// and other room keys leave the search service as it was. This is also where the fragment
        /// starts receiving text-watcher callbacks.
        /// </summary>
        private void InitMentionBox(View view)
        {
            var mentionView = this.BindingInflate(Resource.Layout.mention_box_result_view, null);

            if (ViewModel != null && ViewModel.RoomKey == PushGroupKeySdo.ChatRoom)
            {
                MentionBox.Instance.SetSearchService(new MentionBoxRoomSearchService(ViewModel.Participants));
            }
            else if (ViewModel != null && ViewModel.RoomKey == PushGroupKeySdo.CompetitionRoom)
            {
                MentionBox.Instance.SetSearchService(SearchService.Instance);
            }

            _messageInput.GetInputEditText().AddTextChangedListener(this);

            // The popup height is 200 times the screen density cast to int, so density 3 gives 600
            // pixels and density 2.75 gives 400.
            var resultView = new PopupMentionBoxResultView(mentionView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, _messageInput.GetInputEditText())
            {
                Height = 200 * (int)view.Context.Resources.DisplayMetrics.Density
            };

            MentionBox.Instance.MentionAdded += MentionAdded;
            MentionBox.Instance.MentionDeleted += MentionDeleted;

            // Elevation exists on API 21 and above, so it is set only there.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                resultView.Elevation = 5;
            }

            MentionBox.Instance.SetResultView(resultView);

            _isMentionBoxInitialized = true;
        }

        /// <summary>
        /// Removes the text watcher whenever the input exists. Mention event handlers and
        /// MentionBox cleanup run only if InitMentionBox ran.
        /// </summary>
        private void CleanMentionBox()
        {
            if (_messageInput != null)
            {
                _messageInput.GetInputEditText().RemoveTextChangedListener(this);
            }

            if (_isMentionBoxInitialized)
            {
                MentionBox.Instance.MentionAdded -= MentionAdded;
                MentionBox.Instance.MentionDeleted -= MentionDeleted;
                MentionBox.Instance.Cleanup();
            }
        }

        /// <summary>
        /// Rebuilds the input from MentionBox's formatted comment and colours each mention.
        /// EndIndex is inclusive, so the span end is EndIndex + 1: a mention from 4 to 9 colours
        /// characters 4 through 9. ExclusiveExclusive keeps text typed at either edge uncoloured.
        /// </summary>
        private void MentionAdded(object sender, CommentModifiedEventArgs args)
        {
            var mentionedWord = new SpannableStringBuilder(args.NewFormattedComment);

            foreach (var mention in MentionBox.Instance.UserMentions)
            {
                mentionedWord.SetSpan(
                    new ForegroundColorSpan(ThemeService.Instance.ButtonsColor.ToAndroidColor()),
                    mention.StartIndex,
                    mention.EndIndex + 1,
                    SpanTypes.ExclusiveExclusive);
            }

            // The watcher is removed while the text is replaced, so SetText does not feed back
            // into MentionBox. The caret then moves to the end.
            _messageInput.GetInputEditText().RemoveTextChangedListener(this);
            _messageInput.GetInputEditText().SetText(mentionedWord, TextView.BufferType.Spannable);
            _messageInput.GetInputEditText().SetSelection(_messageInput.GetInputEditText().Text.Length);
            _messageInput.GetInputEditText().AddTextChangedListener(this);
        }

        /// <summary>
        /// Re-applies the mention spans to the current text and keeps the caret where it was,
        /// instead of moving it to the end.
        /// </summary>
        private void MentionDeleted(object sender, CommentModifiedEventArgs args)
        {
            var text = new SpannableStringBuilder(_messageInput.GetInputEditText().EditableText);
            text.RemoveSpans();
            text.AddSpans();

            var selectionStart = _messageInput.GetInputEditText().SelectionStart;

            _messageInput.GetInputEditText().RemoveTextChangedListener(this);
            _messageInput.GetInputEditText().SetText(text, TextView.BufferType.Spannable);
            _messageInput.GetInputEditText().AddTextChangedListener(this);
            _messageInput.GetInputEditText().SetSelection(selectionStart);
        }

        /// <summary>
        /// Drops all spans from the input text, leaving plain text with the caret at the end.
        /// </summary>
        private void MentionCleaned(object sender, EventArgs e)
        {
            var text = new SpannableStringBuilder(_messageInput.GetInputEditText().EditableText);
            text.RemoveSpans();

            _messageInput.GetInputEditText().RemoveTextChangedListener(this);
            _messageInput.GetInputEditText().SetText(text, TextView.BufferType.Spannable);
            _messageInput.GetInputEditText().SetSelection(_messageInput.GetInputEditText().Text.Length);
            _messageInput.GetInputEditText().AddTextChangedListener(this);
        }

        /// <summary>
        /// The drawer stays locked while the fragment is started, and OnStop unlocks it.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            ((RootActivity)Activity).LockDrawerMenu();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Rebinds every visible row when the fragment returns to the foreground.
            if (Activity != null && ViewModel != null && _messages != null)
            {
                var adapter = (DialogMessagesRecyclerViewAdapter)_messages.GetAdapter();
                adapter?.NotifyDataSetChanged();
            }

            // The menu and title are restored only when this fragment is the selected pager page.
            if (Activity != null && IsSelected)
            {
                var actionBar = new EltariaActionBarBuilder()
                    .ShowShareDeleteButton(ViewModel.IsSelecting && ViewModel.CanDeleteMessages)
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build();
                ((RootActivity)Activity).FormatEltariaMenu(actionBar);
                if (ViewModel != null)
                {
                    ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel.RoomName);
                }
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            ((RootActivity)Activity)?.UnlockDrawerMenu();
        }

        /// <summary>
        /// Hands the toolbar back to a plain title while the fragment is paused. InitToolbar
        /// installs the custom view again.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            ClearToolbar();
        }

        public void OnStartTyping()
        {
            ViewModel.IsTypingCommand.Execute();
        }

        public void OnStopTyping()
        {
            ViewModel.HasStoppedTypingCommand.Execute();
        }

        public bool OnSubmit(Java.Lang.ICharSequence input)
        {
            ViewModel.SendMessageCommand.Execute(input.ToString());

            return true;
        }

        /// <summary>
        /// Position 0 is where new messages are scrolled to, so it holds the newest one. If that
        /// position is already showing, or the current user sent the message, the list scrolls
        /// there; otherwise a toast points out the unread message.
        /// </summary>
        private void ChatMessageReceived(ChatMessagePayloadSdo message)
        {
            if (View == null)
            {
                return;
            }

            // Looks the list up from View instead of using _messages, because this handler can run
            // outside OnCreateView and OnDestroyView.
            var messages = View.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messages);
            var linearLayoutManager = messages.GetLayoutManager() as LinearLayoutManager;

            if (linearLayoutManager == null)
            {
                return;
            }

            if (linearLayoutManager.FindFirstVisibleItemPosition() == 0 || message.CreatorId == EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                messages.SmoothScrollToPosition(0);
            }
            else
            {
                ShowCommentToast(ChatStrings.TxtUnreadMessagesLabel);
            }
        }

        /// <summary>The reactions popup in the messages' style, answering this fragment.</summary>
        private AvailableReactionsView NewReactionsPopup(DialogMessagesRecyclerViewAdapter adapter)
        {
            var popup = new AvailableReactionsView(Context, adapter.Style);
            popup.SetOnDismissListener(this);
            popup.SetReactionClickedListener(this);
            return popup;
        }

        /// <summary>
        /// Finds the adapter position of the long-clicked message by id, records the copy action,
        /// creates the popup if it is missing, and shows it anchored to that message's view.
        /// Nothing happens when the message is not in the adapter.
        /// </summary>
        private void ChatMessageLongClickedMessageReceived(
            ChatMessageLongClickedMessage message)
        {
            if (View == null)
            {
                return;
            }

            var messages = View.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messages);

            if (messages == null)
            {
                return;
            }

            if (messages.GetAdapter() is DialogMessagesRecyclerViewAdapter recyclerViewAdapter && recyclerViewAdapter.TryGetItemPosition(o => (o is MessageItem messageItem) && messageItem.Message.Id == message.Parameters.SelectedMessage.Id, out var position))
            {
                ViewModel.BottomBarViewModel.SetSelectedCopyActionCommand.Execute(message.Parameters);
                _reactionsPopup ??= NewReactionsPopup(recyclerViewAdapter);
                var messageView = messages.GetLayoutManager().FindViewByPosition(position);
                _reactionsPopup.Show(Context, messageView, message.Parameters.SelectedMessage);
            }
        }

        /// <summary>
        /// Waits 500 ms, then rebinds the whole list and scrolls to position 0, where the newest
        /// message sits.
        /// </summary>
        private void ScrollToBottomMessageReceived(ScrollToBottomMessage message)
        {
            if (View == null)
            {
                return;
            }

            var messages = View.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messages);

            messages.PostDelayed(() =>
            {
                messages.GetAdapter().NotifyDataSetChanged();
                messages.SmoothScrollToPosition(0);
            }, 500);
        }

        /// <summary>
        /// Works like the long-click handler but only shows the reactions popup, without recording
        /// a copy action.
        /// </summary>
        private void ShowAvailableReactionsMessageReceived(ShowAvailableReactionsMessage message)
        {
            if (View == null)
            {
                return;
            }

            var messages = View.FindViewById<DialogMessagesRecyclerView>(Resource.Id.messages);

            if (messages == null)
            {
                return;
            }

            if (messages.GetAdapter() is DialogMessagesRecyclerViewAdapter recyclerViewAdapter && recyclerViewAdapter.TryGetItemPosition(o => (o is MessageItem messageItem) && messageItem.Message.Id == message.ChatMessage.Id, out var position))
            {
                _reactionsPopup ??= NewReactionsPopup(recyclerViewAdapter);
                var messageView = messages.GetLayoutManager().FindViewByPosition(position);
                _reactionsPopup.Show(Context, messageView, message.ChatMessage);
            }
        }

        /// <summary>
        /// Builds the toast on the UI thread from a custom layout with a rounded background of
        /// radius 50. Any previous toast is cancelled, and the new one sits 160 pixels above the
        /// bottom for the long duration.
        /// </summary>
        private void ShowCommentToast(string toast)
        {
            Activity.RunOnUiThread(() =>
            {
                var view = LayoutInflater.From(Activity).Inflate(Resource.Layout.toast_unread_messages, null);
                var toastLayout = view.FindViewById<LinearLayout>(Resource.Id.layout);
                var toastImage = toastLayout.FindViewById<ImageView>(Resource.Id.toastImage);
                var toastText = toastLayout.FindViewById<TextView>(Resource.Id.toastText);

                var customContainer = new GradientDrawable();
                customContainer.SetColor(ThemeService.Instance.PrimaryBackgroundColor.ToAndroidColor().ToArgb());
                customContainer.SetCornerRadius(50);
                toastLayout.Background = customContainer;

                toastText.Text = toast;
                toastText.Gravity = GravityFlags.Center;

                toastImage.SetImageDrawable(ContextCompat.GetDrawable(Activity, Resource.Drawable.down));

                _previousToast?.Cancel();

                _previousToast = new Toast(Activity);
                _previousToast.SetGravity(GravityFlags.Bottom | GravityFlags.CenterHorizontal, 0, 160);
                _previousToast.Duration = ToastLength.Long;
                _previousToast.View = view;
                _previousToast.Show();
            });
        }

        /// <summary>
        /// Returns true for every item, including ones this method does not handle.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuItem_ShareOrDelete)
            {
                ViewModel?.DeleteMessagesCommand.Execute();
            }

            if (item.ItemId == Resource.Id.menuItem_ChatInfoLabel)
            {
                ViewModel?.ShowRoomDetailCommand.Execute();
            }

            return true;
        }

        public void OnAddAttachement()
        {
            IsDisplayingImagePicker = true;
            ViewModel.ShowMediaChooserCommand.Execute();
        }

        /// <summary>
        /// Closing the reactions popup dismisses the bottom bar and clears the selected copy action
        /// by passing null.
        /// </summary>
        public void OnDismiss()
        {
            ViewModel.BottomBarViewModel.OnDismiss();
            ViewModel.BottomBarViewModel.SetSelectedCopyActionCommand.Execute(null);
        }

        /// <summary>
        /// When a chat reaction has no post reaction of the same name, no update is made, but the
        /// popup's selected state is still refreshed.
        /// </summary>
        public void OnReactionClicked(ChatDialogMessageViewModel message, ChatMessageReactionTypeSdo reactionType)
        {
            // The popup's chat reaction is the message's reaction of the same name.
            if (System.Enum.TryParse(reactionType.ToString(), out global::Eltaria.DataObject.Post.PostAndCommentReactionTypeSdo postReactionType))
            {
                message.UpdateReactionCommand.Execute(postReactionType);
            }

            _reactionsPopup.InitSelectedState(Context, message);
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// Pager selection marks the page, shows only the chat-info button and joins the room,
        /// unless the user has left it.
        /// </summary>
        public async void OnSelected()
        {
            IsSelected = true;

            if (Activity != null)
            {
                ((RootActivity)Activity).FormatEltariaMenu(new EltariaActionBarBuilder()
                    .ShowChatInfoButton(ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && ViewModel.HasLoadedParticipants)
                    .Build());
            }

            if (!ViewModel.HasUserLeft)
            {
                await ViewModel.JoinRoom();
            }
        }

        /// <summary>
        /// Leaving the pager page leaves the room, unless the user has already left it.
        /// </summary>
        public async void OnDeselected()
        {
            IsSelected = false;

            if (!ViewModel.HasUserLeft)
            {
                await ViewModel.LeaveRoom();
            }
        }

        /// <summary>
        /// The back press is consumed only in chat rooms, and only when MentionBox reports that it
        /// handled it.
        /// </summary>
        public bool OnBackPressed()
        {
            return ViewModel != null && ViewModel.RoomKey == PushGroupKeySdo.ChatRoom && MentionBox.Instance.OnBackPressed();
        }

        public async void OnUserImageClicked(Guid userId)
        {
            await NavigationService.Instance.Navigate<NewUserProfileViewModel, NewUserProfileViewModel.Navigation>(new NewUserProfileViewModel.Navigation
            {
                UserId = userId
            });
        }

        /// <summary>
        /// The ViewModel null check means the long click is ignored while no view model is set.
        /// </summary>
        public void OnMessageLongClicked(CopyActionParameters parameters)
        {
            if (ViewModel == null)
            {
                return;
            }

            ViewModel.MessageLongClickedCommand.Execute(parameters);
        }

        public void OnLinkClicked(string link)
        {
            ViewModel.OpenLinkCommand.Execute(link);
        }

        public void OnImageClicked(ChatDialogMessageViewModel message)
        {
            ViewModel.ShowImageGalleryCommand.Execute(message);
        }

        public void OnDocClicked(ChatDialogMessageViewModel message)
        {
            ViewModel.DownloadDocumentCommand.Execute(message);
        }

        /// <summary>
        /// Audio plays through the audio item's own command rather than through the room view
        /// model.
        /// </summary>
        public void OnAudioClicked(ChatAudioPlayerViewModel message)
        {
            message.StartPlayingCommand.Execute();
        }

        /// <summary>
        /// The three recording callbacks map one-to-one onto the view model's start, send and
        /// delete recording commands.
        /// </summary>
        public void OnStartRecord()
        {
            ViewModel.StartRecordingCommand.Execute();
        }

        public void OnSendRecord()
        {
            ViewModel.SendAudioMessageCommand.Execute();
        }

        public void OnDeleteRecord()
        {
            ViewModel.DeleteRecordCommand.Execute();
        }
    }
}

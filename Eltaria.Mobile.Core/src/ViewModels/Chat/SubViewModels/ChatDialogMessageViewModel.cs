/*
 * View model for a single chat message in a dialog. It holds the message payload, reply context,
 * viewers, upload progress and selection state as bindable properties, and exposes commands that
 * open profiles, reactions, documents, images and links. The copy constructor assigns every
 * property from another instance. The viewers collection drives several derived members: its
 * setter and change handler recompute the visibility flag and re-raise the truncated list and the
 * "+N" label. A retry timer, started while a message is sending or failed, fires once after 30
 * seconds, marks the message Failed and raises ShouldRetry so a subscriber can resend.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Factories;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

public class ChatDialogMessageViewModel : BaseMessageViewModel, IMessage, ISelectableViewModel
{
    #region Commands
    /// <summary>
    /// Every command here is an expression-bodied property, so each read builds a new command
    /// instance rather than returning a cached one.
    /// </summary>
    public IMvxAsyncCommand GoToPublicProfileCommand => new MvxAsyncCommand(DoGoToPublicProfile);
    public IMvxAsyncCommand<PostAndCommentReactionTypeSdo> UpdateReactionCommand => new MvxAsyncCommand<PostAndCommentReactionTypeSdo>(UpdateReaction);
    public IMvxAsyncCommand DownloadDocumentCommand => new MvxAsyncCommand(DownloadDocument);
    public IMvxAsyncCommand<Guid?> ShowMentionUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowMentionUserDetailCommand);
    public IMvxAsyncCommand ShowImageGalleryCommand => new MvxAsyncCommand(DoShowImageGallery);
    public IMvxAsyncCommand OpenLinkCommand => new MvxAsyncCommand(DoOpenLink);
    public IMvxAsyncCommand OpenReplyLinkCommand => new MvxAsyncCommand(DoOpenReplyLink);
    #endregion

    private Guid _iosDiffableId;
    public Guid IosDiffableId
    {
        get => _iosDiffableId;
        set
        {
            // SetProperty notifies only when the value changes; the extra raise below notifies
            // bindings even when the same id is assigned again.
            SetProperty(ref _iosDiffableId, value);
            RaisePropertyChanged(() => IosDiffableId);
        }
    }

    private ChatMessagePayloadSdo _message;
    public ChatMessagePayloadSdo Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    private OriginalMessageViewModel _originalMessage;
    public OriginalMessageViewModel OriginalMessage
    {
        get => _originalMessage;
        set
        {
            SetProperty(ref _originalMessage, value);
            // The answer-to label is computed from OriginalMessage, so its bindings must refresh
            // whenever the reply context changes.
            RaisePropertyChanged(() => OriginalMessageAnswerToLabel);
        }
    }

    private int _sectionIndex;
    public int SectionIndex
    {
        get => _sectionIndex;
        set => SetProperty(ref _sectionIndex, value);
    }

    private int _rowIndex;
    public int RowIndex
    {
        get => _rowIndex;
        set => SetProperty(ref _rowIndex, value);
    }

    private Guid _creatorId;
    /// <summary>
    /// The 'new' modifier hides the base member, so code holding this object as a
    /// BaseMessageViewModel reads the base CreatorId, not this field.
    /// </summary>
    public new Guid CreatorId
    {
        get => _creatorId;
        set => SetProperty(ref _creatorId, value);
    }

    private PushGroupKeySdo _channelKey;
    public PushGroupKeySdo ChannelKey
    {
        get => _channelKey;
        set => SetProperty(ref _channelKey, value);
    }

    private Guid _channelId;
    /// <summary>
    /// Hides the base ChannelId in the same way; callers typed as the base class do not see values
    /// set here.
    /// </summary>
    public new Guid ChannelId
    {
        get => _channelId;
        set => SetProperty(ref _channelId, value);
    }

    private Guid _acknowledgmentId;
    public Guid AcknowledgmentId
    {
        get => _acknowledgmentId;
        set => SetProperty(ref _acknowledgmentId, value);
    }

    private UserImageViewModel _userImageViewModel;
    public UserImageViewModel UserImageViewModel
    {
        get => _userImageViewModel;
        set => SetProperty(ref _userImageViewModel, value);
    }

    private DateTime _createdAt;
    public DateTime CreatedAt
    {
        get => _createdAt;
        set
        {
            SetProperty(ref _createdAt, value);
            // CreatedAtLabel is derived from CreatedAt and has no setter of its own, so it is
            // raised here.
            RaisePropertyChanged(() => CreatedAtLabel);
        }
    }

    private ChatDialogMessageType _type;
    public ChatDialogMessageType Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    private ChatSystemMessageType _systemMessageType;
    public ChatSystemMessageType SystemMessageType
    {
        get => _systemMessageType;
        set => SetProperty(ref _systemMessageType, value);
    }

    private ChatAudioPlayerViewModel _playerViewModel;
    public ChatAudioPlayerViewModel PlayerViewModel
    {
        get => _playerViewModel;
        set => SetProperty(ref _playerViewModel, value);
    }

    private bool _isLastMessage;
    public bool IsLastMessage
    {
        get => _isLastMessage;
        set => SetProperty(ref _isLastMessage, value);
    }

    private bool _isSelected;
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    private bool _isSelecting;
    public bool IsSelecting
    {
        get => _isSelecting;
        set => SetProperty(ref _isSelecting, value);
    }

    private ReactionsViewModel _reactions;
    public ReactionsViewModel Reactions
    {
        get => _reactions;
        set => SetProperty(ref _reactions, value);
    }

    private bool _isUploading;
    public bool IsUploading
    {
        get => _isUploading;
        set => SetProperty(ref _isUploading, value);
    }

    /// <summary>
    /// Progress, TotalBytes and ProgressPercentage are stored independently; nothing in this class
    /// derives the percentage from the byte counts, so callers must keep all three consistent.
    /// </summary>
    private long _progress;
    public long Progress
    {
        get => _progress;
        set => SetProperty(ref _progress, value);
    }

    private long _totalBytes;
    public long TotalBytes
    {
        get => _totalBytes;
        set => SetProperty(ref _totalBytes, value);
    }

    private int _progressPercentage;
    public int ProgressPercentage
    {
        get => _progressPercentage;
        set => SetProperty(ref _progressPercentage, value);
    }
    
    private MvxObservableCollection<ChatViewerViewModel> _viewedByUsersList;
    /// <summary>
    /// Hides the base ViewedByUsersList; the setter moves the CollectionChanged subscription from
    /// the old collection to the new one so that later edits keep the derived labels current.
    /// </summary>
    public new MvxObservableCollection<ChatViewerViewModel> ViewedByUsersList
    {
        get => _viewedByUsersList;
        set
        {
            if (_viewedByUsersList is not null)
            {
                // Detaching from the old collection stops a replaced list from raising changes on
                // this message.
                _viewedByUsersList.CollectionChanged -= _viewedByUsersList_CollectionChanged;
            }

            _viewedByUsersList = value;

            if (_viewedByUsersList is not null)
            {
                // Removing before adding guarantees exactly one subscription, even if the same
                // collection instance is assigned again.
                _viewedByUsersList.CollectionChanged -= _viewedByUsersList_CollectionChanged;
                _viewedByUsersList.CollectionChanged += _viewedByUsersList_CollectionChanged;
            }

            // Set through its own setter, which notifies only when the flag flips; true only for a
            // non-null, non-empty list.
            ShouldDisplayUsersList = value != null && value.Any();

            // The field is assigned directly rather than through SetProperty, so every
            // notification, including the one for this property, is raised by hand.
            RaisePropertyChanged(() => ViewedByUsersList);
            RaisePropertyChanged(() => AdditionalUsersLabel);
            RaisePropertyChanged(() => ShouldDisplayAdditionalUsersLabel);
            RaisePropertyChanged(() => TruncatedViewedByUsersList);
        }
    }

    /// <summary>
    /// Returns a new collection on each read that holds at most MaxChatViewershipValue viewers. For
    /// example, if that constant were 3 and there were 5 viewers, it would hold the first 3 and
    /// AdditionalUsersLabel would read "+2". The copy does not track the source, so it is re-raised
    /// whenever the source changes.
    /// </summary>
    public MvxObservableCollection<ChatViewerViewModel> TruncatedViewedByUsersList
    {
        get
        {
            if (ViewedByUsersList is null || !ViewedByUsersList.Any())
            {
                return new MvxObservableCollection<ChatViewerViewModel>();
            }

            return new MvxObservableCollection<ChatViewerViewModel>(
                ViewedByUsersList?.Take(GlobalConstants.MaxChatViewershipValue)
            );
        }
    }

    /// <summary>
    /// Runs on any add, remove or reset of the viewers list and recomputes the same derived state
    /// as the setter.
    /// </summary>
    private void _viewedByUsersList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        ShouldDisplayUsersList = ViewedByUsersList != null && ViewedByUsersList.ToList().Any();

        RaisePropertyChanged(() => ViewedByUsersList);
        RaisePropertyChanged(() => AdditionalUsersLabel);
        RaisePropertyChanged(() => ShouldDisplayAdditionalUsersLabel);
        RaisePropertyChanged(() => TruncatedViewedByUsersList);
    }

    private bool _shouldDisplayUsersList;
    public bool ShouldDisplayUsersList
    {
        get => _shouldDisplayUsersList;
        set
        {
            if (_shouldDisplayUsersList != value)
            {
                _shouldDisplayUsersList = value;
                RaisePropertyChanged(() => ShouldDisplayUsersList);
            }
        }
    }

    /// <summary>
    /// True only when there are more viewers than the truncated list can show.
    /// </summary>
    public bool ShouldDisplayAdditionalUsersLabel => AdditionalUsersLabel != string.Empty;

    public string AdditionalUsersLabel
    {
        get
        {
            // Empty when the list is null or holds no more than the limit; at exactly the limit no
            // "+N" label appears.
            if (ViewedByUsersList is null || ViewedByUsersList.Count <= GlobalConstants.MaxChatViewershipValue)
            {
                return string.Empty;
            }

            return "+" + (ViewedByUsersList.Count - GlobalConstants.MaxChatViewershipValue);
        }
    }

    public string OriginalMessageAnswerToLabel => GetOriginalMessageAnswerToLabel();

    /// <summary>
    /// The "t" format gives the current culture's short time pattern, for example "14:05" or "2:05
    /// PM".
    /// </summary>
    public string CreatedAtLabel => CreatedAt.ToString("t");

    public ChatDialogMessageViewModel()
    {
        // Each new instance gets its own identifier; only the copy constructor reuses an existing
        // one.
        IosDiffableId = Guid.NewGuid();
    }

    /// <summary>
    /// Copies each property value from another message through the normal setters, so change
    /// notifications and the viewers subscription are set up as for any assignment.
    /// </summary>
    public ChatDialogMessageViewModel(ChatDialogMessageViewModel message)
    {
        if (message == null)
        { 
            // A null source yields a default message that still has its own fresh identifier.
            IosDiffableId = Guid.NewGuid();
            return;
        }

        // The copy carries the source's IosDiffableId instead of a new one, so both objects share
        // the same identifier.
        IosDiffableId = message.IosDiffableId;
        Message = message.Message;
        OriginalMessage = message.OriginalMessage;
        SectionIndex = message.SectionIndex;
        RowIndex = message.RowIndex;
        CreatorId = message.CreatorId;
        ChannelKey = message.ChannelKey;
        ChannelId = message.ChannelId;
        AcknowledgmentId = message.AcknowledgmentId;
        UserImageViewModel = message.UserImageViewModel;
        CreatedAt = message.CreatedAt;
        Type = message.Type;
        SystemMessageType = message.SystemMessageType;
        PlayerViewModel = message.PlayerViewModel;
        IsLastMessage = message.IsLastMessage;
        IsSelected = message.IsSelected;
        IsSelecting = message.IsSelecting;
        Reactions = message.Reactions;
        IsUploading = message.IsUploading;
        Progress = message.Progress;
        TotalBytes = message.TotalBytes;
        ProgressPercentage = message.ProgressPercentage;
        // Assigning the source's collection subscribes this copy to the same list instance, so
        // changes to it update both objects.
        ViewedByUsersList = message.ViewedByUsersList;
        // Runs after the ViewedByUsersList setter has already computed the flag, so the source's
        // stored value overrides the computed one.
        ShouldDisplayUsersList = message.ShouldDisplayUsersList;
        Id = message.Id;
        ContainsAudio = message.ContainsAudio;
        ContainsFile = message.ContainsFile;
        ContainsImage = message.ContainsImage;
        ContainsLinkFirstPosition = message.ContainsLinkFirstPosition;
        ContainsLinkLastPosition = message.ContainsLinkLastPosition;
        ContainsOnlyLink = message.ContainsOnlyLink;
        DeleterId = message.DeleterId;
        DeleterName = message.DeleterName;
        DeletionType = message.DeletionType;
        FileInfos = message.FileInfos;
        GifViewModel = message.GifViewModel;
        Image = message.Image;
        LinkPreview = message.LinkPreview;
        MessageState = message.MessageState;
        Text = message.Text;
        User = message.User;
    }

    /// <summary>
    /// Chooses one of three phrasings. An outgoing message names the quoted author. If the quoted
    /// author is the current user, it names this message's sender. Otherwise it names both the
    /// sender and the quoted author.
    /// </summary>
    private string GetOriginalMessageAnswerToLabel()
    {
        // Without a quoted message or a quoted author there is no name to show, so the label stays
        // empty.
        if (OriginalMessage is null || OriginalMessage?.User is null)
        {
            return string.Empty;
        }

        if (Type == ChatDialogMessageType.Outcoming)
        {
            return string.Format(EmbeddedResources.ChatStrings.TxtYouAnsweredToSomeoneLabel, OriginalMessage.User.Firstname);
        }
        else if (OriginalMessage.User.Id == EltariaApp.Instance.CurrentUserProfile.User.Id)
        {
            return string.Format(EmbeddedResources.ChatStrings.TxtSomeoneAnsweredYouLabel, User.Firstname);
        }
        else
        {
            return string.Format(EmbeddedResources.ChatStrings.TxtSomeoneAnsweredToSomeoneLabel, User.Firstname, OriginalMessage.User.Firstname);
        }
    }

    /// <summary>
    /// Opens the profile of the user who sent this message.
    /// </summary>
    private Task DoGoToPublicProfile() => UserProfileService.Instance.ShowUserProfile(User.Id);

    /// <summary>
    /// Forwards the reaction to the Reactions sub view model and logs any exception without
    /// rethrowing it, so the command always completes.
    /// </summary>
    private async Task UpdateReaction(PostAndCommentReactionTypeSdo type)
    {
        try
        {
            await Reactions.UpdateReactionCommand.ExecuteAsync(type);
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    /// <summary>
    /// Opens the attached document only when the file info has an id and the message is flagged as
    /// containing a file. The download URL is fetched on a thread-pool thread; an unsuccessful
    /// response does nothing.
    /// </summary>
    private async Task DownloadDocument()
    {
        try
        {
            if (FileInfos != null && !string.IsNullOrEmpty(FileInfos.FileId) && ContainsFile)
            {
                var documentDownloadUrlResponse = await Task.Run(() =>
                {
                    return ChatService.Instance.GetDocumentDownloadUrl(CancellationToken.None, FileInfos.FileId, true);
                });

                if (documentDownloadUrlResponse.IsSuccess())
                {
                    // PDFs open in the in-app viewer, except when the URL points at
                    // drive.google.com. The extension test is a case-sensitive substring match on
                    // "pdf". Every other file goes to the web browser.
                    if (FileInfos.Extension.Contains("pdf") && !documentDownloadUrlResponse.DocumentDownloadUrl.Contains("drive.google.com"))
                    {
                        await NavigationService.Instance.Navigate<PdfDocumentViewModel, PdfDocumentViewModel.Navigation>(
                            new PdfDocumentViewModel.Navigation(documentDownloadUrlResponse.DocumentDownloadUrl, FileInfos.Filename, SocialItemRelatedMediaTypeSdo.Doc, FileInfos.FileId));
                    }
                    else
                    {
                        XService.Instance.WebBrowser.ShowWebPage(documentDownloadUrlResponse.DocumentDownloadUrl);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    private async Task DoShowImageGallery()
    {
        // The gallery is shown only for a still image: a message with a GIF view model is skipped
        // even if Image is set.
        if (Image != null && GifViewModel is null)
        {
            // Builds a single-item, full-screen gallery starting at index 0 that allows download
            // but not deletion or rotation.
            var navigationParams = new MediaGalleryViewModel.Navigation(new List<UploadImageViewModel> { Image }, null, new MediaGalleryParametersBuilder().FullScreenOnly(true).InitialIndex(0).ShowDeleteButton(false).ShowRotateButton(false).ShowDownloadButton(true).Build());
            await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(navigationParams);
        }
    }

    /// <summary>
    /// Opens this message's link preview. Links containing "viewpost", compared case-insensitively,
    /// open the post inside the app; every other link goes to the external browser.
    /// </summary>
    private async Task DoOpenLink()
    {
        if (LinkPreview != null && !LinkPreview.IsEmpty)
        {
            if (LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                if (LinkPreview.Link.ToLowerInvariant().Contains("viewpost"))
                {
                    await OpenViewPost(LinkPreview.Link);
                }
                else
                {
                    OpenExternalLink(LinkPreview.Link);
                }
            }
        }
    }

    /// <summary>
    /// Same routing as DoOpenLink, applied to the link preview of the quoted message.
    /// </summary>
    private async Task DoOpenReplyLink()
    {
        if (OriginalMessage is not null && OriginalMessage.LinkPreview != null && !OriginalMessage.LinkPreview.IsEmpty)
        {
            if (OriginalMessage.LinkPreview.Link.IsNotNullOrWhiteSpace())
            {
                if (OriginalMessage.LinkPreview.Link.ToLowerInvariant().Contains("viewpost"))
                {
                    await OpenViewPost(OriginalMessage.LinkPreview.Link);
                }
                else
                {
                    OpenExternalLink(OriginalMessage.LinkPreview.Link);
                }
            }
        }
    }

    private void OpenExternalLink(string link)
    {
        if (!link.ValueOrEmpty().Contains("://"))
        {
            link = $"http://{link}";
        }

        string cleanedLink = null;

        // If the link is still not a well-formed absolute URI, cleanedLink stays null and is
        // passed to ShowWebPage as-is.
        if (!string.IsNullOrEmpty(link) && Uri.IsWellFormedUriString(link, UriKind.Absolute))
        {
            cleanedLink = new Uri(link)?.AbsoluteUri;
        }

        XService.Instance.WebBrowser.ShowWebPage(cleanedLink);
    }

    /// <summary>
    /// Resolves the post id from the link and loads the post, stopping quietly if either step
    /// returns null. It then wraps the post in moblock and bookmark view models and shows the post
    /// detail page.
    /// </summary>
    private async Task OpenViewPost(string link)
    {
        var viewPostInfos = await ExternalActivationUtils.GetViewPostInfos(link);
        if (viewPostInfos == null)
        {
            return;
        }

        var post = await PostService.Instance.GetByIdAsync(viewPostInfos.PostId, CancellationToken.None);
        if (post == null)
        {
            return;
        }

        var postDetailService = PostDetailService.Instance;
        // typeof(ChatMessagesViewModel) is passed as the source page for the moblock view model's
        // tracking.
        var moblockViewModel = new PostMoblockViewModel(post, TrackingService.Instance.ChannelNavigationTracker, typeof(ChatMessagesViewModel));
        var bookmarkViewModel = new BookmarkViewModel(post);
        var channelNavigationTracker = TrackingService.Instance.ChannelNavigationTracker;

        var postDetailsNavigationParams = PostDetailNavigation.Create(moblockViewModel, bookmarkViewModel);

        // The busy callback drives IsUploading, so the message's progress indicator shows while
        // the detail page loads.
        await postDetailService.ShowDetail(postDetailsNavigationParams, (isBusy) => { IsUploading = isBusy; }, false, CancellationToken.None);
    }

    private Task DoShowMentionUserDetailCommand(Guid? userId)
    {
        // The id comes from the mention tapped in the text and may be null.
        return UserProfileService.Instance.ShowUserProfile(userId);
    }

    /// <summary>
    /// Holds the active retry timer, or null when none is running.
    /// </summary>
    private Timer _timer;

    public void StartRetryTimer()
    {
        // Restarting first disposes any timer that is already running, so at most one is live per
        // message.
        if (_timer != null)
        {
            StopTimer();
        }

        // Only a message that is sending or has failed gets a timer; any other state just leaves
        // the old timer stopped.
        if (MessageState == State.IsSending || MessageState == State.Failed)
        {
            var interval = 30000d;
            _timer = new Timer(interval);
            _timer.Elapsed -= _timer_Elapsed;
            _timer.Elapsed += _timer_Elapsed;
            // AutoReset false makes the timer fire once, 30000 ms (30 seconds) after it is
            // enabled.
            _timer.AutoReset = false;
            _timer.Enabled = true;
        }
    }

    /// <summary>
    /// Stops and closes the timer, detaches the handler and clears the field, so later Elapsed
    /// calls find no timer and do nothing.
    /// </summary>
    public void StopTimer()
    {
        if (_timer != null)
        {
            _timer.Stop();
            _timer.Close();
            _timer.Elapsed -= _timer_Elapsed;
            _timer = null;
        }
    }

    /// <summary>
    /// Public delegate field raised when a send times out; JsonIgnore keeps it out of serialized
    /// message data.
    /// </summary>
    [JsonIgnore]
    public EventHandler ShouldRetry;

    /// <summary>
    /// Elapsed is raised on a thread-pool thread, because the timer has no synchronizing object.
    /// </summary>
    private void _timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // A timer already cleared by StopTimer makes a late callback a no-op.
        if (_timer != null)
        {
            // A message that is still sending after 30 seconds counts as failed, and the
            // subscriber to ShouldRetry is asked to resend.
            if (MessageState == State.Failed || MessageState == State.IsSending)
            {
                MessageState = State.Failed;

                _timer.Stop();
                _timer.Close();

                _timer.Elapsed -= _timer_Elapsed;

                ShouldRetry?.Invoke(this, null);
            }
            else
            {
                _timer.Stop();
                _timer.Close();
                _timer.Elapsed -= _timer_Elapsed;
                _timer = null;
            }
        }
    }
}

/*
 * Builds and runs a share sheet for one post, using navigation parameters that carry the post, the
 * type of the view model that opened the sheet, and an optional channel. The post's available wall
 * actions are grouped by network into four observable button collections: highlighted, other,
 * internal and specific. Prepare must store the parameters first. Initialize then subscribes to
 * social-network update messages and does the first build, and each later message rebuilds the
 * collections and can replay a tap whose reconnect just succeeded. Taps go through
 * DoNetworkClicked, which checks the connection with a share-details call, closes the sheet and
 * then shares, comments, reacts or opens a network-specific flow. A
 * ReportUgcShareLinkRetrieveMessage with true marks the start of a share, and most paths that end
 * one publish false.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Post;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Preview;
using Eltaria.DataObject.Post.Share;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.Share.ShareDetail;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Extensions.Business.Models.Posts;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.UserProfile;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.SocialNetworks;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;
using Eltaria.Mobile.Core.ViewModels.Share.Instagram;
using Eltaria.Mobile.Core.ViewModels.Share.SubViewModels.Extensions;
using Eltaria.Mobile.Core.ViewModels.Share.Wechat;
using Eltaria.Mobile.Core.ViewModels.Share.WhatsApp;
using Eltaria.Mobile.Core.ViewModels.Share.Xing;
using Eltaria.Mobile.Core.ViewModels.SocialNetworks;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels
{
    /// <summary>
    /// View model for share control.
    /// </summary>
    public class SocialNetworkChooserViewModel : BaseViewModel<SocialNetworkChooserViewModel.Navigation>
    {
        #region Attributes

        /// <summary>
        /// Copied from the navigation parameters in PrepareImpl. DoNetworkClicked forwards it only
        /// when the sheet was opened from HomeViewModel, but the mail paths in CheckShareMailType
        /// pass it whatever the origin.
        /// </summary>
        private Guid? _channelId;
        /// <summary>
        /// DoConnectAccount sets it to true just before closing, and DoViewAppeared resets it to
        /// false; nothing else in this class reads it.
        /// </summary>
        private bool _isGoingToUserProfile;
        /// <summary>
        /// Backing fields of the four button groups. Each build replaces them with new instances
        /// rather than clearing them, so bindings receive a fresh collection every time.
        /// </summary>
        private ObservableCollection<SocialNetworkButtonViewModel> _specificShareBtns;
        private ObservableCollection<SocialNetworkButtonViewModel> _internalNetworksShareBtns;
        private string _otherNetworksLabel;
        private ObservableCollection<SocialNetworkButtonViewModel> _otherShareButtons;
        /// <summary>
        /// Taken from the first wall action flagged IsHighlighted. A null value means no
        /// highlighted section is shown and buttons are placed only in the other three groups.
        /// </summary>
        private SocialNetworkNameSdo? _highlightedNetwork;
        /// <summary>
        /// Only written when a highlighted network exists. If a later rebuild finds none, the old
        /// text stays, but HasHighlightedNetwork turns false.
        /// </summary>
        private string _highlightedNetworkLabel;
        private ObservableCollection<SocialNetworkButtonViewModel> _highlightedNetworkBtns;

        /// <summary>
        /// Filled by Initialize and released both in Close and in ViewDestroy. Whichever of the two
        /// runs first ends the rebuilds on update messages.
        /// </summary>
        private MvxSubscriptionToken _refreshDataToken;

        /// <summary>
        /// A pending replay target. CheckIsConnected sets it only when the reconnect screen returns
        /// Done, DoNetworkClicked clears it at the start of every tap, and ReloadData reads it
        /// after a rebuild.
        /// </summary>
        private SocialNetworkNameSdo? clickedNetwork;
        /// <summary>
        /// Set together with clickedNetwork. A replay needs both to be non-null, so one set without
        /// the other never triggers a tap.
        /// </summary>
        private SocialActionTypeEnum? clickedAction;

        #endregion

        #region Methods

        /// <inheritdoc />
        public override void ViewAppeared()
        {
            DoViewAppeared();

            base.ViewAppeared();
        }

        /// <inheritdoc />
        public override void ViewDisappeared()
        {
            // Detaches the handlers on the other and highlighted collections before the base
            // notification runs.
            DoViewDisappeared();

            base.ViewDisappeared();
        }

        /// <inheritdoc />
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Runs after the base teardown. With the unsubscribe in Close, the subscription is
            // dropped whichever way the sheet ends.
            EltariaMvxMessenger.Instance.Unsubscribe<MvxSocialNetworksUpdateMessage>(ref _refreshDataToken);
        }

        /// <inheritdoc />
        public override Task Initialize()
        {
            // Subscribed before the first build. The handler runs on the UI thread.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxSocialNetworksUpdateMessage>(ref _refreshDataToken, ReloadData);

            // InitializeLogic starts the async void build and returns an already completed task.
            // Initialize therefore completes once the synchronous part of the build has run,
            // without waiting for a possible Close.
            return InitializeLogic();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read of this property creates a new command object. A binding that reads it once
        /// keeps a single instance, and each execution awaits DoNetworkClicked with the tapped
        /// button.
        /// </summary>
        public IMvxAsyncCommand<SocialNetworkButtonViewModel> NetworkClickedCommand =>
            new MvxAsyncCommand<SocialNetworkButtonViewModel>(DoNetworkClicked);

        /// <summary>
        /// Marks the trip to the profile, closes the sheet and then opens the network-editing
        /// screen, in that order.
        /// </summary>
        public IMvxAsyncCommand ConnectAccountCommand => new MvxAsyncCommand(DoConnectAccount);

        /// <summary>
        /// Closes the sheet only. Because Close is overridden, this also drops the update
        /// subscription.
        /// </summary>
        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

        #endregion

        #region Properties

        /// <summary>
        /// The channel the poli will be shared from, can be null.
        /// </summary>
        public Guid? ChannelId
        {
            get => _channelId;
            // SetProperty raises PropertyChanged only when the new Guid differs from the stored
            // one.
            set => SetProperty(ref _channelId, value);
        }

        /// <summary>
        /// When user cliked on connect account button or network icon to disconnect
        /// we dont need to recall initialize logic
        /// </summary>
        public bool IsGoingToUserProfile
        {
            get { return _isGoingToUserProfile; }
            set { SetProperty(ref _isGoingToUserProfile, value); }
        }

        /// <summary>
        /// Il a dispo des share btns spécifiques
        /// </summary>
        public bool HasSpecificShareBtns => SpecificShareBtns?.Any() == true;

        /// <summary>
        /// Specific shared buttons
        /// (wechat, whatsapp, xing, ...)
        /// </summary>
        public ObservableCollection<SocialNetworkButtonViewModel> SpecificShareBtns
        {
            get => _specificShareBtns;
            set
            {
                // The setter raises change for the collection and for the derived Has flag,
                // because the flag is computed on each read. The builder attaches the
                // CollectionChanged handler after this assignment.
                _specificShareBtns = value;
                RaisePropertyChanged(() => SpecificShareBtns);
                RaisePropertyChanged(() => HasSpecificShareBtns);
            }
        }

        /// <summary>
        /// On specific shared buttons has changed
        /// </summary>
        private void SpecificShareBtns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Re-raises both notifications on every add. For example, the first Add into an empty
            // collection turns HasSpecificShareBtns from false to true, and the view can then
            // reveal the section.
            RaisePropertyChanged(() => SpecificShareBtns);
            RaisePropertyChanged(() => HasSpecificShareBtns);
        }

        /// <summary>
        /// Il a dispo des share btns internes
        /// </summary>
        public bool HasInternalNetworksShareBtns => InternalNetworksShareBtns?.Any() == true;

        /// <summary>
        /// Internal share buttons label
        /// </summary>
        public string InternalNetworksLabel => ShareControl.TxtShareInternalNetworkLabel;

        /// <summary>
        /// Internal share buttons
        /// </summary>
        public ObservableCollection<SocialNetworkButtonViewModel> InternalNetworksShareBtns
        {
            get => _internalNetworksShareBtns;
            set
            {
                // Assigning a new collection also refreshes HasInternalNetworksShareBtns, which
                // reads the collection through a null-conditional Any and is false for null or
                // empty.
                _internalNetworksShareBtns = value;
                RaisePropertyChanged(() => InternalNetworksShareBtns);
                RaisePropertyChanged(() => HasInternalNetworksShareBtns);
            }
        }

        /// <summary>
        /// On internal network shared btns have changed
        /// </summary>
        private void InternalNetworksShareBtns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps HasInternalNetworksShareBtns in step as HandleSocialNetworksBtns adds buttons
            // one at a time after the empty collection was assigned.
            RaisePropertyChanged(() => InternalNetworksShareBtns);
            RaisePropertyChanged(() => HasInternalNetworksShareBtns);
        }

        /// <summary>
        /// Il a dispo des shared btns
        /// </summary>
        public bool HasOtherShareBtns => OtherShareButtons?.Any() == true;

        /// <summary>
        /// Le label des autres reseaux à partager
        /// </summary>
        public string OtherNetworksLabel
        {
            get => _otherNetworksLabel;
            // Chosen during the build: one text when a highlighted network exists (the rest are
            // then "other" networks) and a general "share on networks" text when none does.
            set => SetProperty(ref _otherNetworksLabel, value);
        }

        /// <summary>
        /// Autres Share networks
        /// </summary>
        public ObservableCollection<SocialNetworkButtonViewModel> OtherShareButtons
        {
            get => _otherShareButtons;
            set
            {
                // Raises HasOtherShareBtns with the collection, so a null or empty replacement
                // hides the section right away.
                _otherShareButtons = value;
                RaisePropertyChanged(() => OtherShareButtons);
                RaisePropertyChanged(() => HasOtherShareBtns);
            }
        }

        /// <summary>
        /// On other share buttons have changed
        /// </summary>
        private void ShareButtons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The handler for OtherShareButtons; each add re-raises the collection and its Has
            // flag.
            RaisePropertyChanged(() => OtherShareButtons);
            RaisePropertyChanged(() => HasOtherShareBtns);
        }

        /// <summary>
        /// Il a dispo des share btns
        /// </summary>
        public bool HasHighlightedNetwork => HighlightedNetwork.HasValue && HighlightedNetworkBtns?.Any() == true;

        /// <summary>
        /// Highlited network
        /// </summary>
        public SocialNetworkNameSdo? HighlightedNetwork
        {
            get => _highlightedNetwork;
            set
            {
                // Raises HasHighlightedNetwork as well, because that flag needs both a network
                // value and at least one button. A network set while the button list is still
                // empty reads as false.
                _highlightedNetwork = value;
                RaisePropertyChanged(() => HighlightedNetwork);
                RaisePropertyChanged(() => HasHighlightedNetwork);
            }
        }

        /// <summary>
        /// Formatted from a resource template filled with the network's formatted name.
        /// </summary>
        public string HighlightedNetworkLabel
        {
            get => _highlightedNetworkLabel;
            set => SetProperty(ref _highlightedNetworkLabel, value);
        }

        /// <summary>
        /// Highlited network share buttons
        /// </summary>
        public ObservableCollection<SocialNetworkButtonViewModel> HighlightedNetworkBtns
        {
            get => _highlightedNetworkBtns;
            set
            {
                // Replacing the list re-evaluates HasHighlightedNetwork against the current
                // HighlightedNetwork value.
                _highlightedNetworkBtns = value;
                RaisePropertyChanged(() => HighlightedNetworkBtns);
                RaisePropertyChanged(() => HasHighlightedNetwork);
            }
        }

        /// <summary>
        /// On highlighed network shared btns have changed
        /// </summary>
        private void HighlightedNetworkBtns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fires for each button moved into the highlighted group, so HasHighlightedNetwork
            // turns true on the first one when a highlighted network is set.
            RaisePropertyChanged(() => HighlightedNetworkBtns);
            RaisePropertyChanged(() => HasHighlightedNetwork);
        }

        /// <summary>
        /// Navigation parameters.
        /// </summary>
        public Navigation Nav { get; set; }

        #endregion

        /// <summary>
        /// Services are reached through static Instance members rather than constructor injection,
        /// so the constructor has nothing to set up.
        /// </summary>
        public SocialNetworkChooserViewModel()
        {

        }

        /// <inheritdoc cref="MvxViewModel{TParameter}" />
        protected override void PrepareImpl(Navigation parameter)
        {
            // Nav must be set before Initialize or any view event. InitializeLogic and
            // DoViewAppeared read Nav.Post and Nav.ViewModelFromType without a null check on Nav.
            Nav = parameter;
            // Mirrors the parameter's channel into the bindable property. Later reads go through
            // ChannelId, not Nav.ChannelId.
            ChannelId = parameter.ChannelId;
        }

        #region Private methods

        /// <summary>
        /// View appeared.
        /// </summary>
        private void DoViewAppeared()
        {
            // The bottom navigation is hidden only when the sheet was opened from
            // PostDetailV2ViewModel. Opened from HomeViewModel, the first argument is true and it
            // is shown.
            this.IsBottomNavigationVisible(Nav.ViewModelFromType != typeof(PostDetailV2ViewModel), nameof(DoViewAppeared));
            // Coming back into view clears the flag that DoConnectAccount set before leaving for
            // the profile screen.
            IsGoingToUserProfile = false;
        }

        /// <summary>
        /// Runs on the UI thread for each MvxSocialNetworksUpdateMessage. The button build
        /// in InitializeShareButtonsStates runs synchronously up to its optional Close, so the four
        /// collections are already rebuilt when the await below resumes.
        /// </summary>
        private async void ReloadData(MvxSocialNetworksUpdateMessage message)
        {
            // Rebuilds all four collections from Nav.Post, which shows the new connection state.
            await InitializeLogic();

            // A replay is pending only after a reconnect screen returned Done for a tapped button.
            if (clickedAction != null && clickedNetwork != null)
            {
                // Buttons are gathered in the order highlighted, other, specific, internal.
                // FirstOrDefault then returns the first match in that order.
                List<SocialNetworkButtonViewModel> allButton = HighlightedNetworkBtns.ToList();
                allButton.AddRange(OtherShareButtons);
                allButton.AddRange(SpecificShareBtns);
                allButton.AddRange(InternalNetworksShareBtns);

                // Matches both network and action. For example, a reconnect begun from a LinkedIn
                // Comment button finds the rebuilt LinkedIn button with the Comment action, not
                // its Share button.
                SocialNetworkButtonViewModel networkClicked = allButton.Where(x => x.Network == clickedNetwork && x.SocialActionType == clickedAction).Safe().FirstOrDefault();

                if (networkClicked != null)
                {
                    // DoNetworkClicked clears clickedNetwork and clickedAction before it does
                    // anything else, so a replay happens at most once per successful reconnect.
                    await DoNetworkClicked(networkClicked);
                }
            }
        }

        /// <summary>
        /// View disappeared.
        /// </summary>
        private void DoViewDisappeared()
        {
            // Only these two collections have their handlers removed here; the null checks cover a
            // sheet that disappears before any build has assigned them.
            if (OtherShareButtons != null)
            {
                OtherShareButtons.CollectionChanged -= ShareButtons_CollectionChanged;
            }

            if (HighlightedNetworkBtns != null)
            {
                HighlightedNetworkBtns.CollectionChanged -= HighlightedNetworkBtns_CollectionChanged;
            }
        }

        /// <summary>
        /// Initialize view logic.
        /// </summary>
        private Task InitializeLogic()
        {
            try
            {
                // Any exception thrown inside InitializeShareButtonsStates is caught and logged
                // there. This catch only sees failures raised before that method's try block, such
                // as a null Nav when Nav.Post is read.
                InitializeShareButtonsStates(Nav.Post);
            }
            catch (Exception exception)
            {
                ManageViewModelException(exception);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Initialize share states
        /// </summary>
        private async void InitializeShareButtonsStates(EltariaPostSdo post)
        {
            try
            {
                // A null post ends the build before any collection is created. The finally block
                // still runs and sets both busy flags to false.
                if (post == null)
                {
                    return;
                }

                // Raised for the length of the build and cleared in the finally block, including
                // after an early return or a logged exception.
                IsLoading = IsBusy = true;

                // The null-conditional tolerates a missing WallAvailableActions here, in which
                // case no highlighted network is set.
                SocialPostButtonSdo highlighted = post.WallAvailableActions?.FirstOrDefault(s => s.IsHighlighted);

                HighlightedNetwork = highlighted?.Network;
                if (HighlightedNetwork != null)
                {
                    // The label is built by inserting the highlighted network's formatted name
                    // into a resource format string.
                    HighlightedNetworkLabel = string.Format(ShareControl.TxtShareHighlightedNetworkLabel, HighlightedNetwork.ToFormatedName());
                    OtherNetworksLabel = ShareControl.TxtShareOtherNetworkLabel;
                }
                else
                {
                    OtherNetworksLabel = ShareControl.TxtShareOnNetworksLabel;
                }

                // Scheduled entries whose date has passed are set to null in the post's own
                // collection before FormatShareButtons reads the post. For example, an entry
                // scheduled for 09:00 read at 10:00 becomes null.
                if (post.WallIsScheduledOn.Any(s => (s.Value != null)))
                {
                    // The loop runs over a ToList snapshot, so the live collection is not
                    // enumerated while it is written to.
                    var schedules = post.WallIsScheduledOn.Where(s => s.Value != null).ToList();
                    foreach (var schedule in schedules)
                    {
                        // Compared against local DateTime.Now, so ScheduleDate is treated as local
                        // time.
                        if (schedule.Value.ScheduleDate < DateTime.Now)
                        {
                            post.WallIsScheduledOn[schedule.Key] = null;
                        }
                    }
                }

                // A null result ends the build without touching the collections, which keep their
                // previous instances, or stay null on the first build.
                ShareButtonsStates states = SocialShareFactoryService.Instance.FormatShareButtons(post);

                if (states == null)
                {
                    return;
                }

                // Every collection is assigned first and only then gets its handler, so the
                // setter's notifications and the handler's later notifications both fire.
                HighlightedNetworkBtns = new ObservableCollection<SocialNetworkButtonViewModel>();
                HighlightedNetworkBtns.CollectionChanged += HighlightedNetworkBtns_CollectionChanged;

                OtherShareButtons = new ObservableCollection<SocialNetworkButtonViewModel>();
                OtherShareButtons.CollectionChanged += ShareButtons_CollectionChanged;

                InternalNetworksShareBtns = new ObservableCollection<SocialNetworkButtonViewModel>();
                InternalNetworksShareBtns.CollectionChanged += InternalNetworksShareBtns_CollectionChanged;

                SpecificShareBtns = new ObservableCollection<SocialNetworkButtonViewModel>();
                SpecificShareBtns.CollectionChanged += SpecificShareBtns_CollectionChanged;

                // One pass per distinct network, each given only that network's actions, in order
                // of first appearance. For example, actions [twitter Share, twitter Like, mail
                // Share] are handled as twitter and then mail.
                foreach (SocialNetworkNameSdo wac in post.WallAvailableActions.Select(w => w.Network).Distinct())
                {
                    HandleSocialNetworksBtns(wac, post.WallAvailableActions.Where(w => w.Network == wac), states, post);
                }


                // No more buttons so we close because nothing to display
                if (!HighlightedNetworkBtns.Any() && !OtherShareButtons.Any() && !SpecificShareBtns.Any() && !InternalNetworksShareBtns.Any())
                {
                    // Close also unsubscribes from update messages, so a sheet closed here because
                    // it has nothing to show gets no later rebuilds.
                    await Close();
                }
            }
            catch (Exception exception)
            {
                // Failures are only logged; the user sees whatever partial button state was
                // reached.
                AppLogger.Instance.TrackException(exception);
            }
            finally
            {
                // Runs on every exit, including the early returns for a null post or null states.
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// Network click.
        /// </summary>
        private async Task DoNetworkClicked(SocialNetworkButtonViewModel network)
        {
            try
            {
                // Cleared in the finally block whatever branch returns, and also earlier inside
                // CheckIsConnected on its reconnect path.
                IsLoading = IsBusy = true;

                // Any earlier pending replay is dropped, so only a reconnect started by this tap
                // can set a new one.
                clickedAction = null;
                clickedNetwork = null;

                // The channel goes only to flows started from HomeViewModel. From any other
                // origin, share, comment and reaction calls get null.
                Guid? channelId = Nav.ViewModelFromType == typeof(HomeViewModel) ? ChannelId : null;

                // Empty buttons do nothing, but the finally block still resets the busy flags.
                if (!network.IsEmpty)
                {
                    if (network.SocialActionType == SocialActionTypeEnum.Share)
                    {
                        // Signals that a share is starting. The branches below publish false on
                        // most of the paths where it ends.
                        EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, true));

                        // On iOS the sheet closes before the network flow starts. On other
                        // platforms it stays open unless a later branch closes it.
                        if (EltariaApp.Instance.CurrentDevice.IsIos)
                        {
                            await Close();
                        }

                        // Each of the following network checks hands off to a dedicated flow and
                        // returns, so at most one of them runs for a tap.
                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.nativemobile)
                        {
                            // The native system share gets the whole post; no connection check is
                            // made for it.
                            await NativeShareService.Instance.Share(Nav.Post);
                            return;
                        }

                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.instagram)
                        {
                            await ShowShareInstagramViewModel();
                            return;
                        }

                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.wechat)
                        {
                            await ShowShareWechatViewModel();
                            return;
                        }

                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.mail)
                        {
                            // Mail first resolves a default link type from the post and only shows
                            // a chooser when none applies.
                            await CheckShareMailType();
                            return;
                        }

                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.xing)
                        {
                            await ShowShareXingViewModel();
                            return;
                        }

                        if (network.Network.HasValue && network.Network.Value == SocialNetworkNameSdo.whatsapp)
                        {
                            await ShowWhatsAppViewModel();
                            return;
                        }


                        // The internal link button copies the post's direct link to the clipboard,
                        // shows an info toast and reports the share as finished, with no network
                        // call.
                        if (network.IsInternalLinkCopy)
                        {
                            await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(Nav.Post?.DirectPostLink);
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, ShareControl.TxtCopyInternalLinkDone, MvxMsgToast.ToastLength.Long);

                            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                            return;
                        }

                        // A plain network share needs both a network value and a post. When
                        // connected, the sheet closes and the network's share screen opens with
                        // the origin type and the filtered channel.
                        if (network.Network.HasValue && Nav.Post != null)
                        {
                            if (await CheckIsConnected(network))
                            {
                                await Close();
                                await Nav.Post.ShowShareViewModel(network.Network.Value, Nav?.ViewModelFromType, CancellationToken.None, channelId);
                            }
                        }
                        else
                        {
                            // Without a network value or a post, the started share is reported as
                            // finished at once.
                            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                        }
                    }
                    else if (network.SocialActionType == SocialActionTypeEnum.Comment)
                    {
                        // Comments also require a connected account. The sheet closes before the
                        // external comments screen opens for the post and channel.
                        if (await CheckIsConnected(network))
                        {
                            await Close();
                            await ((IMvxNavigationService)NavigationService.Instance).Navigate<ExternalCommentsViewModel, ExternalCommentsViewModel.Navigation>(new ExternalCommentsViewModel.Navigation(Nav.Post.Id, channelId));
                        }
                    }
                    else
                    {
                        // Covers every other action, such as Select, which is used for reaction
                        // and like buttons built by GenericHandle.
                        if (await CheckIsConnected(network))
                        {
                            await Close();

                            // A button that carries a reaction type publishes that reaction.
                            // Otherwise a Like button publishes ThumbsUp only when its state is
                            // OFF, so tapping an already ON like publishes nothing.
                            if (!String.IsNullOrEmpty(network.ReactionType))
                            {
                                EltariaMvxMessenger.Instance.Publish(new ReactionUpdateMessage(this, false, Nav.Post, network.Network.Value, channelId, network.ReactionType));
                            }
                            else if (network.Type == SocialButtonTypeSdo.Like)
                            {
                                if (network.State == SocialButtonStateSdo.OFF && network.Network.HasValue)
                                {
                                    EltariaMvxMessenger.Instance.Publish(new ReactionUpdateMessage(this, false, Nav.Post, network.Network.Value, channelId, PostAndCommentReactionTypeSdo.ThumbsUp));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure anywhere in the tap reports the share as finished before the shared
                // view-model error handling runs.
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                ManageViewModelException(exception);
            }
            finally
            {
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// Check if social network is connected.
        /// </summary>
        private async Task<bool> CheckIsConnected(SocialNetworkButtonViewModel network)
        {
            // A null button reports the share as finished and counts as not connected.
            if (network == null)
            {
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return false;
            }

            // Exception : cas particulier pour CMS
            // Pas besoin de connexion
            if (network.Network.Value == SocialNetworkNameSdo.cms)
            {
                return true;
            }

            // For networks mapped to the Facebook access provider, the flag passed to
            // GetShareDetails asks that call to handle reconnect errors, so this method does not
            // open its own reconnect screen for them.
            var manageReconnectErrorByShareDetails = network.Network.Value.ToAccessProvider() == AccessProviderTypeSdo.Facebook;

            // Uses the view model's own CancellationToken, unlike the WeChat, WhatsApp and Xing
            // flows, which pass CancellationToken.None.
            PostShareDetailResponsePcl response = await PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl { PotId = Nav.Post.Id, TargetNetwork = network.Network.Value }, CancellationToken, false, manageReconnectErrorByShareDetails);

            // A null response is treated as not connected and reports the share as finished.
            if (response == null)
            {
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return false;
            }

            if (response.ShareDetailErrorType == ShareDetailErrorTypeSdo.ShouldShowReConnect ||
                response.ShareDetailErrorType == ShareDetailErrorTypeSdo.ShouldShowReConnect)
            {
                // When reconnection was already handled by the share-details call, the tap just
                // stops and reports the share as finished.
                if (manageReconnectErrorByShareDetails)
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                    return false;
                }
                else
                {
                    // Opens the reconnect screen in Login mode for the network's access provider
                    // and awaits its result before going on.
                    var result = await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel, SocialNetworkReconnectViewModel.Navigation, NavigationResults.EnumResult>(
                    SocialNetworkReconnectViewModel.Navigation.Create(network.Network.Value.ToAccessProvider(), SocialAuthorizationMode.Login));

                    // A Done result remembers the tapped network and action. ReloadData replays
                    // them after the next MvxSocialNetworksUpdateMessage has rebuilt the buttons.
                    if (result?.Value == NavigationResults.SimpleResultType.Done)
                    {
                        clickedNetwork = network.Network.Value;
                        clickedAction = network.SocialActionType;
                    }

                    // Busy flags are cleared here because the reconnect screen has already run.
                    // The method still returns false even after Done, so this tap itself goes no
                    // further.
                    IsLoading = IsBusy = false;
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

                    return false;
                }
            }

            // Any other share-detail error type counts as connected.
            return true;
        }

        /// <summary>
        /// Check mail share type.
        /// </summary>
        private async Task CheckShareMailType()
        {
            // The default link type comes from PostSocType first, and from PostSocSubType only
            // when the type gives none and a subtype exists.
            ShareByMailLinkTypeSdo? type = null;

            if (Nav.Post.PostSocType != null)
            {
                type = Nav.Post.PostSocType?.DefaultShareByMailLinkType();

                if (type == null && Nav.Post.PostSocSubType != null)
                {
                    type = Nav.Post.PostSocSubType?.DefaultShareByMailLinkType();
                }
            }

            // Cache entries whose keys contain "Calendar" are cleared before either mail path
            // runs.
            await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { "Calendar" });

            if (type != null)
            {
                // With a known link type, mail is sent directly using the view model's ChannelId.
                await ShareService.Instance.ShareByMailAsync(Nav.Post.Id, ChannelId, type.Value);
            }
            else
            {
                // Without a default type, the share is reported as finished and a chooser screen
                // lets the user pick the mail link type.
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

                await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareByMailTypeChooserViewModel, ShareByMailTypeChooserViewModel.Navigation>(new ShareByMailTypeChooserViewModel.Navigation(Nav.Post.Id, ChannelId));
            }
        }

        /// <summary>
        /// Show share Wechat viewmodel.
        /// </summary>
        private async Task ShowShareWechatViewModel()
        {
            // Stops early, reporting the share as finished, when WechatService reports that
            // sharing in the app is not possible.
            if (!await WechatService.Instance.CanShareOnApp())
            {
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));
                return;
            }

            // The last argument asks GetShareDetails to handle reconnect errors itself, as with
            // Facebook in CheckIsConnected.
            var description = await PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl { PotId = Nav.Post.Id, TargetNetwork = SocialNetworkNameSdo.wechat }, CancellationToken.None, false, true);

            List<PostSharePreview> previews = new List<PostSharePreview>();

            // Previews come from the created content previews when any exist. Otherwise the tile
            // preview is added unless HidePrev is set, and the URL preview is added after it.
            if (description.Success && description.ShareData != null)
            {
                if (description.ShareData.CreatedContentPreviews?.Any() == true)
                {
                    foreach (var prev in description.ShareData.CreatedContentPreviews)
                    {
                        previews.Add(new PostSharePreview(prev.Title, prev.Description, prev.Image));
                    }
                }
                else
                {
                    var description_tile = description.ShareData.TileData;
                    var description_url = description.ShareData.UrlData;

                    if (description_tile.IsNotNullOrEmpty() && !description.ShareData.SharePopinDisplayParam.HidePrev)
                    {
                        // The tile preview is marked as not posted as the user's own and the URL
                        // preview as own, whatever the response carries.
                        previews.Add(new PostSharePreview(description_tile.Title, description_tile.Description, description_tile.Image, IsPostAsYourOwn: false));
                    }

                    if (description_url.IsNotNullOrEmpty())
                    {
                        previews.Add(new PostSharePreview(description_url.Title, description_url.Description, description_url.Image, IsPostAsYourOwn: true));
                    }
                }

                await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { "Calendar" });

                // Exactly one preview shares straight to Moments. Zero or several open the
                // chooser. For example, with HidePrev set and only URL data, the count is 1 and
                // the share is direct.
                if (previews.Count == 1)
                {
                    await WechatService.Instance.ShareOnMoments(Nav.Post.Id, previews.First());
                }
                else
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

                    // The chooser receives the previews serialized as JSON, together with the post
                    // id and the origin type.
                    string previewsAsJson = JsonConvert.SerializeObject(previews);
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareWechatChoosePreviewViewModel, ShareWechatChoosePreviewViewModel.ShareWechatNavigation>(
                        new ShareWechatChoosePreviewViewModel.ShareWechatNavigation(Nav.Post.Id, previewsAsJson, Nav.ViewModelFromType));
                }
            }
        }

        /// <summary>
        /// Show share WhatsApp viewmodel.
        /// </summary>
        private async Task ShowWhatsAppViewModel()
        {
            // Follows the same preview rules as the WeChat flow but keeps each preview's
            // PostSocContentId, Caption and IsPostAsYourOwn from the response, and has no
            // app-availability check.
            var description = await PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl { PotId = Nav.Post.Id, TargetNetwork = SocialNetworkNameSdo.whatsapp }, CancellationToken.None, false, true);

            List<PostSharePreview> previews = new List<PostSharePreview>();

            if (description.Success && description.ShareData != null)
            {
                if (description.ShareData.CreatedContentPreviews?.Any() == true)
                {
                    foreach (var prev in description.ShareData.CreatedContentPreviews)
                    {
                        previews.Add(new PostSharePreview(prev.Title, prev.Description, prev.Image, PostSocContentId: prev.PostSocContentId));
                    }
                }
                else
                {
                    var description_tile = description.ShareData.TileData;
                    var description_url = description.ShareData.UrlData;

                    if (description_tile.IsNotNullOrEmpty() && !description.ShareData.SharePopinDisplayParam.HidePrev)
                    {
                        previews.Add(new PostSharePreview(description_tile.Title, description_tile.Description, description_tile.Image, description_tile.Caption, null, description_tile.IsPostAsYourOwn, null));
                    }

                    if (description_url.IsNotNullOrEmpty())
                    {
                        previews.Add(new PostSharePreview(description_url.Title, description_url.Description, description_url.Image, description_url.Caption, null, description_url.IsPostAsYourOwn, null));
                    }
                }

                await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { "Calendar" });

                // Reported as finished before branching, so both the direct share and the chooser
                // run after the false message.
                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

                if (previews.Count == 1)
                {
                    PostSharePreview preview = previews.FirstOrDefault();

                    if (preview == null)
                    {
                        return;
                    }

                    // A null IsPostAsYourOwn becomes false.
                    bool isPostAsYourOwn = preview.IsPostAsYourOwn.GetValueOrDefault();
                    await WhatsAppService.Instance.Share(Nav.Post.Id, isPostAsYourOwn, preview.PostSocContentId);
                }
                else
                {
                    // Zero previews also reach the chooser, with an empty JSON array.
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareWhatsAppChoosePreviewViewModel, ShareWhatsAppChoosePreviewViewModel.ShareWhatsAppNavigation>(
                        new ShareWhatsAppChoosePreviewViewModel.ShareWhatsAppNavigation(Nav.Post.Id, JsonConvert.SerializeObject(previews), Nav.ViewModelFromType));
                }
            }
        }

        /// <summary>
        /// Show share Xing viewmodel.
        /// </summary>
        private async Task ShowShareXingViewModel()
        {
            // The Xing flow repeats the WhatsApp steps against Xing share details and the Xing
            // services.
            PostShareDetailResponsePcl response = await PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl { PotId = Nav.Post.Id, TargetNetwork = SocialNetworkNameSdo.xing }, CancellationToken.None, false, true);

            List<PostSharePreview> previews = new List<PostSharePreview>();

            if (response.Success && response.ShareData != null)
            {
                if (response.ShareData.CreatedContentPreviews?.Any() == true)
                {
                    foreach (var prev in response.ShareData.CreatedContentPreviews)
                    {
                        previews.Add(new PostSharePreview(prev.Title, prev.Description, prev.Image, PostSocContentId: prev.PostSocContentId));
                    }
                }
                else
                {
                    var description_tile = response.ShareData.TileData;
                    var description_url = response.ShareData.UrlData;

                    if (description_tile.IsNotNullOrEmpty() && !response.ShareData.SharePopinDisplayParam.HidePrev)
                    {
                        // The tile preview keeps its own IsPostAsYourOwn value, unlike the WeChat
                        // flow, which fixes it to false.
                        previews.Add(new PostSharePreview(description_tile.Title, description_tile.Description, description_tile.Image, description_tile.Caption, IsPostAsYourOwn: description_tile.IsPostAsYourOwn));
                    }

                    if (description_url.IsNotNullOrEmpty())
                    {
                        previews.Add(new PostSharePreview(description_url.Title, description_url.Description, description_url.Image, description_url.Caption, IsPostAsYourOwn: description_url.IsPostAsYourOwn));
                    }
                }

                await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { "Calendar" });

                EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

                if (previews.Count == 1)
                {
                    PostSharePreview preview = previews.FirstOrDefault();

                    if (preview == null)
                    {
                        return;
                    }

                    bool isPostAsYourOwn = preview.IsPostAsYourOwn.GetValueOrDefault();
                    // Passes the chosen preview's content id, which is null when the preview came
                    // from tile or URL data.
                    await XingShareService.Instance.Share(Nav.Post.Id, isPostAsYourOwn, preview.PostSocContentId);
                }
                else
                {
                    await ((IMvxNavigationService)NavigationService.Instance).Navigate<ShareXingChoosePreviewViewModel, ShareXingChoosePreviewViewModel.Navigation>(
                        new ShareXingChoosePreviewViewModel.Navigation(Nav.Post.Id, JsonConvert.SerializeObject(previews), Nav.ViewModelFromType));
                }
            }
        }

        /// <summary>
        /// Show share to Instagram vm.
        /// </summary>
        private Task ShowShareInstagramViewModel()
        {
            try
            {
                // The task is returned without being awaited. Only exceptions thrown while
                // starting the call are logged here; faults of the returned task reach the catch
                // in DoNetworkClicked.
                return InstagramService.Instance.SendToInstagramAsync(CancellationToken.None, Nav.Post, Nav.ViewModelFromType);
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Do connect account async task.
        /// </summary>
        private async Task DoConnectAccount()
        {
            // Set before Close so the flag is already true while the sheet leaves and the profile
            // screen opens.
            IsGoingToUserProfile = true;

            await Close();

            // Navigation starts only after Close has completed.
            await ((IMvxNavigationService)NavigationService.Instance).Navigate<NewUserProfileEditNetworksViewModel>();
        }

        /// <summary>
        /// Do cancel async task.
        /// </summary>
        private async Task DoCancel()
        {
            await Close();
        }

        /// <summary>
        /// Handle specific network shares buttons
        /// </summary>
        private void HandleSocialNetworksBtns(SocialNetworkNameSdo network, IEnumerable<SocialPostButtonSdo> buttons, ShareButtonsStates states, EltariaPostSdo post)
        {
            // Currently highlighted network
            var isHighlighted = HighlightedNetwork == network;
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();

            // Most networks go through GenericHandle, with that network's enabled flag from states
            // passed as isConnected. Instagram is skipped entirely when disabled, EltariaLinks
            // gets a single link-copy button, and RealAnalytics or unlisted networks give an empty
            // list.
            switch (network)
            {
                case SocialNetworkNameSdo.twitter:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsTwitterShareEnabled);
                    break;

                case SocialNetworkNameSdo.facebook:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsFaceBookShareEnabled);
                    break;

                case SocialNetworkNameSdo.linkedin:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsLinkedInShareEnabled);
                    break;

                case SocialNetworkNameSdo.yammer:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsYammerShareEnabled);
                    break;

                case SocialNetworkNameSdo.google:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsGoogleShareEnabled);
                    break;

                case SocialNetworkNameSdo.instagram:
                    if (states.IsInstagramShareEnabled)
                    {
                        // Reached only when Instagram sharing is enabled, so its buttons are
                        // always built as connected.
                        shareButtons = GenericHandle(buttons, isHighlighted, true);
                    }
                    break;

                case SocialNetworkNameSdo.vkontakte:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsVkontakteShareEnabled);
                    break;

                case SocialNetworkNameSdo.wechat:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsWechatShareEnabled);
                    break;

                case SocialNetworkNameSdo.teams:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsTeamsShareEnabled);
                    break;

                case SocialNetworkNameSdo.whatsapp:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsWhatsAppShareEnabled);
                    break;

                case SocialNetworkNameSdo.cms:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsCmsShareEnabled);
                    break;

                case SocialNetworkNameSdo.mail:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsMailEnabled);
                    break;

                case SocialNetworkNameSdo.nativemobile:
                    shareButtons = GenericHandle(buttons, isHighlighted, states.IsNativeMobileEnabled);
                    break;

                case SocialNetworkNameSdo.EltariaLinks:
                    // The EltariaLinks buttons from the post are ignored; one link-copy button is
                    // built from states instead.
                    shareButtons = HandleEltariaActions(states);
                    break;

                case SocialNetworkNameSdo.RealAnalytics:
                    break;
            }
            // Placement follows a priority order: highlighted first, then internal networks other
            // than EltariaLinks, then mail, CMS and EltariaLinks into the specific group, and
            // everything else into other. For example, a highlighted mail network goes to the
            // highlighted group.
            if (isHighlighted)
            {
                foreach (var key in shareButtons)
                {
                    HighlightedNetworkBtns.Add(key);
                }
            }
            else if (SocialNetworkNameExtensionSdo.IsInternalNetwork(network) && network != SocialNetworkNameSdo.EltariaLinks)
            {
                foreach (var key in shareButtons)
                {
                    InternalNetworksShareBtns.Add(key);
                }
            }
            else if (network == SocialNetworkNameSdo.mail || network == SocialNetworkNameSdo.cms || network == SocialNetworkNameSdo.EltariaLinks)
            {
                foreach (var key in shareButtons)
                {
                    SpecificShareBtns.Add(key);
                }
            }
            else
            {
                foreach (var key in shareButtons)
                {
                    OtherShareButtons.Add(key);
                }
            }
        }

        /// <summary>
        /// Handle Facebook share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleFacebook(ShareButtonsStates states, bool isHighlighted)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Adds a share button when a Facebook share state exists, then a separate
            // reaction-picker button when Facebook reactions exist.
            if (states.FacebookShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.FacebookShareState, states.IsFaceBookShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            if (states.FacebookReactions != null && states.FacebookReactions.Any())
            {
                // The picker is built from a new Like SDO in state OFF, carrying the highlighted
                // flag, with the Select action; its Reactions list comes from states.
                SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(SocialNetworkNameSdo.facebook, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), true, SocialActionTypeEnum.Select, true);
                reactionBtnVm.Reactions = states.FacebookReactions.ToButtonViewModels(true);
                shareButtons.Add(reactionBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Twitter share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleTwitter(ShareButtonsStates states, bool isHighlighted)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Adds a Twitter share button when its state is present.
            if (states.TwitterShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.TwitterShareState, states.IsTwitterShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            // A like entry needs both a like state and the like-enabled flag. When reactions exist
            // it becomes a picker; otherwise it is a plain like button built from the like state.
            if (states.TwitterLikeState != null && states.IsTwitterLikeEnabled)
            {
                if (states.TwitterReactions != null && states.TwitterReactions.Any())
                {
                    SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(SocialNetworkNameSdo.twitter, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), true, SocialActionTypeEnum.Select, true);
                    reactionBtnVm.Reactions = states.TwitterReactions.ToButtonViewModels(true);
                    shareButtons.Add(reactionBtnVm);
                }
                else
                {
                    SocialNetworkButtonViewModel likeBtnVm = new SocialNetworkButtonViewModel(states.TwitterLikeState, states.IsTwitterLikeEnabled);
                    shareButtons.Add(likeBtnVm);
                }
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Instagram share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleInstagram(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Instagram is gated only by the enabled flag; the share state is passed as is, even
            // if null.
            if (states.IsInstagramShareEnabled)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.InstagramShareState, states.IsInstagramShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Facebook Workplace share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleFacebookWorkplace(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Adds a Workplace share button only when its state exists, enabled by its own flag.
            if (states.FacebookWorkplaceShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.FacebookWorkplaceShareState, states.IsFacebookWorkplaceShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Linkedin share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleLinkedin(ShareButtonsStates states, bool isHighlighted)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // LinkedIn can yield up to three buttons: share, a reaction picker and a comment.
            if (states.LinkedInShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.LinkedInShareState, states.IsLinkedInShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            if (states.LinkedinReactions != null && states.LinkedinReactions.Any())
            {
                SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(SocialNetworkNameSdo.linkedin, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), true, SocialActionTypeEnum.Select, true);
                reactionBtnVm.Reactions = states.LinkedinReactions.ToButtonViewModels(true);
                shareButtons.Add(reactionBtnVm);
            }
            if (states.LinkedinComment != null)
            {
                // The comment button uses the share-enabled flag as its enabled value and the
                // Comment action.
                shareButtons.Add(new SocialNetworkButtonViewModel(states.LinkedinComment, states.IsLinkedInShareEnabled, SocialActionTypeEnum.Comment));
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Google share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleGoogle(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Google is gated by its enabled flag rather than by a null check on its state.
            if (states.IsGoogleShareEnabled)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.GoogleShareState, states.IsGoogleShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Vkontakte share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleVkontakte(ShareButtonsStates states, bool isHighlighted)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Follows the Twitter pattern: share, then a picker or plain like when liking is
            // enabled.
            if (states.VkontakteShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.VkontakteShareState, states.IsVkontakteShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            if (states.VkontakteLikeState != null && states.IsVkontakteLikeEnabled)
            {
                if (states.VkontakteReactions != null && states.VkontakteReactions.Any())
                {
                    SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(SocialNetworkNameSdo.vkontakte, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), true, SocialActionTypeEnum.Select, true);
                    reactionBtnVm.Reactions = states.VkontakteReactions.ToButtonViewModels(true);
                    shareButtons.Add(reactionBtnVm);
                }
                else
                {
                    SocialNetworkButtonViewModel likeBtnVm = new SocialNetworkButtonViewModel(states.VkontakteLikeState, states.IsVkontakteLikeEnabled);
                    shareButtons.Add(likeBtnVm);
                }
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle WeChat share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleWeChat(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            if (states.IsWechatShareEnabled)
            {
                // The WeChat button is built from a new Share SDO in state OFF and never
                // highlighted, not from state data in states.
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(new SocialPostButtonSdo(SocialNetworkNameSdo.wechat, SocialButtonTypeSdo.Share, SocialButtonStateSdo.OFF, null, null, false), states.IsWechatShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle WhatsApp share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleWhatsApp(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            if (states.IsWhatsAppShareEnabled)
            {
                // Built the same way as the WeChat button, for WhatsApp.
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(new SocialPostButtonSdo(SocialNetworkNameSdo.whatsapp, SocialButtonTypeSdo.Share, SocialButtonStateSdo.OFF, null, null, false), states.IsWhatsAppShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle CMS share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleCMS(ShareButtonsStates states)
        {
            // Always returns exactly one CMS share button, enabled whatever the state.
            return new List<SocialNetworkButtonViewModel> { new SocialNetworkButtonViewModel(states.CmsShareState, true, SocialActionTypeEnum.Share) };
        }

        /// <summary>
        /// Handle Yammer share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleYammer(ShareButtonsStates states, bool isHighlighted)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Follows the Twitter pattern for Yammer's share, reaction and like states.
            if (states.YammerShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.YammerShareState, states.IsYammerShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            if (states.YammerLikeState != null && states.IsYammerLikeEnabled)
            {
                if (states.YammerReactions != null && states.YammerReactions.Any())
                {
                    SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(SocialNetworkNameSdo.yammer, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), true, SocialActionTypeEnum.Select, true);
                    reactionBtnVm.Reactions = states.YammerReactions.ToButtonViewModels(true);
                    shareButtons.Add(reactionBtnVm);
                }
                else
                {
                    SocialNetworkButtonViewModel likeBtnVm = new SocialNetworkButtonViewModel(states.YammerLikeState, states.IsYammerLikeEnabled);
                    shareButtons.Add(likeBtnVm);
                }
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle Teams share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleTeams(ShareButtonsStates states)
        {
            List<SocialNetworkButtonViewModel> shareButtons = new List<SocialNetworkButtonViewModel>();
            // Adds a Teams share button only when its state exists.
            if (states.TeamsShareState != null)
            {
                SocialNetworkButtonViewModel shareBtnVm = new SocialNetworkButtonViewModel(states.TeamsShareState, states.IsTeamsShareEnabled, SocialActionTypeEnum.Share);
                shareButtons.Add(shareBtnVm);
            }
            return shareButtons;
        }

        /// <summary>
        /// Handle mail share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleMail(ShareButtonsStates states, EltariaPostSdo post)
        {
            // Always one enabled mail button; the post argument is not read.
            return new List<SocialNetworkButtonViewModel> { new SocialNetworkButtonViewModel(states.MailShareState, true, SocialActionTypeEnum.Share) };
        }

        /// <summary>
        /// Handle mobile nativ share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleNativeMobile(ShareButtonsStates states)
        {
            // One native share button, enabled by IsNativeMobileEnabled.
            return new List<SocialNetworkButtonViewModel> { new SocialNetworkButtonViewModel(states.NativeMobileShareState, states.IsNativeMobileEnabled, SocialActionTypeEnum.Share) };
        }

        /// <summary>
        /// Handle internal link copy share buttons
        /// </summary>
        private List<SocialNetworkButtonViewModel> HandleEltariaActions(ShareButtonsStates states)
        {
            // This is the only button the EltariaLinks case places. DoNetworkClicked handles
            // buttons whose IsInternalLinkCopy is set by copying the post link.
            return new List<SocialNetworkButtonViewModel> { new SocialNetworkButtonViewModel(states.InternalLinkCopyShareState, true, SocialActionTypeEnum.Share, false, true) };
        }

        /// <summary>
        /// Generic handle.
        /// </summary>
        private List<SocialNetworkButtonViewModel> GenericHandle(IEnumerable<SocialPostButtonSdo> buttons, bool isHighlighted, bool isConnected)
        {
            var shareButtons = new List<SocialNetworkButtonViewModel>();

            // All Like buttons of a network collapse into one entry, placed where the first Like
            // appears. Later Like buttons are skipped by this flag.
            bool reactionAdded = false;

            foreach (var button in buttons)
            {
                if (button.Type == SocialButtonTypeSdo.Like && !reactionAdded)
                {
                    // Converts every Like SDO of the network at once, with isConnected as the
                    // enabled value.
                    var butons = ShareExtensions.ToButtonViewModels(buttons.Where(b => b.Type == SocialButtonTypeSdo.Like).ToList(), isConnected);
                    // One converted reaction gives a plain Select button built from the current
                    // SDO. Two or more, for example ThumbsUp and Heart, give a picker whose
                    // Reactions hold both.
                    if (butons.Safe().Count() == 1) //only one possible reaction
                    {
                        var likeVm = new SocialNetworkButtonViewModel(button, isConnected, SocialActionTypeEnum.Select, false);
                        shareButtons.Add(likeVm);
                    }
                    else
                    {
                        SocialNetworkButtonViewModel reactionBtnVm = new(new SocialPostButtonSdo(button.Network, SocialButtonTypeSdo.Like, SocialButtonStateSdo.OFF, null, null, isHighlighted), isConnected, SocialActionTypeEnum.Select, true);
                        reactionBtnVm.Reactions = butons;
                        shareButtons.Add(reactionBtnVm);
                    }

                    // Set after either outcome, so the conversion runs at most once per call.
                    reactionAdded = true;
                }
                else if (button.Type == SocialButtonTypeSdo.Share || (button.Type == SocialButtonTypeSdo.Comment && !isConnected))
                {//Share is always displayed, Comment only when connected
                    // A Comment-type button of a network not connected uses the Share action, so a
                    // tap runs the share branch in DoNetworkClicked.
                    shareButtons.Add(new SocialNetworkButtonViewModel(button, isConnected, SocialActionTypeEnum.Share));
                }
                else if (button.Type == SocialButtonTypeSdo.Comment)
                {
                    // ExternalComment maps to the Comment action once connected. Button types not
                    // matched above produce no button.
                    shareButtons.Add(new SocialNetworkButtonViewModel(button, isConnected, SocialActionTypeEnum.Comment));
                }
            }

            // Button order follows the input order, with likes merged at the first Like.
            return shareButtons;
        }

        /// <summary>
        /// Every path that closes the sheet goes through here, so no rebuild from an update message
        /// runs after closing.
        /// </summary>
        public override Task Close()
        {
            // Unsubscribes before the base close, so a message that arrives during the close does
            // not start a new build.
            EltariaMvxMessenger.Instance.Unsubscribe<MvxSocialNetworksUpdateMessage>(_refreshDataToken);

            return base.Close();
        }

        #endregion

        /// <summary>
        /// The parameters PrepareImpl copies into Nav and ChannelId. The public constructor sets
        /// all three.
        /// </summary>
        public class Navigation
        {
            private Navigation()
            { }

            public Navigation(EltariaPostSdo post, Type viewModelFromType, Guid? channelId)
            {
                Post = post;
                ViewModelFromType = viewModelFromType;
                ChannelId = channelId;
            }

            /// <summary>
            /// May be null, in which case the build returns without creating any buttons.
            /// </summary>
            public EltariaPostSdo Post { get; set; }

            /// <summary>
            /// Decides whether the bottom navigation shows and whether the channel is forwarded,
            /// and is passed on to the share and chooser screens.
            /// </summary>
            public Type ViewModelFromType { get; set; }
            public Guid? ChannelId { get; set; }
        }
    }
}

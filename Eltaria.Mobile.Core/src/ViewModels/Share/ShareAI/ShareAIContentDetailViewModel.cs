/*
 * Drives a screen that asks the share service for AI-written drafts of one post for one social
 * network, lets the user switch between drafts and edit the text, and closes with the chosen
 * draft. PrepareImpl stores the navigation argument; Initialize copies its post and network, loads
 * languages, tones and defaults, starts a new session id and requests the first draft. Each
 * regeneration bumps one counter, which feeds the limit check, the button label, the draft labels
 * and the draft list's visibility. Use writes the edited text back into the current draft, reports
 * the session close in the background and returns that draft.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Cognitive;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiRequests.OpenAI;
using Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.ShareAI;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ResUser = Eltaria.Mobile.EmbeddedResources.User;
using ResShare = Eltaria.Mobile.EmbeddedResources.Share;

namespace Eltaria.Mobile.Core.ViewModels.Share.ShareAI
{
    /// <summary>
    /// Opened with a Navigation holding the post and target network. It closes with a
    /// GeneratedContentInfosSdo: the chosen draft when one is used, an empty one when cleaned up
    /// or when Use finds no draft.
    /// </summary>
    public class ShareAIContentDetailViewModel : BaseViewModel<ShareAIContentDetailViewModel.Navigation, GeneratedContentInfosSdo>
    {
        #region CommandProperties
        /// <summary>
        /// Each read of a command property builds a new command around the same handler.
        /// </summary>
        public IMvxAsyncCommand UseContentCommand =>
            new MvxAsyncCommand(DoUseContent);
        public IMvxAsyncCommand RegenerateContentCommand =>
            new MvxAsyncCommand(DoRegenerateContent);

        public IMvxAsyncCommand<GeneratedContentExtendedViewModel> UpdateDraftCommand =>
            new MvxAsyncCommand<GeneratedContentExtendedViewModel>(DoUpdateDraftCommand);

        #endregion

        #region Labels
        public string UseBtnLabel => WriteContentStrings.TxtUseLabel;
        /// <summary>
        /// Computed on every read, for example the regenerate text followed by " 2/3";
        /// DoRegenerateContent raises its change after updating the counter text.
        /// </summary>
        public string RegenerateBtnLabel => WriteContentStrings.TxtRegenerateLabel + " " + NumberOfCurrentRegenerationToDisplay;
        public string CancelBtnLabel => WriteContentStrings.TxtCancelLabel;
        public string TitleLabel => WriteContentStrings.TxtAITitleLabel;
        public string LanguageLabel => ResUser.TxtLanguagesLabel;
        public string ToneLabel => ResShare.TxtToneLabel;
        #endregion

        List<LanguageSdo> _displayLanguagesList;
        public List<LanguageSdo> DisplayLanguagesList
        {
            get { return _displayLanguagesList; }
            set
            {
                if (value == _displayLanguagesList) return;

                SetProperty(ref _displayLanguagesList, value);
            }
        }
        /// <summary>
        /// Counter text shown on the regenerate button, the current attempt over the limit, such as
        /// "2/3".
        /// </summary>
        string _numberOfCurrentRegenerationToDisplay;

        public string NumberOfCurrentRegenerationToDisplay
        {
            get { return _numberOfCurrentRegenerationToDisplay; }
            set { SetProperty(ref _numberOfCurrentRegenerationToDisplay, value); }
        }

        /// <summary>
        /// Cap on drafts per session, read from company parameters; zero or less means no cap,
        /// because the check in DoRegenerateContent only applies when it is positive.
        /// </summary>
        int _maxRegenerationAuthorized;
        public int MaxRegenerationAuthorized
        {
            get { return _maxRegenerationAuthorized; }
            set { SetProperty(ref _maxRegenerationAuthorized, value); }
        }

        List<EltariaAITonePromptDisplaySdo> _allToneList;
        public List<EltariaAITonePromptDisplaySdo> AllToneList
        {
            get { return _allToneList; }
            set
            {
                if (value == _allToneList) return;

                SetProperty(ref _allToneList, value);
            }
        }
        string _defaultCulture;
        public string DefaultCulture
        {
            get { return _defaultCulture; }
            set
            {
                _defaultCulture = value;
                RaisePropertyChanged(() => DefaultCulture);
                // Looks up the label for this culture, so DisplayLanguagesList must already hold
                // an entry with that culture name; InitializeLogic fills the list before setting
                // this property.
                DefaultCultureName = DisplayLanguagesList.FirstOrDefault(lg => lg.CultureName == DefaultCulture).Label;
            }
        }
        string _defaultCultureName;
        public string DefaultCultureName
        {
            get { return _defaultCultureName; }
            set
            {
                _defaultCultureName = value;
                RaisePropertyChanged(() => DefaultCultureName);
            }
        }

        Guid _defaultToneId;
        public Guid DefaultToneId
        {
            get { return _defaultToneId; }
            set
            {
                _defaultToneId = value;
                RaisePropertyChanged(() => DefaultToneId);
                // Same pattern as DefaultCulture: AllToneList must already hold a tone with this
                // id, otherwise the lookup yields null before TonePromptName is read.
                DefaultToneName = AllToneList.FirstOrDefault(lg => lg.TonePromptId == DefaultToneId).TonePromptName;
            }
        }
        string _defaultToneName;
        public string DefaultToneName
        {
            get { return _defaultToneName; }
            set
            {
                _defaultToneName = value;
                RaisePropertyChanged(() => DefaultToneName);
            }
        }

        SocialNetworkNameSdo _socialNetworkName;
        public SocialNetworkNameSdo SocialNetworkName
        {
            get { return _socialNetworkName; }
            set { SetProperty(ref _socialNetworkName, value); }
        }

        /// <summary>
        /// The draft currently shown and returned by Use; null until a generation succeeds, and set
        /// back to null by CleanUp.
        /// </summary>
        GeneratedContentInfosSdo _generatedContent;
        public GeneratedContentInfosSdo GeneratedContent
        {
            get { return _generatedContent; }
            set { SetProperty(ref _generatedContent, value); }
        }

        /// <summary>
        /// Each update ends by assigning a new collection, so views bound to this property see a
        /// property change.
        /// </summary>
        MvxObservableCollection<GeneratedContentExtendedViewModel> _generatedContentsExt;
        public MvxObservableCollection<GeneratedContentExtendedViewModel> GeneratedContentsExtended
        {
            get { return _generatedContentsExt; }
            set
            {
                if (value == _generatedContentsExt) return;

                SetProperty(ref _generatedContentsExt, value);
            }
        }

        /// <summary>
        /// Turned on once the attempt counter reaches 2 and never turned off here.
        /// </summary>
        bool _shouldShowDraftList;
        public bool ShouldShowDraftList
        {
            get { return _shouldShowDraftList; }
            set { SetProperty(ref _shouldShowDraftList, value); }
        }

        bool _shouldEnableEditParameters;
        public bool ShouldEnableEditParameters
        {
            get { return _shouldEnableEditParameters; }
            set { SetProperty(ref _shouldEnableEditParameters, value); }
        }

        /// <summary>
        /// Editable text of the current draft's first TextList entry; only Use copies it back into
        /// the draft.
        /// </summary>
        string _generatedContentStr;
        public string GeneratedContentStr
        {
            get { return _generatedContentStr; }
            set { SetProperty(ref _generatedContentStr, value); }
        }


        EltariaPostSdo _post;
        public EltariaPostSdo Post
        {
            get { return _post; }
            set { SetProperty(ref _post, value); }
        }

        /// <summary>
        /// MvvmCross runs Prepare before Initialize, so _navigation is already set when
        /// InitializeLogic reads it.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// Counts regeneration attempts, not stored drafts: it also rises on refused, failed and
        /// message-only attempts, so a draft's label can skip numbers.
        /// </summary>
        int currentGenIndex;
        Navigation _navigation;
        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }

        public class Navigation
        {
            public EltariaPostSdo Post { get; set; }
            public SocialNetworkNameSdo TargetNetwork { get; set; }

            public Navigation(
                 SocialNetworkNameSdo targetNetwork,
                 EltariaPostSdo post
            )
            {
                TargetNetwork = targetNetwork;
                Post = post;
            }
        }

        /// <summary>
        /// Identifies this screen's session; sent with every generation request and stamped on the
        /// draft by Use.
        /// </summary>
        public Guid SessionId;
        private async Task InitializeLogic()
        {
            IsLoading = true;

            GeneratedContentsExtended = new MvxObservableCollection<GeneratedContentExtendedViewModel>();
            SocialNetworkName = _navigation.TargetNetwork;
            Post = _navigation.Post;
            MaxRegenerationAuthorized = EltariaApp.Instance.CurrentCompanyParameters.MaximumAIGeneratedContentForPopinSession;
            // Shown before the first request runs; that request's own counter update also produces
            // "1/" followed by the limit.
            NumberOfCurrentRegenerationToDisplay = "1" + "/" + MaxRegenerationAuthorized;
            DisplayLanguagesList = new List<LanguageSdo>();

            UserAiPreferencesResponsePcl allParameters = await ShareService.Instance.GetAllParametersForPopinShare(CancellationToken);

            DisplayLanguagesList = allParameters.Languages;
            AllToneList = allParameters.AllTone;
            // Falls back to "en" when the service gives no default; that culture must then be in
            // Languages for the setter's lookup.
            DefaultCulture = allParameters.DefaulLanguage ?? "en";
            DefaultToneId = allParameters.DefaulToneId;
            // A fresh session id is made before the first request, which carries it.
            SessionId = Guid.NewGuid();
            // DoRegenerateContent clears IsLoading in its finally block, so the flag is already
            // off before the line below runs.
            await DoRegenerateContent();

            IsLoading = false;
        }

        /// <summary>
        /// Clears the draft and the post, so a later regenerate call returns at once, and closes
        /// with an empty result object rather than null.
        /// </summary>
        public void CleanUp()
        {
            GeneratedContent = null;
            Post = null;
            NavigationService.Instance.Close(this, new GeneratedContentInfosSdo());
        }

        private Task DoUseContent()
        {
            // With no current draft (its generation failed) there is nothing to use or report, so
            // the screen closes as Cancel does.
            if (GeneratedContent == null) return NavigationService.Instance.Close(this, new GeneratedContentInfosSdo());

            // A draft with no text entries is returned as generated, without the edited text or
            // this screen's SessionId stamped on it.
            if (GeneratedContent.TextList.Any())
            {
                GeneratedContent.TextList[0] = GeneratedContentStr;
                GeneratedContent.SessionId = SessionId;
            }

            // Reports which draft ended the session and that it ended by creating content.
            var req = new ClosePopinStatsRequest()
            {
                SessionPopinId = GeneratedContent.SessionId.Value,
                GeneratedContentId = GeneratedContent.GeneratedContentId,
                EndingUseMethodType = DataObject.Cognitive.EndingUseMethodTypeSdo.CreateContent
            };

            // Runs in the background without being awaited, so closing does not wait on the stats
            // call.
            Task.Run(async () => await ShareService.Instance.ClosePopinStats(req)); 

            return NavigationService.Instance.Close(this, GeneratedContent);
        }
        private async Task DoRegenerateContent()
        {
            // There is nothing to generate for when there is no post, as before initialization or
            // after CleanUp.
            if (Post == null) return;

            try
            {
                // Incremented before the limit check, so with a limit of 3 the fourth tap makes it
                // 4, shows the limit toast and returns, and later taps keep counting.
                currentGenIndex++;
                if (currentGenIndex > MaxRegenerationAuthorized && MaxRegenerationAuthorized > 0)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, Common.Models.Errors.CoreErrorCode.MaximumAiGeneratorReach);
                    return;
                }
                // With a limit of 3, parameters stay editable after drafts 1 and 2 and lock on
                // draft 3, since nothing later can use them. With no limit they never lock.
                ShouldEnableEditParameters = MaxRegenerationAuthorized <= 0 || currentGenIndex < MaxRegenerationAuthorized;
                NumberOfCurrentRegenerationToDisplay = currentGenIndex + "/" + MaxRegenerationAuthorized;
                // RegenerateBtnLabel is computed from the counter text, so its change is raised by
                // hand.
                RaisePropertyChanged(() => RegenerateBtnLabel);
                IsLoading = true;

                GenerateSharingContentRequest request = new GenerateSharingContentRequest()
                {
                    TargetedNetWork = SocialNetworkName,
                    Language = DefaultCulture,
                    TonePromptTypeId = DefaultToneId,
                    SessionPopinId = SessionId
                };
                // An exception here goes to the catch below after the counter has already moved.
                var responsePcl = await ShareService.Instance.GetShareGeneratedContent(Post.Id, request, CancellationToken);
                // Only a new draft replaces the current one: a null response or a service message
                // leaves the draft shown as the one Use returns.
                var generatedContent = responsePcl?.GeneratedContent;

                if (generatedContent != null)
                {
                    // A service message is shown instead of a draft and adds no entry to the draft
                    // list.
                    if (generatedContent.MessageToNoty.IsNotNullOrEmpty())
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, generatedContent.MessageToNoty);
                    }
                    else
                    {
                        GeneratedContent = generatedContent;
                        GeneratedContentStr = GeneratedContent.TextList.FirstOrDefault();
                        AddNewGeneratedAndUpdateSelected();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only logged; the user gets no toast and the current draft stays.
                AppLogger.Instance.TrackException(e);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Clears every selection flag, appends the new draft labelled with the attempt counter,
        /// then swaps in a copy of the collection.
        /// </summary>
        private void AddNewGeneratedAndUpdateSelected()
        {
            var drafts = GeneratedContentsExtended;

            foreach (var generated in drafts)
            {
                generated.IsSelected = false;
            }

            drafts.Add(new GeneratedContentExtendedViewModel(currentGenIndex.ToString(), GeneratedContent));
            // A new collection passes the setter's reference check and raises a change, which a
            // plain Add on the same instance would not do for the property.
            GeneratedContentsExtended = new MvxObservableCollection<GeneratedContentExtendedViewModel>(drafts);

            // Keyed on attempts, so the list can appear while holding a single draft if an earlier
            // attempt produced none.
            if (currentGenIndex >= 2) ShouldShowDraftList = true;
        }

        /// <summary>
        /// Makes the tapped entry the current draft; text edited for the previous draft is not
        /// written back to it, since only Use copies GeneratedContentStr into a draft.
        /// </summary>
        Task DoUpdateDraftCommand(GeneratedContentExtendedViewModel generatedContentSelected)
        {
            // Reference comparison: tapping the draft that is already current changes nothing.
            if (GeneratedContent != generatedContentSelected.GeneratedContent)
            {
                GeneratedContent = generatedContentSelected.GeneratedContent;
                GeneratedContentStr = GeneratedContent.TextList.FirstOrDefault();
                var drafts = GeneratedContentsExtended;

                foreach (var generated in drafts)
                {
                    generated.IsSelected = false;
                }

                var selectedItemIndex = drafts.IndexOf(generatedContentSelected);
                drafts[selectedItemIndex].IsSelected = true;
                GeneratedContentsExtended = new MvxObservableCollection<GeneratedContentExtendedViewModel>(drafts);
            }

            return Task.CompletedTask;
        }
    }
}

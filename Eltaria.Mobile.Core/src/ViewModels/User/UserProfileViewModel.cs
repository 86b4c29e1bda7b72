/*
 * Backs the user's own profile screen. Loading copies the app-wide current profile
 * (EltariaApp.Instance) into bindable properties, and SaveNeeded is recomputed on each edit by
 * comparing those properties with the loaded baseline. Saving writes the edits back into both the
 * settings object and the global profile, then sends one save request. Profile pictures arrive
 * through the shared image gallery client's events and are uploaded, then finalized under a retry
 * policy. Phone numbers are split into a "+prefix" and a local part with the PhoneNumbers library.
 * The _viewInit flag must stay true while loading, so that filling the fields does not count as an
 * edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users.Context;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using PhoneNumbers;
using Polly;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.PrivacySettings;
using Eltaria.DataObject.ShareCMS.Responses;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Client;
using ConfigurationSettings = Eltaria.Mobile.Common.Configuration.ConfigurationSettings;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Access.Base;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Share.CMS;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.ViewModels.User
{
    using User = Eltaria.Mobile.EmbeddedResources.User;

    /// <summary>
    /// Implements IRegistrationGroupPicker through ChooseGroup, which receives a group picked for
    /// one of the company registration infos. The nested Navigation class is the parameter
    /// PrepareImpl reads at launch.
    /// </summary>
    public class UserProfileViewModel : UserBase<UserProfileViewModel.Navigation>, IRegistrationGroupPicker, ICancelImagePickingViewModel
    {
        /// <summary>
        /// The supported phone number regions (region code, country prefix, example number).
        /// </summary>
        public List<(string regionShortCode, string numPrefix, string numExample)> PhoneNumberSupportedRegions = new List<(string regionShortCode, string numPrefix, string numExample)>();
        /// <summary>
        /// Filled by reference in the constructor when ReloadData is subscribed to refresh-data
        /// messages. The field keeps the subscription token referenced for as long as the view
        /// model lives.
        /// </summary>
        private readonly MvxSubscriptionToken _refreshDataToken;
        /// <summary>
        /// Mail preferences baseline. LoadAdditionalProperties takes it from the app, and the
        /// EmailDaily setters write into it after loading. CheckForChanges compares against it, and
        /// a successful save sends it. Each setter runs CheckForChanges before storing the new
        /// value, so that check still sees the value held before the edit.
        /// </summary>
        private UserProfileMailPreferencesSdo _emailPreferences;
        /// <summary>
        /// Settings object sent in SaveUserSettingsRequest. It is also the baseline CheckForChanges
        /// uses for phone, job title, culture and address. The constructor gives it an empty
        /// instance so the PhoneNumberRegionCode setter has something to write PhoneCode into
        /// before any profile is loaded.
        /// </summary>
        private UserProfileSettingsSdo _userProfileSettings;

        /// <summary>
        /// Raised only on iOS, with the medias chosen in the gallery, in place of starting the
        /// upload directly as the other platforms do. InitProfilePictureUploadCommand is the public
        /// way to start an upload from a set of medias.
        /// </summary>
        public EventHandler<IEnumerable<MediaInfos>> RequestProfileImageCrop;

        /// <summary>
        /// While true, the edit-tracking setters skip CheckForChanges, so values copied from the
        /// profile do not mark the form dirty. Initialize sets it and LoadAdditionalProperties
        /// clears it. ReloadData does not set it again, so a forced reload runs the setters with
        /// checks enabled.
        /// </summary>
        private bool _viewInit;

        /// <summary>
        /// The user Profile Picture id.
        /// </summary>
        private Guid? _profilePictureId;

        /// <summary>
        /// URL sent as ProfilePictureUrl on save. It comes from the loaded settings or from a
        /// finished upload, and ClearProfileImage sets it to null.
        /// </summary>
        private string _profilePictureUrl;
        /// <summary>
        /// Copied from Navigation.ShowNetworks in PrepareImpl; nothing else in this class writes
        /// it.
        /// </summary>
        private bool _mustShowNetworkAtLaunch;
        /// <summary>
        /// Set true only on non-Android devices after a save that changed the culture; Android
        /// shows a popup instead.
        /// </summary>
        private bool _displayLanguageChanged;

        /// <summary>
        /// The consent configs list
        /// </summary>
        private List<ShareCmsViewModel> _consentConfigsList;

        /// <summary>
        /// The no consent configs list
        /// </summary>
        private List<ShareCmsViewModel> _noConsentConfigsList;

        /// <summary>
        /// The should display consent block
        /// </summary>
        private bool _shouldDisplayConsentBlock;

        /// <summary>
        /// The should display no consent block
        /// </summary>
        private bool _shouldDisplayNoConsentBlock;

        /// <summary>
        /// The consent description
        /// </summary>
        private string _consentDescription;

        /// <summary>
        /// The consent title
        /// </summary>
        private string _consentTitle;

        /// <summary>
        /// The no consent title
        /// </summary>
        private string _noConsentTitle;

        /// <summary>
        /// The cms block title.
        /// </summary>
        private string _cmsBlockTitle;

        /// <summary>
        /// The no consent description
        /// </summary>
        private string _noConsentDescription;

        /// <summary>
        /// One entry per company group, each holding the groups the user picked under it. The
        /// picked ids are compared with OldSelectedGroups and flattened into UserGroups on save.
        /// </summary>
        private IEnumerable<CompanyUserRegistrationInfoViewModel> _companyUserRegistrationInfos;

        private IEnumerable<HierarchicalGroupSdo> _selectedGroups;

        private bool _isUserPictureEditVisible;

        private bool _shouldDisplayAddressFields;

        private bool _shouldDisplayCountryField;

        private bool _shouldDisplayMobileField;

        private bool _shouldDisplayJobField;

        /// <summary>
        /// Same reference as EltariaApp.Instance.CurrentUserProfile after LoadUserProfile, so
        /// writing to one changes the other.
        /// </summary>
        private UserProfileSdo _currentUserProfile;

        private bool _didSave;

        private IList<SocialNetworkConnectionViewModel> _socialNetworkConnections;

        /// <summary>
        /// True when any edited field differs from its baseline. SaveProfileSettingsPreference does
        /// nothing while it is false.
        /// </summary>
        private bool _saveNeeded;

        /// <summary>
        /// Baseline of picked group ids, keyed by top-level group id. LoadUserProfile rebuilds it
        /// and SelectedGroupsChanged reads it.
        /// </summary>
        private IDictionary<Guid, IList<Guid>> _oldSelectedGroups;

        private string _phoneNumber;

        /// <summary>
        /// Gates saving: an invalid, non-empty number found while loading leaves it false and
        /// blocks SaveProfileSettingsPreference.
        /// </summary>
        public bool CanSavePhoneNumber;

        /// <summary>
        /// Always begins with "+", because the property setter prepends it.
        /// </summary>
        private string _phoneNumberRegionDigitPrefix;

        private string _phoneNumberRegionCode;

        private string _jobTitle;

        private string _firstName;

        private string _lastName;

        /// <summary>
        /// Its Image is the current picture URL as a string, or null once the picture has been
        /// removed. CheckForChanges and the save path branch on which of these it is.
        /// </summary>
        private UploadImageViewModel _currentProfilePicture;

        private string _defaultCulture;

        private string _street;

        private string _addressSupplement;

        private string _city;

        private string _state;

        private string _zipCode;

        private CountryViewModel _selectedCountry;

        private string _emailAddress;

        private string _currentCompanyName;

        private string _socialNetworkToRemove;

        private List<LanguageSdo> _displayLanguagesList;

        private bool _isChangeCompanyButtonVisible;

        private bool _emailDailyDigest;

        private bool _emailDailyPosts;

        private bool _showGroups;

        /// <summary>
        /// Countries offered for the address; LoadUserProfile fills it only when the country field
        /// is shown.
        /// </summary>
        private ObservableCollection<CountryViewModel> _countries;
        private bool _isFacebookLoginEnabled;
        private bool _isTwitterLoginEnabled;
        private bool _isYammerLoginEnabled;
        private bool _isInstagramLoginEnabled;
        private bool _isLinkedInLoginEnabled;
        private bool _isGoogleLoginEnabled;
        private bool _isVkontakteLoginEnabled;
        private bool _isViadeoLoginEnabled;
        /// <summary>
        /// Both daily-mail labels are built once in Initialize by inserting the current company
        /// name into the resource text.
        /// </summary>
        private string _txtEmailDailyPostsLabel;
        private string _txtEmailDailyDigestLabel;

        /// <summary>
        /// The available languages used as content languages.
        /// </summary>
        private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;

        /// <summary>
        /// The user content languages.
        /// </summary>
        private ObservableCollection<OrderedLanguageSdo> _userContentLanguages;
        /// <summary>
        /// True from the start of an upload until its finally block. While it is set, the picture
        /// commands do nothing and CheckForChanges may hold SaveNeeded false.
        /// </summary>
        private bool _isUploadInProgress;
        private bool _shouldShowMyDataOnStart;

        public UserProfileViewModel()
        {
            // Placeholder replaced in LoadUserProfile by the profile's own UserSettings.
            _userProfileSettings = new UserProfileSettingsSdo();
            _viewInit = true;
            // ReloadData runs on a thread-pool thread each time a refresh-data message is
            // published.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<MvxMsgRefreshData>(ref _refreshDataToken, ReloadData);
            OldSelectedGroups = new Dictionary<Guid, IList<Guid>>();
            // The twelve display languages are sorted by their localized label, so their order
            // follows the UI language rather than the culture codes.
            DisplayLanguagesList = new List<LanguageSdo>
                                   {
                                       new LanguageSdo { Label = User.TxtDisplayLanguageEnglish, CultureName = "en" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageSpanish, CultureName = "es" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageGerman, CultureName = "de" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageFrench, CultureName = "fr" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageItalian, CultureName = "it" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageDutch, CultureName = "nl" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageSwedish, CultureName = "sv" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguagePortuguese, CultureName = "pt" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageCzech, CultureName = "cs" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageTurkish, CultureName = "tr" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageBrazilian, CultureName = "pt-BR" },
                                       new LanguageSdo { Label = User.TxtDisplayLanguageSlovenian, CultureName = "sl" },
                                   }.OrderBy(l => l.Label).ToList();
        }

        /// <summary>
        /// Each read of this property builds a new command object, as every command property in
        /// this class does, so no command state is kept between reads.
        /// </summary>
        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(SaveProfileSettingsPreference);

        public bool IsExternalNetworkAddingEnabled
        {
            // Read from configuration on every get; no change notification is raised for it.
            get { return ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsExternalNetworkAddingEnabled; }
        }

        public override void ViewAppeared()
        {
            // Hides the bottom navigation each time the view appears.
            this.IsBottomNavigationVisible(false);
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Detaches both gallery handlers so a destroyed view no longer reacts to picks.
            base.ViewDestroy(viewFinishing);
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
        }

        /// <summary>
        /// Runs the profile load and both content-language requests at the same time, then wires
        /// the gallery handlers, builds the language lists and labels, loads the CMS consent blocks
        /// and fills the phone regions. Any exception skips the remaining steps and goes to
        /// ManageViewModelException.
        /// </summary>
        public override async Task Initialize()
        {
            // Set again because DoCancelCommand on iOS calls Initialize a second time, after
            // loading has cleared the flag.
            _viewInit = true;

            try
            {
                var loadDataTask = LoadData(false);
                var loadAvailableLanguages = UserService.Instance.AvailableContentLanguages(CancellationToken);
                var loadUserLanguages = UserService.Instance.CurrentUserContentLanguages(CancellationToken);

                // Waits for all three loads; if one fails, the exception is rethrown here and
                // caught below. After this point, reading .Result on the two language tasks does
                // not block.
                await Task.WhenAll(new Task[] { loadDataTask, loadAvailableLanguages, loadUserLanguages });

                // Removing before adding keeps exactly one subscription of each handler, even when
                // Initialize runs more than once.
                XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
                XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
                XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;

                AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(loadAvailableLanguages.Result.Safe());
                // Takes the available languages that match the user's own list, via
                // GetUserContentLanguages, and sorts them by Order.
                UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(loadAvailableLanguages.Result.Safe().GetUserContentLanguages(loadUserLanguages.Result).OrderBy(l => l.Order));

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // iOS gets an extra entry whose Language is null, at the end.
                    // ShowSelectPreferedLanguages filters it out and moves it back to the end.
                    // Adding to the collection does not run the setter, so the change is raised by
                    // hand.
                    UserContentLanguages.Add(new OrderedLanguageSdo());
                    await RaisePropertyChanged(() => UserContentLanguages);
                }

                TxtEmailDailyDigestLabel = string.Format(User.TxtEmailDailyDigestLabel, EltariaApp.Instance.CurrentCompany.Name);
                TxtEmailDailyPostsLabel = string.Format(User.TxtEmailDailyPostsLabel, EltariaApp.Instance.CurrentCompany.Name);

                var listShareCmsResponse = await ShareCMSService.Instance.ListShareCms(CancellationToken);
                // A null or unsuccessful response leaves every consent property as it was.
                if (listShareCmsResponse != null && listShareCmsResponse.Success)
                {
                    // Splits the CMS entries into consent-required and consent-free lists; a null
                    // source list gives null lists.
                    ConsentConfigsList = listShareCmsResponse.FrontShareCmsList?.Where(c => c.IsConsentRequired).ToViewModels().ToList();
                    NoConsentConfigsList = listShareCmsResponse.FrontShareCmsList?.Where(c => !c.IsConsentRequired).ToViewModels().ToList();

                    ConsentDescription = listShareCmsResponse.FrontShareCmsConsentTexts?.Description;
                    NoConsentDescription = listShareCmsResponse.FrontShareCmsConsentTexts?.DescriptionNoConsent;

                    // The comparison with true turns a null list into false; a block shows only
                    // when its list has at least one entry.
                    ShouldDisplayConsentBlock = ConsentConfigsList?.Any() == true;
                    ShouldDisplayNoConsentBlock = NoConsentConfigsList?.Any() == true;
                    ConsentTitle = listShareCmsResponse.FrontShareCmsConsentTexts?.SubTitleConsent;
                    NoConsentTitle = listShareCmsResponse.FrontShareCmsConsentTexts?.SubTitleNoConsent;
                    CMSBlockTitle = listShareCmsResponse.FrontShareCmsConsentTexts?.Title;
                }

                // LoadUserProfile fills the same list at its start, so this only runs when that
                // fill did not happen.
                if (!this.PhoneNumberSupportedRegions.Any())
                {
                    this.PhoneNumberSupportedRegions = GetSupportedRegions();
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Uploads the first chosen media as the new profile picture, then finalizes it with the
        /// media service to get its URL and id. Being async void, it is fired from event handlers
        /// and commands without being awaited. Its errors go to ManageViewModelException, and the
        /// outer finally always refreshes the picture, clears the upload flag and rechecks for
        /// changes.
        /// </summary>
        private async void InitProfilePictureUpload(IEnumerable<MediaInfos> mediaInfos)
        {
            try
            {
                try
                {
                    var media = mediaInfos?.Safe().FirstOrDefault();
                    // Does nothing for a null or empty selection, or when the file has the same
                    // name as the picture already held. The return still passes through the outer
                    // finally.
                    if (media == null || (CurrentProfilePicture?.MediaInfos != null && CurrentProfilePicture.MediaInfos.Filename == media.Filename))
                    {
                        return;
                    }

                    // Clears the displayed image during the upload; CurrentProfilePicture must
                    // already have been set by LoadUserProfile.
                    CurrentProfilePicture.Image = string.Empty;
                    var uploadViewModel = new UploadImageViewModel(this, media);
                    // The upload starts before IsUploadInProgress is raised, and the image is
                    // capped at 3840 wide by 2160 high.
                    var uploadTask = uploadViewModel.OpenAndUploadAsync(CancellationToken, UploadType.Other, maxHeight: 2160, maxWidth: 3840);
                    IsUploadInProgress = true;
                    // With the flag set and a picture that still needs upload, this check forces
                    // SaveNeeded to false until the upload ends.
                    CheckForChanges();
                    // Upload failures are swallowed here, so finalization is attempted with
                    // whatever MediaDescription the upload view model holds.
                    try
                    {
                        await uploadTask;
                    }
                    catch (Exception)
                    {
                    }

                    // The finalize call runs under the standard retry policy with fallback from
                    // RetryPolicyHelper.
                    FinalizeMediaSubmissionResponse mediaResponse =
                    await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>().ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(uploadViewModel.MediaDescription));

                    // A successful response with a Media gives the Img3 image URL and the media
                    // id. Otherwise the response's MediaUrl is used and the id becomes null. For
                    // example, a failed finalize leaves ProfilePictureId null, and ShowMediaDetail
                    // then opens the picker instead of the gallery.
                    var mediaUrl = mediaResponse.Success && mediaResponse.Media != null ? mediaResponse.Media.GetImageUrl(MediaSize.Img3) : mediaResponse.MediaUrl;
                    var mediaId = mediaResponse.Success && mediaResponse.Media != null ? (Guid?)mediaResponse.Media.Id : default(Guid?);
                    ProfilePictureId = mediaId;
                    _profilePictureUrl = mediaUrl;
                    uploadViewModel.Image = mediaUrl;
                    // The uploaded view model replaces the current picture, so later checks
                    // compare its URL with the profile's PhotoUrl.
                    CurrentProfilePicture = uploadViewModel;
                }
                catch (Exception e)
                {
                    ManageViewModelException(e);
                }
            }
            finally
            {
                // Raised by hand because the finally also runs after the early return, when the
                // picture object was not replaced.
                await RaisePropertyChanged(() => CurrentProfilePicture);
                IsUploadInProgress = false;
                CheckForChanges();
            }
        }

        /// <summary>
        /// The gallery client is shared by many screens, so only results requested with this view
        /// model's type are handled.
        /// </summary>
        private void ImageGalleryClientOnImagesChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            if (imageChosenFromGalleryEventArgs.ViewModelSourceType != typeof(UserProfileViewModel))
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RequestProfileImageCrop?.Invoke(this, imageChosenFromGalleryEventArgs.MediasInfos);
                return;
            }

            InitProfilePictureUpload(imageChosenFromGalleryEventArgs.MediasInfos);
        }

        public async Task<ResizedImage> GetResizedImage(MediaInfos infos)
        {
            // Asks the upload client for the image within the same 3840 by 2160 limit that the
            // upload path uses.
            ResizedImage resizedImage = await XService.Instance.UploadClient.GetResizedImage(infos, false, 3840, 2160);
            return resizedImage;
        }

        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Handler for refresh-data messages. It forces a reload of the user context before
        /// rebinding, then clears IsLoading, which RefreshSocialNetworks sets.
        /// </summary>
        private async void ReloadData(MvxMsgRefreshData message)
        {
            await LoadData(true);
            IsLoading = false;
        }

        /// <summary>
        /// With forceRefresh, reloads the user context from the server before rebinding. Without
        /// it, rebinds from what the app already holds.
        /// </summary>
        private async Task LoadData(bool forceRefresh)
        {
            try
            {
                IsBusy = true;

                if (forceRefresh)
                {
                    await ContextService.Instance.LoadUserContext();
                }

                await BindProperties();
                IsBusy = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Order matters: LoadUserProfile fills SocialNetworkConnections, which
        /// SetExternalLoginButtons extends. LoadAdditionalProperties ends the init phase.
        /// </summary>
        private async Task BindProperties()
        {
            CurrentCompanyName = EltariaApp.Instance.CurrentCompany?.Name;
            // Shown only with more than one company: one company, or a null list, gives false; two
            // or more give true.
            IsChangeCompanyButtonVisible = EltariaApp.Instance.UserCompanies?.Count > 1;
            await LoadUserProfile();
            LoadAdditionalProperties();
            SetExternalLoginButtons();
        }

        /// <summary>
        /// Gets or sets the profile picture id.
        /// </summary>
        public Guid? ProfilePictureId
        {
            get { return _profilePictureId; }
            // Raises a change on every set, even when the value is the same.
            set
            {
                _profilePictureId = value;
                RaisePropertyChanged(() => ProfilePictureId);
            }
        }

        /// <summary>
        /// Copies the global profile into the editable properties and baselines. It resolves the
        /// phone region and local part, loads address and country, builds the group pickers with
        /// their baseline, and lists connected social networks. An exception skips the remaining
        /// steps.
        /// </summary>
        private async Task LoadUserProfile()
        {
            try
            {
                if (!this.PhoneNumberSupportedRegions.Any())
                {
                    this.PhoneNumberSupportedRegions = this.GetSupportedRegions();
                }
                // From here on, CurrentUserProfile and the global profile are the same object.
                CurrentUserProfile = EltariaApp.Instance.CurrentUserProfile;
                // Without a user, every field keeps its previous value; LoadAdditionalProperties
                // still ends the init phase afterwards.
                if (CurrentUserProfile == null || CurrentUserProfile.User == null)
                {
                    return;
                }

                FirstName = CurrentUserProfile.User.FirstName ?? string.Empty;
                LastName = CurrentUserProfile.User.LastName ?? string.Empty;
                EmailAddress = CurrentUserProfile.User.Mail ?? string.Empty;
                DefaultCulture = CurrentUserProfile.User.UserSettings.DefaultCulture;
                CurrentProfilePicture = new UploadImageViewModel(this, CurrentUserProfile.User.PhotoUrl);
                // _userProfileSettings now references the profile's own UserSettings, so writes to
                // it, such as PhoneCode from the region setter, change the global profile at once.
                _userProfileSettings = CurrentUserProfile.User.UserSettings;
                ProfilePictureId = _userProfileSettings.ProfilePictureId;
                _profilePictureUrl = _userProfileSettings.ProfilePictureUrl;

                ShouldDisplayMobileField = EltariaApp.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.MobileField);
                if (ShouldDisplayMobileField)
                {
                    // The region comes from the number itself when it starts with "+". Otherwise
                    // it comes from the stored PhoneCode, and failing both, from the first
                    // supported region.
                    if (CurrentUserProfile.PhoneNumber != null && CurrentUserProfile.PhoneNumber.StartsWith("+"))
                    {
                        this.PhoneNumberRegionCode = this.GetRegionCodeForExistingNumber(CurrentUserProfile.PhoneNumber);
                    }
                    else if (EltariaApp.Instance.CurrentUserProfile?.PhoneCode != null)
                    {
                        var phoneNumberRegionCode = EltariaApp.Instance.CurrentUserProfile?.PhoneCode != null ? EltariaApp.Instance.CurrentUserProfile?.PhoneCode : string.Empty;
                        this.PhoneNumberRegionCode = phoneNumberRegionCode;
                    }

                    if (string.IsNullOrEmpty(this.PhoneNumberRegionCode))
                    {
                        // With an empty region list, FirstOrDefault gives a default tuple whose
                        // code is null, so no code is written back below.
                        this.PhoneNumberRegionCode = this.PhoneNumberSupportedRegions.FirstOrDefault().regionShortCode;
                    }

                    if (!string.IsNullOrEmpty(this.PhoneNumberRegionCode))
                    {
                        // Writes the resolved code into the global profile; CurrentUserProfile is
                        // that same object.
                        EltariaApp.Instance.CurrentUserProfile.PhoneCode = CurrentUserProfile.PhoneCode = this.PhoneNumberRegionCode;
                    }

                    try
                    {
                        // A null stored number makes this call throw a NullReferenceException,
                        // which IsValidPhoneNumber does not catch. The catch below then loads an
                        // empty number and allows saving.
                        var canSavePhoneNumber = this.IsValidPhoneNumber(CurrentUserProfile.PhoneNumber, this.PhoneNumberRegionCode);
                        if (!string.IsNullOrEmpty(this.PhoneNumberRegionDigitPrefix)
                            && CurrentUserProfile.PhoneNumber.StartsWith(this.PhoneNumberRegionDigitPrefix))
                        {
                            // Strips the "+prefix" to leave the local part. For example,
                            // "+33612345678" with prefix "+33" becomes "612345678". If the region
                            // lookup found no prefix, the prefix is just "+" and only that one
                            // character is removed.
                            _userProfileSettings.PhoneNumber = this.PhoneNumber = CurrentUserProfile.PhoneNumber.Remove(0, this.PhoneNumberRegionDigitPrefix.Length) ?? string.Empty;
                        }
                        else
                        {
                            _userProfileSettings.PhoneNumber = this.PhoneNumber = CurrentUserProfile.PhoneNumber ?? string.Empty;
                        }

                        this.CanSavePhoneNumber = canSavePhoneNumber;
                        // An empty number is always savable. A non-empty invalid number shows a
                        // warning and leaves CanSavePhoneNumber false, so saving later fails with
                        // an error toast.
                        if (!canSavePhoneNumber)
                        {
                            if (string.IsNullOrEmpty(this.PhoneNumber))
                            {
                                this.CanSavePhoneNumber = true;
                            }
                            else
                            {
                                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, User.TxtInvalidPhoneNumber, MvxMsgToast.ToastLength.Long);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        _userProfileSettings.PhoneNumber = this.PhoneNumber = CurrentUserProfile.PhoneNumber ?? string.Empty;
                        if (string.IsNullOrEmpty(this.PhoneNumber))
                        {
                            this.CanSavePhoneNumber = true;
                        }
                    }
                }

                ShouldDisplayJobField = EltariaApp.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.JobTitleField);
                if (ShouldDisplayJobField)
                {
                    // Loaded only when the job field is shown; otherwise JobTitle keeps its old
                    // value, and a null JobTitle is skipped on save.
                    _userProfileSettings.JobTitle = JobTitle = CurrentUserProfile.JobTitle ?? string.Empty;
                }

                ShouldDisplayAddressFields = EltariaApp.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.AddressField);
                // Starts from an empty address, then switches to the profile's own address object
                // when one exists. Null parts are normalized to empty strings, whether or not the
                // address fields are shown.
                _userProfileSettings.Address = new UserAddressSdo();
                if (CurrentUserProfile.Address != null)
                {
                    _userProfileSettings.Address = CurrentUserProfile.Address;
                    _userProfileSettings.Address.Street = Street = CurrentUserProfile.Address.Street ?? string.Empty;
                    _userProfileSettings.Address.Additional = AddressSupplement = CurrentUserProfile.Address.Additional ?? string.Empty;
                    _userProfileSettings.Address.City = City = CurrentUserProfile.Address.City ?? string.Empty;
                    _userProfileSettings.Address.State = State = CurrentUserProfile.Address.State ?? string.Empty;
                    _userProfileSettings.Address.ZipCode = ZipCode = CurrentUserProfile.Address.ZipCode ?? string.Empty;
                }

                // The country list is needed when either the address block or the country field
                // alone is enabled.
                ShouldDisplayCountryField = ShouldDisplayAddressFields || EltariaApp.Instance.GetCompanyPrivacyBoolSetting(PrivacySettingNameSdo.CountryField);
                if (ShouldDisplayCountryField)
                {
                    var countries = await UserService.Instance.GetActiveCountries(CancellationToken);
                    if (countries != null)
                    {
                        // A null response gives an empty collection, so Countries is never null
                        // after this and the check below always passes.
                        Countries = new ObservableCollection<CountryViewModel>(countries.ToViewModels());
                    }
                    else
                    {
                        Countries = new ObservableCollection<CountryViewModel>();
                    }

                    if (Countries != null)
                    {
                        // Selects the country whose code matches the stored CountryCode; with no
                        // match, SelectedCountry keeps its previous value.
                        var country = Countries.FirstOrDefault(c => c.Country?.Code == CurrentUserProfile.Address?.CountryCode);
                        if (country != null)
                        {
                            SelectedCountry = country;
                            _userProfileSettings.Address.CountryCode = SelectedCountry.Country.Code;
                        }
                    }
                }

                // Each registration info gets CheckForChanges as its callback, so picking groups
                // recomputes SaveNeeded.
                CompanyUserRegistrationInfos = new ObservableCollection<CompanyUserRegistrationInfoViewModel>(
                    CurrentUserProfile.CompanyGroups.Safe()
                    .Select(g => g.ToViewModel(this, CheckForChanges)));

                OldSelectedGroups.Clear();
                foreach (var companyUserRegistrationInfoViewModel in CompanyUserRegistrationInfos)
                {
                    companyUserRegistrationInfoViewModel.SelectedGroups = new ObservableCollection<SelectedRegistrationGroupViewModel>(
                        CurrentUserProfile.UserGroups.Where(g => g.IsInsideTopLevelGroups(companyUserRegistrationInfoViewModel.Groups.Safe().ToList())).ToViewModels(companyUserRegistrationInfoViewModel));
                    // Dictionary.Add throws if two infos share a top-level group id. The catch
                    // below then skips the social network list.
                    OldSelectedGroups.Add(companyUserRegistrationInfoViewModel.TopLevelGroup.Id, companyUserRegistrationInfoViewModel.SelectedGroups.Select(g => g.Group.Id).ToList());
                }

                // Keeps only connected networks and leaves out those named "OpenIdConnect".
                SocialNetworkConnections = EltariaApp.Instance.CurrentUserProfile.SocialNetworkConnections.Where(c => c.IsConnected && c.SocialNetworkName != "OpenIdConnect").ToViewModels(this);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private void LoadAdditionalProperties()
        {
            // Without stored preferences, a default object is created so the EmailDaily setters
            // always have something to write into.
            _emailPreferences = EltariaApp.Instance.UserProfileMailPreferences;
            if (_emailPreferences != null)
            {
                EmailDailyDigest = _emailPreferences.EmailDailyDigest;
                EmailDailyPosts = _emailPreferences.EmailDailyPosts;
            }
            else
            {
                _emailPreferences = new UserProfileMailPreferencesSdo();
            }

            // Ends the init phase: from now on the edit-tracking setters run CheckForChanges.
            _viewInit = false;
        }

        /// <summary>
        /// Sets each network's add-login flag to true when configuration allows adding it and the
        /// user is not already connected. Then, for each enabled network, a not-connected
        /// placeholder entry is appended when the list has no entry under its lowercase name. A
        /// null configuration or status leaves the flags unchanged.
        /// </summary>
        private void SetExternalLoginButtons()
        {
            if (ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings != null && EltariaApp.Instance.UserSocialConnectionsStatus != null)
            {
                IsFacebookLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsFacebookAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsFacebookConnected;
                IsTwitterLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsTwitterAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsTwitterConnected;
                IsYammerLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsYammerAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsYammerConnected;
                IsInstagramLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsInstagramAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsInstagramConnected;
                IsLinkedInLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsLinkedInAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsLinkedInConnected;
                IsGoogleLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsGoogleAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsGoogleConnected;
                IsVkontakteLoginEnabled = ConfigurationSettings.ApplicationSettingsManager.SocialNetworksSettings.IsVkontakteAddEnabled && !EltariaApp.Instance.UserSocialConnectionsStatus.IsVKontakteConnected;
            }

            // Without a connection list, nothing is appended and no change is raised.
            if (SocialNetworkConnections == null)
            {
                return;
            }

            if (IsFacebookLoginEnabled)
            {
                var fb = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "facebook");
                if (fb == null)
                {
                    var fbConnection = new SocialNetworkConnectionSdo
                                       {
                                           IsConnected = false,
                                           SocialNetworkName = "Facebook"
                                       };
                    var fbConnectionViewModel = fbConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(fbConnectionViewModel);
                }
            }

            if (IsTwitterLoginEnabled)
            {
                var twitter = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "twitter");
                if (twitter == null)
                {
                    var twitterConnection = new SocialNetworkConnectionSdo
                                            {
                                                IsConnected = false,
                                                SocialNetworkName = "Twitter"
                                            };
                    var twitterConnectionViewModel = twitterConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(twitterConnectionViewModel);
                }
            }

            if (IsYammerLoginEnabled)
            {
                var yammer = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "yammer");
                if (yammer == null)
                {
                    var yammerConnection = new SocialNetworkConnectionSdo
                                           {
                                               IsConnected = false,
                                               SocialNetworkName = "Yammer"
                                           };
                    var yammerConnectionViewModel = yammerConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(yammerConnectionViewModel);
                }
            }

            if (IsInstagramLoginEnabled)
            {
                var instagram = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "instagram");
                if (instagram == null)
                {
                    var instagramConnection = new SocialNetworkConnectionSdo
                                              {
                                                  IsConnected = false,
                                                  SocialNetworkName = "Instagram"
                                              };
                    var instagramConnectionViewModel = instagramConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(instagramConnectionViewModel);
                }
            }

            if (IsLinkedInLoginEnabled)
            {
                var linkedIn = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "linkedin");
                if (linkedIn == null)
                {
                    var linkedInConnection = new SocialNetworkConnectionSdo
                                             {
                                                 IsConnected = false,
                                                 SocialNetworkName = "LinkedIn"
                                             };
                    var linkedInConnectionViewModel = linkedInConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(linkedInConnectionViewModel);
                }
            }

            if (IsGoogleLoginEnabled)
            {
                var google = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "google");
                if (google == null)
                {
                    var googleConnection = new SocialNetworkConnectionSdo
                                           {
                                               IsConnected = false,
                                               SocialNetworkName = "Google"
                                           };
                    var googleConnectionViewModel = googleConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(googleConnectionViewModel);
                }
            }

            if (IsViadeoLoginEnabled)
            {
                var viadeo = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "viadeo");
                if (viadeo == null)
                {
                    var viadeoConnection = new SocialNetworkConnectionSdo
                                           {
                                               IsConnected = false,
                                               SocialNetworkName = "Viadeo"
                                           };
                    var viadeoConnectionViewModel = viadeoConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(viadeoConnectionViewModel);
                }
            }

            if (IsVkontakteLoginEnabled)
            {
                var vkontakte = SocialNetworkConnections?.FirstOrDefault(x => x.Connection?.SocialNetworkName == "vkontakte");
                if (vkontakte == null)
                {
                    var vkontakteConnection = new SocialNetworkConnectionSdo
                                              {
                                                  IsConnected = false,
                                                  SocialNetworkName = "VKontakte"
                                              };
                    var vkontakteConnectionViewModel = vkontakteConnection.ToViewModel(this);
                    SocialNetworkConnections?.Add(vkontakteConnectionViewModel);
                }
            }

            // Raised by hand because adding to the list does not go through the property setter.
            RaisePropertyChanged(() => SocialNetworkConnections);
        }

        /// <summary>
        /// Sets SaveNeeded when any editable value differs from its baseline: names against the
        /// global profile, mail flags against _emailPreferences, the picture against PhotoUrl, and
        /// the rest against _userProfileSettings. Any exception clears SaveNeeded and is logged.
        /// </summary>
        private void CheckForChanges()
        {
            try
            {
                var oldUploadedImage = string.Empty;

                // We should not attempt to compute the change status if some pickers are still in progress
                if (CurrentProfilePicture.NeedsUpload && IsUploadInProgress)
                {
                    SaveNeeded = false;
                    return;
                }

                if (CurrentProfilePicture != null)
                {
                    // Only a string Image counts as a URL; a null image compares as "". For
                    // example, after ClearProfileImage the empty string differs from a non-empty
                    // PhotoUrl, so SaveNeeded becomes true.
                    if (CurrentProfilePicture.Image is string currentProfilePictureUrl)
                    {
                        oldUploadedImage = currentProfilePictureUrl;
                    }
                }

                // These are plain string comparisons, so null and "" differ. A first name that is
                // null in the profile loads as "" and already compares unequal.
                SaveNeeded =
                    FirstName != EltariaApp.Instance.CurrentUserProfile?.User?.FirstName
                    || LastName != EltariaApp.Instance.CurrentUserProfile?.User?.LastName
                    || _emailPreferences?.EmailDailyDigest != EmailDailyDigest
                    || _emailPreferences?.EmailDailyPosts != EmailDailyPosts
                    || oldUploadedImage != CurrentUserProfile?.User?.PhotoUrl
                    || PhoneNumber != _userProfileSettings?.PhoneNumber
                    || JobTitle != _userProfileSettings?.JobTitle
                    || SelectedGroupsChanged()
                    || _userProfileSettings?.DefaultCulture != DefaultCulture
                    || _userProfileSettings?.Address?.Street != Street
                    || _userProfileSettings?.Address?.City != City
                    || _userProfileSettings?.Address?.Additional != AddressSupplement
                    || _userProfileSettings?.Address?.State != State
                    || _userProfileSettings?.Address?.ZipCode != ZipCode
                    || _userProfileSettings?.Address?.CountryCode != SelectedCountry?.Country?.Code;
            }
            catch (Exception exception)
            {
                SaveNeeded = false;
                AppLogger.Instance.TrackException(exception);
            }
        }

        /// <summary>
        /// Compares the flattened picked group ids with the flattened baseline. For example, old
        /// {A, B} and new {A, C} have equal counts, but B and C are each missing from the other
        /// list, so it returns true.
        /// </summary>
        private bool SelectedGroupsChanged()
        {
            var allSelectedGroups = CompanyUserRegistrationInfos.Safe().SelectMany(c => c.SelectedGroups).Select(sg => sg.Group.Id).ToList();
            var allOldSelectedGroups = OldSelectedGroups.Values.Safe().SelectMany(g => g).ToList();

            // Different totals mean a change without any set comparison.
            if (allSelectedGroups.Count != allOldSelectedGroups.Count)
            {
                return true;
            }

            // Except works on distinct values, so this symmetric difference ignores repeated ids.
            var left = allOldSelectedGroups.Except(allSelectedGroups);
            var right = allSelectedGroups.Except(allOldSelectedGroups);

            return left.Union(right).Any();
        }

        /// <summary>
        /// Saves the profile in order: check the gates, validate the groups, copy the edits, update
        /// the picture, send the request, then on success save mail preferences, refresh the
        /// context and handle a culture change. DidSave becomes true at the end of any run that got
        /// past validation, even when the server reported failure.
        /// </summary>
        private async Task SaveProfileSettingsPreference()
        {
            try
            {
                // The early returns leave the busy flags untouched, since they are only set
                // further down.
                if (!SaveNeeded || CompanyUserRegistrationInfos == null)
                {
                    return;
                }

                if (!this.CanSavePhoneNumber)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, User.TxtInvalidPhoneNumber, MvxMsgToast.ToastLength.Long);
                    return;
                }

                DisplayLanguageChanged = false;
                DidSave = false;
                var cultureChanged = false;

                // Final validation of the company groups: check that all top-groups registration infos are not empty
                if (!CompanyUserRegistrationInfos.AreValid(out var emptyGroupsRegistrationInfosNames))
                {
                    var errorMessage = EnumCodes.GetCoreError(Common.Models.Errors.CoreErrorCode.CoreRegistrationGroupNotSelected);
                    var missingRequiredGroupsError = string.Join(", ", emptyGroupsRegistrationInfosNames);
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, errorMessage + missingRequiredGroupsError, MvxMsgToast.ToastLength.Long);
                    return;
                }

                IsBusy = IsLoading = true;
                MvxViewModelExtensions.IsBusy(this, true);

                // Receives false and returns true only when a new, non-blank culture differs from
                // the saved one.
                cultureChanged = SaveSettingsModifications(cultureChanged);

                _userProfileSettings.ProfilePictureUrl = _profilePictureUrl;
                _userProfileSettings.ProfilePictureId = ProfilePictureId;
                // A URL that differs from the cached own-profile image becomes the global
                // PhotoUrl. A null image clears it, and so does a non-string image without an id.
                // In each of these cases the cached-image date is reset to DateTime.MinValue and a
                // profile-changed message is sent.
                if (CurrentProfilePicture.Image is string currentProfilePictureUrl)
                {
                    if (currentProfilePictureUrl != ImageCdnService.Instance.GetMyProfileImage())
                    {
                        EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl = currentProfilePictureUrl;
                        PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                        EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                    }
                }
                else if (CurrentProfilePicture.Image == null)
                {
                    EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl = null;
                    PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                }
                else if (!_profilePictureId.HasValue)
                {
                    EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl = null;
                    PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                }

                // Sends the settings together with the group values taken from every registration
                // info.
                var success = await UserProfileService.Instance.SaveUserProfileSettingsAsync(
                                new SaveUserSettingsRequest
                                {
                                    UserProfileSettings = _userProfileSettings,
                                    CompanyUserRegistrationInfoValues = CompanyUserRegistrationInfos.ToCompanyUserRegistrationInfoValues()
                                }, CancellationToken);

                if (success)
                {
                    // Mail preferences and the context update run only after the main save
                    // succeeds.
                    await UserProfileService.Instance.SetUserProfileMailPreferencesAsync(_emailPreferences);
                    await ContextService.Instance.UpdateUserContext();
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, User.TxtUserProfilSavedLabel, MvxMsgToast.ToastLength.Long);

                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));

                    // When culture has changed, we need to reload context and change UI
                    if (cultureChanged)
                    {
                        await ContextService.Instance.LoadUserContext();
                        await ChannelsService.Instance.RefreshUsersChannels(CancellationToken, true);

                        if (EltariaApp.Instance.CurrentDevice.IsDroid)
                        {
                            await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation>(
                                new GenericConfirmRemoveViewModel.Navigation(TxtDisplayLanguageChangedPopupLabel, Ui.TxtOkLabel, false, true));
                        }
                        else
                        {
                            this.DisplayLanguageChanged = true;
                        }
                    }
                }

                // Set whether or not the server call succeeded, as long as no exception was
                // thrown.
                DidSave = true;
            }
            catch (Exception exception)
            {
                ManageViewModelException(exception);
                // Shows the API error code taken from the exception.
                ToastMessagingService.Instance.SendToast(this,
                                                         ToastMessageType.Error,
                                                         global::Eltaria.Mobile.Client.Clients.ExceptionHandling.EltariaApiErrorCodeHelper.GetApiErrorCode(exception),
                                                         MvxMsgToast.ToastLength.Long);
            }

            // Reached after both success and exception, but not after the early returns above.
            IsBusy = IsLoading = false;
            MvxViewModelExtensions.IsBusy(this, false);
        }

        /// <summary>
        /// Copies the edited values into both _userProfileSettings and the global profile, sets
        /// UserGroups from every picked group, and sends a profile-changed message. Blank names and
        /// null fields are skipped. The culture is copied only when it is non-blank and different;
        /// in that case it returns true, otherwise the flag passed in.
        /// </summary>
        private bool SaveSettingsModifications(bool cultureChanged)
        {
            if (_userProfileSettings == null || EltariaApp.Instance.CurrentUserProfile == null)
            {
                return cultureChanged;
            }

            if (EltariaApp.Instance.CurrentUserProfile.Address == null)
            {
                // Gives the global profile an address object so the address fields below have
                // somewhere to be written.
                EltariaApp.Instance.CurrentUserProfile.Address = new UserAddressSdo();
            }

            if (!string.IsNullOrWhiteSpace(FirstName))
            {
                EltariaApp.Instance.CurrentUserProfile.User.FirstName = _userProfileSettings.FirstName = FirstName;
            }

            if (!string.IsNullOrWhiteSpace(LastName))
            {
                EltariaApp.Instance.CurrentUserProfile.User.LastName = _userProfileSettings.LastName = LastName;
            }

            if (!string.IsNullOrWhiteSpace(DefaultCulture) && _userProfileSettings.DefaultCulture != DefaultCulture)
            {
                if (_userProfileSettings != null)
                {
                    EltariaApp.Instance.CurrentUserProfile.User.UserSettings.DefaultCulture = _userProfileSettings.DefaultCulture = DefaultCulture;
                }

                cultureChanged = true;
            }

            if (PhoneNumber != null)
            {
                if (string.IsNullOrEmpty(this.PhoneNumber))
                {
                    // An empty local part saves as an empty number. Otherwise prefix and local
                    // part are joined, so "+33" and "612345678" give "+33612345678".
                    EltariaApp.Instance.CurrentUserProfile.PhoneNumber = _userProfileSettings.PhoneNumber = string.Empty;
                }
                else
                {
                    EltariaApp.Instance.CurrentUserProfile.PhoneNumber = _userProfileSettings.PhoneNumber = this.PhoneNumberRegionDigitPrefix + this.PhoneNumber;
                }
            }

            if (JobTitle != null)
            {
                EltariaApp.Instance.CurrentUserProfile.JobTitle = _userProfileSettings.JobTitle = JobTitle;
            }

            if (Street != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.Street = _userProfileSettings.Address.Street = Street;
            }

            if (AddressSupplement != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.Additional = _userProfileSettings.Address.Additional = AddressSupplement;
            }

            if (City != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.City = _userProfileSettings.Address.City = City;
            }

            if (State != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.State = _userProfileSettings.Address.State = State;
            }

            if (ZipCode != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.ZipCode = _userProfileSettings.Address.ZipCode = ZipCode;
            }

            if (SelectedCountry != null && _userProfileSettings.Address != null)
            {
                EltariaApp.Instance.CurrentUserProfile.Address.CountryCode = _userProfileSettings.Address.CountryCode = SelectedCountry.Country.Code;
            }

            // Flattens the picks of every registration info into one list; it replaces the user's
            // groups in both profile references.
            var allSelectedGroups = new List<HierarchicalGroupSdo>();
            foreach (var companyUserRegistrationInfo in CompanyUserRegistrationInfos)
            {
                foreach (var selectedGroup in companyUserRegistrationInfo.SelectedGroups)
                {
                    allSelectedGroups.Add(selectedGroup.Group);
                }
            }

            EltariaApp.Instance.CurrentUserProfile.UserGroups = CurrentUserProfile.UserGroups = allSelectedGroups;

            EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
            return cultureChanged;
        }

        /// <inheritdoc/>
        public IMvxCommand ShowMediaChooserCommand => new MvxCommand(ShowMediaChooser);

        /// <summary>
        /// Opens the media-type chooser. A picture-taking result starts the camera and a pictures
        /// result opens the gallery; any other result does nothing.
        /// </summary>
        private async void ShowMediaChooser()
        {
            var mediaTypeNavigationResult = await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>
                                                (new MediaChooserViewModel.Navigation(hasContent: false, hide: true, hideVideo: false, hideLibrary: false));

            switch (mediaTypeNavigationResult.Value)
            {
                case MediaType.TakePicture:
                    TakePictureCommand.Execute();
                    break;
                case MediaType.Pictures:
                    ChangeProfileImageCommand.Execute();
                    break;
            }
        }

        /// <inheritdoc/>
        public IMvxCommand TakePictureCommand => new MvxCommand(TakePicture);

        private void TakePicture()
        {
            // No new pick is started while an upload is running.
            if (IsUploadInProgress)
            {
                return;
            }

            // Tags the request with this view model's type so that
            // ImageGalleryClientOnImagesChosenFromGallery accepts the result.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(UserProfileViewModel), isVideo: false, takePicture: true, allowEdit: false);
        }

        /// <inheritdoc/>
        public IMvxCommand ChangeProfileImageCommand => new MvxCommand(DoChangeProfileImageCommand);

        private void DoChangeProfileImageCommand()
        {
            try
            {
                if (IsUploadInProgress)
                {
                    return;
                }

                // Editing in the picker is allowed on Android, and on iOS only below version 14.
                var allowEdit = (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) || EltariaApp.Instance.CurrentDevice.IsDroid;
                XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(UserProfileViewModel), isVideo: false, takePicture: false, allowEdit: allowEdit);
            }
            catch (Exception e)
            {
                this.ManageViewModelException(e);
            }
        }

        /// <inheritdoc/>
        public IMvxAsyncCommand ShowMediaDetailCommand => new MvxAsyncCommand(ShowMediaDetail);

        /// <summary>
        /// Without a picture id, goes straight to the gallery picker. Otherwise it shows the
        /// picture full screen with change and delete options: delete asks for confirmation through
        /// ClearProfileImage, and change opens the picker.
        /// </summary>
        private async Task ShowMediaDetail()
        {
            if (IsUploadInProgress)
            {
                return;
            }

            if (!ProfilePictureId.HasValue)
            {
                ChangeProfileImageCommand.Execute();
                return;
            }

            var result = await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(new MediaGalleryViewModel.Navigation(
                     uploadImageViewModels: new List<UploadImageViewModel>() { CurrentProfilePicture },
                     builder: new MediaGalleryParametersBuilder()
                       .FullScreenOnly()
                       .ShowChangeLabel()
                       .ShowDeleteLabel(_profilePictureId.HasValue)
                       .ShowDownloadButton(false)
                       .Build()));

            if (result.Type == MediaGalleryResultType.Deletion)
            {
                await ClearProfileImage();
            }
            else if (result.Type == MediaGalleryResultType.Change)
            {
                ChangeProfileImageCommand.Execute();
            }
        }
        

        public IMvxCommand ChangeCultureCommand => new MvxCommand<string>(DoChangeCultureCommand);

        private void DoChangeCultureCommand(string cultureCode)
        {
            // The DefaultCulture setter does not recheck changes, so this command does it.
            DefaultCulture = cultureCode;
            CheckForChanges();
        }

        public IMvxAsyncCommand ChangeCompanyCommand => new MvxAsyncCommand(DoChangeCompanyCommand);

        private async Task DoChangeCompanyCommand()
        {
            await NavigationService.Instance.Navigate<ChangeCompanyViewModel>();
        }

        public IMvxCommand CancelCommand => new MvxAsyncCommand(DoCancelCommand);

        /// <summary>
        /// Clears SaveNeeded, then reloads from the global profile. iOS reruns the whole Initialize
        /// and restores the image from PhotoUrl; the other platforms rebind through LoadData
        /// without a server refresh.
        /// </summary>
        private async Task DoCancelCommand()
        {
            SaveNeeded = false;
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await Initialize();
                CurrentProfilePicture.Image = EltariaApp.Instance.CurrentUserProfile.User.PhotoUrl;
            }
            else
            {
                await LoadData(false);
            }
        }

        /// <summary>
        /// Recursive search to find hierarchical group in all hierarchical group tree.
        /// </summary>
        /// <param name="topGroup">Top group.</param>
        /// <param name="groupToFind">GroupId to find.</param>
        /// <returns>The hierarchical group.</returns>
        public HierarchicalGroupExtendedSdo FindGroup(HierarchicalGroupExtendedSdo topGroup, Guid groupToFind)
        {
            // Depth-first search: the top group first, then each child, recursing into children
            // that have their own children. It returns the first match, or null when the id is
            // absent. Every Children collection along the way must be non-null.
            if (topGroup.Id == groupToFind)
            {
                return topGroup;
            }

            foreach (var child in topGroup.Children)
            {
                if (child.Id == groupToFind)
                {
                    return child;
                }

                if (child.Children.Any())
                {
                    var deepCheck = FindGroup(child, groupToFind);
                    if (deepCheck != null)
                    {
                        return deepCheck;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Command to initialize the profile picture upload process.
        /// </summary>
        public IMvxCommand<IEnumerable<MediaInfos>> InitProfilePictureUploadCommand => new MvxCommand<IEnumerable<MediaInfos>>(DoInitProfilePictureUploadCommand);

        private void DoInitProfilePictureUploadCommand(IEnumerable<MediaInfos> mediaInfos)
        {
            // A null selection is ignored; otherwise the upload starts without being awaited.
            if (mediaInfos != null)
            {
                this.InitProfilePictureUpload(mediaInfos);
            }
        }

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefreshCommand);

        private async Task DoRefreshCommand()
        {
            // A refresh is skipped when ResilienceService reports no connection.
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            await LoadData(true);
        }

        public IMvxAsyncCommand<SocialNetworkConnectionSdo> ShowConfirmRemoveSocialConnectionCommand => new MvxAsyncCommand<SocialNetworkConnectionSdo>(ShowConfirmRemoveSocialConnection);

        /// <summary>
        /// Opens the removal confirmation with the connection and a callback. That callback,
        /// RefreshSocialNetworks, only sets IsLoading; ReloadData and saving set it back to false.
        /// </summary>
        private async Task ShowConfirmRemoveSocialConnection(SocialNetworkConnectionSdo socialNetworkConnection)
        {
            await NavigationService.Instance.Navigate<ConfirmRemoveSocialConnectionViewModel, ConfirmRemoveSocialConnectionViewModel.Navigation>(
                new ConfirmRemoveSocialConnectionViewModel.Navigation
                {
                    SocialNetworkConnection = socialNetworkConnection,
                    RefreshView = RefreshSocialNetworks
                });
        }

        private void RefreshSocialNetworks()
        {
            IsLoading = true;
        }

        public IMvxCommand ToggleUserPictureEditCommand => new MvxCommand(ToggleUserPictureEdit);

        private void ToggleUserPictureEdit()
        {
            IsUserPictureEditVisible = !IsUserPictureEditVisible;
        }

        /// <inheritdoc/> 
        public IMvxCommand ChooseGroupCommand => new MvxCommand<CompanyUserRegistrationInfoViewModel>(DoChooseGroupCommand);

        private void DoChooseGroupCommand(CompanyUserRegistrationInfoViewModel info)
        {
            // Opens the modal group chooser with this info's groups and passes this view model as
            // the picker.
            XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, info.Groups);
        }

        /// <inheritdoc/>
        public void ChooseGroup(HierarchicalGroupExtendedSdo group)
        {
            // Calls ChooseGroup on each registration info whose groups contain the picked group.
            // The infos are then copied into a new list and assigned, so the setter raises a
            // change and bound views rebuild.
            var companyUserRegistrationInfos = new List<CompanyUserRegistrationInfoViewModel>();
            foreach (var registrationInfo in CompanyUserRegistrationInfos.Safe())
            {
                if (registrationInfo.Groups.Safe().Contains(group))
                {
                    // Group has been found in this registration info, let's select it
                    registrationInfo.ChooseGroup(group);
                }

                companyUserRegistrationInfos.Add(registrationInfo);
            }

            CompanyUserRegistrationInfos = companyUserRegistrationInfos;
        }

        /// <inheritdoc/>
        protected override void PrepareImpl(Navigation parameter)
        {
            // A null parameter leaves both launch flags at false.
            if (parameter != null)
            {
                MustShowNetworkAtLaunch = parameter.ShowNetworks;
                this.ShouldShowMyDataOnStart = parameter.ShouldShowMyDataOnStart;
            }
        }

        public bool MustShowNetworkAtLaunch
        {
            get { return _mustShowNetworkAtLaunch; }
            set
            {
                _mustShowNetworkAtLaunch = value;
                RaisePropertyChanged(() => MustShowNetworkAtLaunch);
            }
        }

        public bool DisplayLanguageChanged
        {
            get { return _displayLanguageChanged; }
            set
            {
                _displayLanguageChanged = value;
                RaisePropertyChanged(() => DisplayLanguageChanged);
            }
        }

        /// <summary>
        /// Gets or sets the ConsentConfigsList
        /// </summary>
        public List<ShareCmsViewModel> ConsentConfigsList
        {
            get { return _consentConfigsList; }
            set
            {
                _consentConfigsList = value;
                RaisePropertyChanged(() => ConsentConfigsList);
            }
        }

        /// <summary>
        /// Gets or sets the NoConsentConfigsList
        /// </summary>
        public List<ShareCmsViewModel> NoConsentConfigsList
        {
            get { return _noConsentConfigsList; }
            set
            {
                _noConsentConfigsList = value;
                RaisePropertyChanged(() => NoConsentConfigsList);
            }
        }

        /// <summary>
        /// Gets or sets the ShouldDisplayConsentBlock
        /// </summary>
        public bool ShouldDisplayConsentBlock
        {
            get => _shouldDisplayConsentBlock;
            set
            {
                // Both block setters also raise ShouldDisplayCMSBlock, because that property is
                // computed from them.
                _shouldDisplayConsentBlock = value;
                RaisePropertyChanged(() => ShouldDisplayConsentBlock);
                RaisePropertyChanged(() => ShouldDisplayCMSBlock);
            }
        }

        /// <summary>
        /// Gets ShouldDisplayCMSBlock
        /// </summary>
        public bool ShouldDisplayCMSBlock => ShouldDisplayNoConsentBlock || ShouldDisplayConsentBlock;

        /// <summary>
        /// Gets or sets the ShouldDisplayNoConsentBlock
        /// </summary>
        public bool ShouldDisplayNoConsentBlock
        {
            get => _shouldDisplayNoConsentBlock;
            set
            {
                _shouldDisplayNoConsentBlock = value;
                RaisePropertyChanged(() => ShouldDisplayNoConsentBlock);
                RaisePropertyChanged(() => ShouldDisplayCMSBlock);
            }
        }

        /// <summary>
        /// Gets or sets the ConsentDescription
        /// </summary>
        public string ConsentDescription
        {
            get { return _consentDescription; }
            set
            {
                _consentDescription = value;
                RaisePropertyChanged(() => ConsentDescription);
            }
        }

        /// <summary>
        /// Gets or sets the ConsentTitle
        /// </summary>
        public string ConsentTitle
        {
            get { return _consentTitle; }
            set
            {
                _consentTitle = value;
                RaisePropertyChanged(() => ConsentTitle);
            }
        }

        /// <summary>
        /// Gets or sets the NoConsentTitle
        /// </summary>
        public string NoConsentTitle
        {
            get { return _noConsentTitle; }
            set
            {
                _noConsentTitle = value;
                RaisePropertyChanged(() => NoConsentTitle);
            }
        }

        /// <summary>
        /// Gets or sets the CMSBlockTitle.
        /// </summary>
        public string CMSBlockTitle
        {
            get
            {
                return _cmsBlockTitle;
            }
            set
            {
                _cmsBlockTitle = value;
                RaisePropertyChanged(() => CMSBlockTitle);
            }
        }

        /// <summary>
        /// Gets or sets the NoConsentDescription
        /// </summary>
        public string NoConsentDescription
        {
            get { return _noConsentDescription; }
            set
            {
                _noConsentDescription = value;
                RaisePropertyChanged(() => NoConsentDescription);
            }
        }

        /// <summary>
        /// Gets or sets the company user registration infos.
        /// </summary>
        public IEnumerable<CompanyUserRegistrationInfoViewModel> CompanyUserRegistrationInfos
        {
            get { return _companyUserRegistrationInfos; }
            set
            {
                _companyUserRegistrationInfos = value;
                RaisePropertyChanged(() => CompanyUserRegistrationInfos);
            }
        }

        /// <summary>
        /// Gets or sets the selected groups.
        /// </summary>
        public IEnumerable<HierarchicalGroupSdo> SelectedGroups
        {
            get { return _selectedGroups; }
            set
            {
                _selectedGroups = value;
                RaisePropertyChanged(() => SelectedGroups);
            }
        }

        /// <summary>
        /// Gets or sets the User Picture Edit Visible.
        /// </summary>
        public bool IsUserPictureEditVisible
        {
            get
            {
                return _isUserPictureEditVisible;
            }
            set
            {
                _isUserPictureEditVisible = value;
                RaisePropertyChanged(() => IsUserPictureEditVisible);
            }
        }

        /// <summary>
        /// Gets or sets the IsAddressOrCountryEnabled
        /// </summary>
        public bool IsAddressOrCountryEnabled => ShouldDisplayCountryField || ShouldDisplayAddressFields;

        /// <summary>
        /// Gets or sets the ShouldDisplayAddressFields
        /// </summary>
        public bool ShouldDisplayAddressFields
        {
            get { return _shouldDisplayAddressFields; }
            set
            {
                // Both display setters also raise IsAddressOrCountryEnabled, because it is
                // computed from them.
                _shouldDisplayAddressFields = value;
                RaisePropertyChanged(() => ShouldDisplayAddressFields);
                RaisePropertyChanged(() => IsAddressOrCountryEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the ShouldDisplayCountryField
        /// </summary>
        public bool ShouldDisplayCountryField
        {
            get { return _shouldDisplayCountryField; }
            set
            {
                _shouldDisplayCountryField = value;
                RaisePropertyChanged(() => ShouldDisplayCountryField);
                RaisePropertyChanged(() => IsAddressOrCountryEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the ShouldDisplayMobileField
        /// </summary>
        public bool ShouldDisplayMobileField
        {
            get { return _shouldDisplayMobileField; }
            set
            {
                _shouldDisplayMobileField = value;
                RaisePropertyChanged(() => ShouldDisplayMobileField);
            }
        }

        /// <summary>
        /// Gets or sets the ShouldDisplayJobField
        /// </summary>
        public bool ShouldDisplayJobField
        {
            get { return _shouldDisplayJobField; }
            set
            {
                _shouldDisplayJobField = value;
                RaisePropertyChanged(() => ShouldDisplayJobField);
            }
        }

        /// <summary>
        /// Gets or sets the CurrentUserProfile
        /// </summary>
        public UserProfileSdo CurrentUserProfile
        {
            get { return _currentUserProfile; }
            set
            {
                _currentUserProfile = value;
                RaisePropertyChanged(() => CurrentUserProfile);
            }
        }

        /// <summary>
        /// Gets or sets the DidSave
        /// </summary>
        public bool DidSave
        {
            get { return _didSave; }
            set
            {
                _didSave = value;
                RaisePropertyChanged(() => DidSave);
            }
        }

        /// <summary>
        /// Gets or sets the SocialNetworkConnections
        /// </summary>
        public IList<SocialNetworkConnectionViewModel> SocialNetworkConnections
        {
            get { return _socialNetworkConnections; }
            set
            {
                _socialNetworkConnections = value;
                RaisePropertyChanged(() => SocialNetworkConnections);
            }
        }

        /// <summary>
        /// Gets or sets the SaveNeeded
        /// </summary>
        public bool SaveNeeded
        {
            get { return _saveNeeded; }
            set
            {
                _saveNeeded = value;
                RaisePropertyChanged(() => SaveNeeded);
            }
        }

        /// <summary>
        /// Gets or sets the OldSelectedGroups
        /// </summary>
        public IDictionary<Guid, IList<Guid>> OldSelectedGroups
        {
            get { return _oldSelectedGroups; }
            set
            {
                _oldSelectedGroups = value;
                RaisePropertyChanged(() => OldSelectedGroups);
            }
        }

        /// <summary>
        /// Gets or sets the PhoneNumber
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }

            set
            {
                // Same pattern as the other editable text setters: it ignores equal values, raises
                // the change, and rechecks for changes only after the init phase.
                if (_phoneNumber != value)
                {
                    _phoneNumber = value;
                    RaisePropertyChanged(() => PhoneNumber);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the PhoneNumberRegionDigitPrefix
        /// </summary>
        public string PhoneNumberRegionDigitPrefix
        {
            get { return _phoneNumberRegionDigitPrefix; }
            set
            {
                // Always prepends "+": "33" becomes "+33", and a null value becomes "+" alone.
                _phoneNumberRegionDigitPrefix = "+" + value;
                RaisePropertyChanged(() => PhoneNumberRegionDigitPrefix);
            }
        }

        /// <summary>
        /// Gets or sets the PhoneNumberRegionCode
        /// </summary>
        public string PhoneNumberRegionCode
        {
            get { return _phoneNumberRegionCode; }
            set
            {
                // Also writes PhoneCode into the settings, then looks up the region's prefix. An
                // unknown code matches nothing, so the default tuple's null prefix makes the
                // prefix "+" alone.
                _phoneNumberRegionCode = value;
                _userProfileSettings.PhoneCode = value;
                this.PhoneNumberRegionDigitPrefix = this.PhoneNumberSupportedRegions.FirstOrDefault(r => r.regionShortCode == _phoneNumberRegionCode).numPrefix;
                RaisePropertyChanged(() => PhoneNumberRegionCode);
            }
        }

        /// <summary>
        /// Checks whether the phone number is valid, either as an international number or for the given region.
        /// </summary>
        public bool IsValidPhoneNumber(string phoneNumber, string defaultRegion = "")
        {
            // A number starting with "00" becomes "+" plus the rest; for example, "0033612345678"
            // becomes "+33612345678". International numbers are parsed without a region and
            // checked against the region they resolve to. Other numbers are parsed with
            // defaultRegion. Parse failures return false, but a null number throws from
            // StartsWith.
            try
            {
                var phoneNumberUtil = PhoneNumberUtil.GetInstance();
                if (phoneNumber.StartsWith("+") || phoneNumber.StartsWith("00"))
                {
                    if (phoneNumber.StartsWith("00"))
                    {
                        phoneNumber = "+" + phoneNumber.Remove(0, 2);
                    }

                    var internationalNumber = phoneNumberUtil.Parse(phoneNumber, "");
                    var regionCode = phoneNumberUtil.GetRegionCodeForNumber(internationalNumber);
                    return phoneNumberUtil.IsValidNumberForRegion(internationalNumber, regionCode);
                }

                var number = phoneNumberUtil.Parse(phoneNumber, defaultRegion);
                return phoneNumberUtil.IsValidNumber(number);
            }
            catch (NumberParseException)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the region code of an international phone number.
        /// </summary>
        public string GetRegionCodeForExistingNumber(string phoneNumber)
        {
            // Any failure, including a number without "+", returns an empty string.
            try
            {
                var phoneNumberUtil = PhoneNumberUtil.GetInstance();
                var number = phoneNumberUtil.Parse(phoneNumber, "");
                var regionCode = phoneNumberUtil.GetRegionCodeForNumber(number);
                return regionCode;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives the library's INTERNATIONAL format, with spacing; an empty input gives "", and
        /// parse errors propagate to the caller.
        /// </summary>
        public string FormatInternational(string phoneNumber, string regionCode)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return string.Empty;
            }

            var phoneNumberUtil = PhoneNumberUtil.GetInstance();
            var number = phoneNumberUtil.Parse(phoneNumber, regionCode);
            return phoneNumberUtil.Format(number, PhoneNumberFormat.INTERNATIONAL);
        }

        /// <summary>
        /// Gives the E.164 form, "+" followed by digits without spaces; an empty input gives "",
        /// and parse errors propagate.
        /// </summary>
        public string FormatReverseInternational(string phoneNumber, string regionCode)
        {
            if (string.IsNullOrEmpty(phoneNumber))
            {
                return string.Empty;
            }

            var phoneNumberUtil = PhoneNumberUtil.GetInstance();
            var number = phoneNumberUtil.Parse(phoneNumber, regionCode);
            return phoneNumberUtil.Format(number, PhoneNumberFormat.E164);
        }

        /// <summary>
        /// Gets the supported phone number regions with their country prefix and an example number.
        /// </summary>
        public List<(string regionShortCode, string numPrefix, string numExample)> GetSupportedRegions()
        {
            // Builds one tuple for each region the library supports: the region code, its country
            // calling code as text, and the national part of its fixed-line-or-mobile example
            // number.
            var regions = new List<(string regionShortCode, string numPrefix, string numExample)>();
            var phoneNumberUtil = PhoneNumberUtil.GetInstance();
            var supportedRegions = phoneNumberUtil.GetSupportedRegions();
            foreach (var region in supportedRegions)
            {
                var exampleNumber = phoneNumberUtil.GetExampleNumberForType(region, PhoneNumberType.FIXED_LINE_OR_MOBILE);
                regions.Add((region, exampleNumber.CountryCode.ToString(), exampleNumber.NationalNumber.ToString()));
            }

            return regions;
        }

        /// <summary>
        /// Gets or sets the JobTitle
        /// </summary>
        public string JobTitle
        {
            get
            {
                return _jobTitle;
            }

            set
            {
                if (_jobTitle != value)
                {
                    _jobTitle = value;
                    RaisePropertyChanged(() => JobTitle);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the FirstName
        /// </summary>
        public string FirstName
        {
            get
            {
                return _firstName;
            }

            set
            {
                if (_firstName != value)
                {
                    _firstName = value;
                    RaisePropertyChanged(() => FirstName);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the LastName
        /// </summary>
        public string LastName
        {
            get
            {
                return _lastName;
            }

            set
            {
                if (_lastName != value)
                {
                    _lastName = value;
                    RaisePropertyChanged(() => LastName);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the CurrentProfilePicture
        /// </summary>
        public UploadImageViewModel CurrentProfilePicture
        {
            get { return _currentProfilePicture; }
            set
            {
                _currentProfilePicture = value;
                RaisePropertyChanged(() => CurrentProfilePicture);
            }
        }

        /// <summary>
        /// Gets or sets the DefaultCulture
        /// </summary>
        public string DefaultCulture
        {
            get { return _defaultCulture; }
            set
            {
                _defaultCulture = value;
                RaisePropertyChanged(() => DefaultCulture);
            }
        }

        /// <summary>
        /// Gets or sets the Street
        /// </summary>
        public string Street
        {
            get
            {
                return _street;
            }

            set
            {
                if (_street != value)
                {
                    _street = value;
                    RaisePropertyChanged(() => Street);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the AddressSupplement
        /// </summary>
        public string AddressSupplement
        {
            get
            {
                return _addressSupplement;
            }

            set
            {
                if (_addressSupplement != value)
                {
                    _addressSupplement = value;
                    RaisePropertyChanged(() => AddressSupplement);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the City
        /// </summary>
        public string City
        {
            get
            {
                return _city;
            }

            set
            {
                if (_city != value)
                {
                    _city = value;
                    RaisePropertyChanged(() => City);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the State
        /// </summary>
        public string State
        {
            get
            {
                return _state;
            }

            set
            {
                if (_state != value)
                {
                    _state = value;
                    RaisePropertyChanged(() => State);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the ZipCode
        /// </summary>
        public string ZipCode
        {
            get
            {
                return _zipCode;
            }

            set
            {
                if (_zipCode != value)
                {
                    _zipCode = value;
                    RaisePropertyChanged(() => ZipCode);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the SelectedCountry
        /// </summary>
        public CountryViewModel SelectedCountry
        {
            get
            {
                return _selectedCountry;
            }

            set
            {
                if (_selectedCountry != value)
                {
                    _selectedCountry = value;
                    RaisePropertyChanged(() => SelectedCountry);

                    if (!_viewInit)
                    {
                        CheckForChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the EmailAddress
        /// </summary>
        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                _emailAddress = value;
                RaisePropertyChanged(() => EmailAddress);
            }
        }

        /// <summary>
        /// Gets or sets the CurrentCompanyName
        /// </summary>
        public string CurrentCompanyName
        {
            get { return _currentCompanyName; }
            set
            {
                _currentCompanyName = value;
                RaisePropertyChanged(() => CurrentCompanyName);
            }
        }

        /// <summary>
        /// Gets or sets the SocialNetworkToRemove
        /// </summary>
        public string SocialNetworkToRemove
        {
            get { return _socialNetworkToRemove; }
            set
            {
                if (value == _socialNetworkToRemove)
                {
                    return;
                }

                _socialNetworkToRemove = value;
                RaisePropertyChanged(() => SocialNetworkToRemove);
            }
        }

        /// <summary>
        /// Gets or sets the DisplayLanguagesList
        /// </summary>
        public List<LanguageSdo> DisplayLanguagesList
        {
            get { return _displayLanguagesList; }
            set
            {
                if (value == _displayLanguagesList)
                {
                    return;
                }

                _displayLanguagesList = value;
                RaisePropertyChanged(() => DisplayLanguagesList);
            }
        }

        /// <summary>
        /// Gets or sets the IsChangeCompanyButtonVisible
        /// </summary>
        public bool IsChangeCompanyButtonVisible
        {
            get { return _isChangeCompanyButtonVisible; }
            set
            {
                _isChangeCompanyButtonVisible = value;
                RaisePropertyChanged(() => IsChangeCompanyButtonVisible);
            }
        }

        /// <summary>
        /// Gets or sets the EmailDailyDigest
        /// </summary>
        public bool EmailDailyDigest
        {
            get { return _emailDailyDigest; }
            set
            {
                if (_emailDailyDigest != value)
                {
                    _emailDailyDigest = value;
                    RaisePropertyChanged(() => EmailDailyDigest);

                    // During init the value is only stored and raised. Afterwards changes are
                    // checked first and then copied into _emailPreferences for saving.
                    if (_viewInit)
                    {
                        return;
                    }

                    CheckForChanges();
                    _emailPreferences.EmailDailyDigest = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the EmailDailyPosts
        /// </summary>
        public bool EmailDailyPosts
        {
            get { return _emailDailyPosts; }
            set
            {
                if (_emailDailyPosts != value)
                {
                    _emailDailyPosts = value;
                    RaisePropertyChanged(() => EmailDailyPosts);

                    if (_viewInit)
                    {
                        return;
                    }

                    CheckForChanges();
                    _emailPreferences.EmailDailyPosts = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ShowGroups
        /// </summary>
        public bool ShowGroups
        {
            get { return _showGroups; }
            set
            {
                _showGroups = value;
                RaisePropertyChanged(() => ShowGroups);
            }
        }

        public ObservableCollection<CountryViewModel> Countries
        {
            get { return _countries; }
            set
            {
                _countries = value;
                RaisePropertyChanged(() => Countries);
            }
        }

        public bool IsFacebookLoginEnabled
        {
            get { return _isFacebookLoginEnabled; }
            set
            {
                _isFacebookLoginEnabled = value;
                RaisePropertyChanged(() => IsFacebookLoginEnabled);
            }
        }

        public bool IsTwitterLoginEnabled
        {
            get { return _isTwitterLoginEnabled; }
            set
            {
                _isTwitterLoginEnabled = value;
                RaisePropertyChanged(() => IsTwitterLoginEnabled);
            }
        }

        public bool IsYammerLoginEnabled
        {
            get { return _isYammerLoginEnabled; }
            set
            {
                _isYammerLoginEnabled = value;
                RaisePropertyChanged(() => IsYammerLoginEnabled);
            }
        }

        public bool IsInstagramLoginEnabled
        {
            get { return _isInstagramLoginEnabled; }
            set
            {
                _isInstagramLoginEnabled = value;
                RaisePropertyChanged(() => IsInstagramLoginEnabled);
            }
        }

        public bool IsLinkedInLoginEnabled
        {
            get { return _isLinkedInLoginEnabled; }
            set
            {
                _isLinkedInLoginEnabled = value;
                RaisePropertyChanged(() => IsLinkedInLoginEnabled);
            }
        }

        public bool IsGoogleLoginEnabled
        {
            get { return _isGoogleLoginEnabled; }
            set
            {
                _isGoogleLoginEnabled = value;
                RaisePropertyChanged(() => IsGoogleLoginEnabled);
            }
        }

        public bool IsVkontakteLoginEnabled
        {
            get { return _isVkontakteLoginEnabled; }
            set
            {
                _isVkontakteLoginEnabled = value;
                RaisePropertyChanged(() => IsVkontakteLoginEnabled);
            }
        }

        public bool IsViadeoLoginEnabled
        {
            get { return _isViadeoLoginEnabled; }
            set
            {
                _isViadeoLoginEnabled = value;
                RaisePropertyChanged(() => IsViadeoLoginEnabled);
            }
        }

        public string TxtEditPictureButton => User.TxtEditPictureButton;
        public string TxtFirstNameLabel => User.TxtFirstNameLabel;
        public string TxtLastNameLabel => User.TxtLastNameLabel;
        public string TxtMyNetworksTitle => User.TxtMyNetworksTitle;
        public string TxtMyAccountTitle => User.TxtMyAccountTitle;
        public string TxtMyNetworksSubTitle => User.TxtMyNetworksSubTitle;

        /// <summary>
        /// Uses the server's intro text unless it is null or whitespace, in which case the resource
        /// text is used.
        /// </summary>
        public string TxtMyNetworksDescriptionLabel => EltariaApp.Instance.UserSocialConnectionsStatus.MySocialNetworksIntroText.IsNullOrWhiteSpace()
                                                       ? User.TxtMyNetworksDescriptionLabel
                                                       : EltariaApp.Instance.UserSocialConnectionsStatus.MySocialNetworksIntroText;

        public string TxtSaveButton => User.TxtSaveButton;
        public string TxtChangeCompanyButton => User.TxtChangeCompanyButton;
        public string TxtUserEmailLabel => User.TxtUserEmailLabel;
        public string TxtMyProfileSubTitle => User.TxtMyProfileSubTitle;
        public string TxtDisconnectButton => User.TxtDisconnectButton;
        public string TxtConnectButton => User.TxtConnectButton;
        public string TxtPreferedLanguagesLabel => User.TxtPreferedLanguagesLabel;
        public string TxtDisplayLanguageLabel => User.TxtDisplayLanguageLabel;
        public string TxtDisplayLanguageChangedPopupLabel => User.TxtDisplayLanguageChangedPopupLabel;
        public string TxtRemoveProfileImageLabel => User.TxtRemoveProfileImageLabel;
        public string ButtonCancel => User.ButtonCancel;
        public string TxtStreetLabel => User.TxtStreetLabel;
        public string TxtAddressSupplementLabel => User.TxtAddressSupplementLabel;
        public string TxtCityLabel => User.TxtCityLabel;
        public string TxtStateLabel => User.TxtStateLabel;
        public string TxtZipCodeLabel => User.TxtZipCodeLabel;
        public string TxtCountryLabel => User.TxtCountryLabel;
        public string TxtJobTitleLabel => User.TxtJobTitleLabel;
        public string TxtMyDataTitle => User.TxtMyDataTitle;

        public string TxtEmailDailyPostsLabel
        {
            get { return _txtEmailDailyPostsLabel; }
            // Private setter: only Initialize sets these labels.
            private set
            {
                _txtEmailDailyPostsLabel = value;
                RaisePropertyChanged(() => TxtEmailDailyPostsLabel);
            }
        }

        public string TxtEmailDailyDigestLabel
        {
            get { return _txtEmailDailyDigestLabel; }
            private set
            {
                _txtEmailDailyDigestLabel = value;
                RaisePropertyChanged(() => TxtEmailDailyDigestLabel);
            }
        }

        /// <summary>
        /// Gets or sets available content languages.
        /// </summary>
        public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
        {
            get { return _availableContentLanguages; }

            set
            {
                _availableContentLanguages = value;
                RaisePropertyChanged(() => AvailableContentLanguages);
            }
        }

        /// <summary>
        /// Gets or sets user content languages.
        /// </summary>
        public ObservableCollection<OrderedLanguageSdo> UserContentLanguages
        {
            get { return _userContentLanguages; }

            set
            {
                _userContentLanguages = value;
                RaisePropertyChanged(() => UserContentLanguages);
                RaisePropertyChanged(() => SelectedUserContentLanguagesLabel);
                RaisePropertyChanged(() => CanRemoveUserContentLanguages);
            }
        }

        public bool CanRemoveUserContentLanguages
        {
            // Needs more than one entry, and a null list gives false; on iOS the blank entry added
            // in Initialize counts too.
            get { return this.UserContentLanguages?.Count > 1; }
        }
        /// <summary>
        /// Gets the selected user content languages status label.
        /// </summary>
        public string SelectedUserContentLanguagesLabel
        {
            get { return UserContentLanguages.GetSelectedUserContentLanguagesLabel(); }
        }

        public IMvxAsyncCommand ShowSelectPreferedLanguagesCommand => new MvxAsyncCommand(ShowSelectPreferedLanguages);

        /// <summary>
        /// Android opens a full selection screen and, when the result changed, replaces and saves
        /// the whole list. Other platforms let the user add one language and save the non-blank
        /// list. Any exception is swallowed.
        /// </summary>
        private async Task ShowSelectPreferedLanguages()
        {
            try
            {
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    var result = await NavigationService.Instance.Navigate<SelectPreferedLanguagesViewModel, SelectPreferedLanguagesViewModel.Navigation, SelectPreferedLanguagesResult>(
                                     new SelectPreferedLanguagesViewModel.Navigation(UserContentLanguages, AvailableContentLanguages));

                    if (result != null && result.HasChanged)
                    {
                        UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(result.Languages);
                        await this.SavePreferredLanguages(result.Languages);
                    }
                }
                else
                {
                    var userLanguages = UserContentLanguages.Where(l => l.Language != null).ToList();
                    // Collects the available languages whose culture is already in the user's
                    // list, so the picker is offered only the rest.
                    var remainingLanguages = AvailableContentLanguages.Where(l => userLanguages.Any(ul => ul.Language.CultureName == l.Language.CultureName)).ToList();
                    var result = await NavigationService.Instance.Navigate<SelectLanguagesViewModel, SelectLanguagesViewModel.Navigation, SelectLanguagesResult>(
                                     new SelectLanguagesViewModel.Navigation(AvailableContentLanguages.Except(remainingLanguages)));

                    if (result != null)
                    {
                        // The new entry's Order is computed before the Add. With fr(0), en(1) and
                        // the blank entry, the new entry gets 2 and the blank then gets 3. Sorting
                        // then gives fr, en, new, blank.
                        UserContentLanguages.Add(new OrderedLanguageSdo { Language = result.Languages.Except(UserContentLanguages).FirstOrDefault()?.Language, Order = this.UserContentLanguages.Count - 1 });
                        var blankUserLanguage = this.UserContentLanguages.FirstOrDefault(l => l.Language == null);
                        if (blankUserLanguage != null)
                        {
                            blankUserLanguage.Order = this.UserContentLanguages.Count - 1;
                        }

                        UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(UserContentLanguages.OrderBy(l => l.Order));
                        await this.SavePreferredLanguages(this.UserContentLanguages.Where(l => l.Language != null));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public async Task<bool> ClearProfileImage()
        {
            // Asks for confirmation and returns the user's answer.
            var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                                    new GenericConfirmRemoveViewModel.Navigation(this.TxtRemoveProfileImageLabel, Ui.TxtConfirmLabel, Ui.TxtCancelLabel, false, true));
            if (result.Value)
            {
                // Clears the URL, id and image together. The following check then marks a save as
                // needed whenever the profile still has a PhotoUrl.
                _profilePictureUrl = null;
                this.ProfilePictureId = null;
                this.CurrentProfilePicture.Image = null;
                this.CheckForChanges();
            }

            return result.Value;
        }

        public IMvxCommand<OrderedLanguageSdo> RemovePreferedLanguagesCommand => new MvxCommand<OrderedLanguageSdo>(RemovePreferedLanguage);

        private void RemovePreferedLanguage(OrderedLanguageSdo language)
        {
            // Removes the entry from the local list only; nothing is saved. Only
            // UserContentLanguages is raised, not the label and removability notifications that
            // its setter sends.
            if (UserContentLanguages?.Contains(language) == true)
            {
                UserContentLanguages.Remove(language);
                RaisePropertyChanged(() => UserContentLanguages);
            }
        }

        public IMvxAsyncCommand<IEnumerable<OrderedLanguageSdo>> SavePreferredLanguagesCommand => new MvxAsyncCommand<IEnumerable<OrderedLanguageSdo>>(SavePreferredLanguages);

        private async Task SavePreferredLanguages(IEnumerable<OrderedLanguageSdo> languages)
        {
            // Order is the position in the given sequence, not the entries' own Order, and every
            // entry must have a non-null Language.
            var saveUserContentLanguagesRequest = new SaveUserContentLanguagesRequest
                                                  {
                                                      UserContentLanguages = languages.Select((l, i) => new OrderedUserContentCultureSdo { Culture = l.Language.CultureName, Order = i }).ToList()
                                                  };

            var success = await UserService.Instance.SaveUserContentLanguages(saveUserContentLanguagesRequest);
            if (success)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, User.TxtChangingUserLanguageSuccessLabel, MvxMsgToast.ToastLength.Long);
                // After a successful save, both the content-language cache and all other caches
                // are cleared.
                await UserService.Instance.ClearUserContentLanguagesCache();
                await CacheService.Instance.ClearAllCachesAsync();
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, User.TxtChangingUserLanguageFailureLabel, MvxMsgToast.ToastLength.Indefinite);
            }
        }

        public IMvxAsyncCommand ShowUserDetailCommand => new MvxAsyncCommand(DoShowUserDetailCommand);

        private async Task DoShowUserDetailCommand()
        {
            // Does nothing until a current user is loaded.
            if (EltariaApp.Instance.CurrentUserProfile?.User == null)
            {
                return;
            }

            await NavigationService.Instance.Navigate<UserDetailViewModel, UserDetailViewModel.Navigation>(
                new UserDetailViewModel.Navigation { UserId = EltariaApp.Instance.CurrentUserProfile.User.Id });
        }

        public bool IsUploadInProgress
        {
            get { return _isUploadInProgress; }
            private set
            {
                _isUploadInProgress = value;
                RaisePropertyChanged(() => IsUploadInProgress);
            }
        }

        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => new MvxCommand<UploadImageViewModel>(RemoveImage);

        private void RemoveImage(UploadImageViewModel imageViewModel)
        {
        }

        public bool ShouldShowMyDataOnStart
        {
            get { return _shouldShowMyDataOnStart; }
            set
            {
                _shouldShowMyDataOnStart = value;
                RaisePropertyChanged(() => ShouldShowMyDataOnStart);
            }
        }

        /// <summary>
        /// The navigation object used for this view model.
        /// </summary>
        public class Navigation
        {
            /// <summary>
            /// Copied into MustShowNetworkAtLaunch by PrepareImpl.
            /// </summary>
            public bool ShowNetworks { get; set; }

            public bool ShouldShowMyDataOnStart { get; set; }
        }
    }
}

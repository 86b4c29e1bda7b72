/*
 * Drives a profile screen that shows either the signed-in user's own profile or another user's,
 * chosen by the optional UserId passed at navigation. Initialize fetches a UserDetailPageSdo for
 * the chosen id. LoadData then pulls the profile field settings, InitUserProfileFields turns them
 * into per-field setting properties and text, LoadLanguagesData builds the language labels,
 * LoadUserProfile fills names, rank, points and the ShouldHide flags, and LoadUserFeed loads the
 * first feed page. Field settings must be in place before LoadUserProfile and InitGeneralInfos
 * run, because both read their IsVisible flags. Later pages come through LoadNext, and messenger
 * subscriptions trigger full reloads and audio refreshes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.SocialAccount;
using Eltaria.DataObject.User;
using Eltaria.DataObject.User.DetailPage;
using Eltaria.DataObject.User.DetailPage.Sections;
using Eltaria.DataObject.User.DetailPage.Sections.UserFeed;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.UserProfile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using EmbedBadge = Eltaria.Mobile.Core.ViewModels.Badges;
using Eltaria.Mobile.Core.ViewModels.Companies;
using Eltaria.Mobile.Core.ViewModels.Kudos;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Edit;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.SocialActivity;
using Eltaria.Mobile.Core.ViewModels.Recognition.Models.Bonusly;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.Sections;
using Eltaria.Mobile.Core.ViewModels.Base;
using EmbedKudos = Eltaria.Mobile.Core.ViewModels.Kudos;
using UserStrings = Eltaria.Mobile.EmbeddedResources.User;
using UserDetailResources = Eltaria.Mobile.EmbeddedResources.UserDetail;
using BadgesStrings = Eltaria.Mobile.EmbeddedResources.Badges;
using KudosResources = Eltaria.Mobile.EmbeddedResources.Kudos;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Core.Services.Context;
using System.Collections.Immutable;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.DataObject.Kudos;
using Eltaria.Mobile.Core.Services.Bonusly;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile.View
{
    /// <summary>
    /// The base class is generic over the Navigation payload defined below, and that payload
    /// reaches this class through PrepareImpl before Initialize runs.
    /// </summary>
    public class NewUserProfileViewModel : UserBase<NewUserProfileViewModel.Navigation>
    {
        #region Nav args

        /// <summary>
        /// Payload kept from PrepareImpl so InitializeLogic can read RedirectToBonuslyDetail once
        /// loading ends. It is null when the screen was opened without a parameter.
        /// </summary>
        private Navigation _nav { get; set; }
        
        /// <summary>
        /// Navigation payload. A null payload or a null UserId opens the signed-in user's own
        /// profile. A UserId equal to the signed-in user's id also yields an editable profile.
        /// </summary>
        public class Navigation
        {
            public Guid? UserId { get; set; }
            /// <summary>
            /// When true, InitializeLogic starts the Bonusly navigation after the first load.
            /// </summary>
            public bool RedirectToBonuslyDetail { get; set; }
        }

        #endregion

        #region Private vars

        private bool _shoulShowBonuslyMenu;
        private string _groupsSummary;
        private string _registrationDateToDisplay;
        private bool _isLoadingUserFeed;
        private string _countrySummary;
        private string _postalAddress;
        private string _firstName;
        private string _lastName;
        private string _pronoun;
        private string _hiringDate;
        private string _birthDate;
        private string _jobTitle;
        private string _mobile;
        private string _myPersonnalWebsite;
        private bool _canReportUser;
        private bool _canBlockUser;
        private bool _userIsBlocked;
        private bool _showUserMailSection;
        private string _currentProfilePicture;
        private string _emailAddress;
        private bool _isUserEmailDisplayAccepted;
        private string _currentCompanyName;
        private List<LanguageSdo> _displayLanguagesList;
        private bool _isChangeCompanyButtonVisible;
        private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;
        private ObservableCollection<OrderedLanguageSdo> _userContentLanguages;
        private UserDetailPageSdo _userDetail;
        private string _userFullName;
        private string _numberOfTrees;
        private string _statCO2;
        private bool _shouldShowForest;
        private bool _canEditProfile;
        /// <summary>
        /// Id of the profile being viewed, copied from the payload in PrepareImpl. Null selects the
        /// own-profile path in InitializeLogic.
        /// </summary>
        private Guid? _userThirdPartyId;
        /// <summary>
        /// Paging cursor for the user feed. Null means either that no page was loaded yet or that
        /// the server sent none, and LoadNext does nothing while it is null.
        /// </summary>
        private string _currentContinuationToken;
        private bool _canShowMore;
        private SocObservableCollection<UserFeedViewModel> _userFeedItems;
        private string _userBio;
        private bool _shouldHideUserBioSection;
        private bool _shouldHideUserMobileLayout;
        private bool _shouldHideUserAddressLayout;
        private bool _shouldHideUserCountryLayout;
        private bool _shouldHideUserWebsiteSection;
        private bool _shouldHideUserRegistrationSection;
        private bool _shouldHideUserGroupsLayout;
        private bool _shouldHideUserBirthDateSection;
        private bool _shouldHideUserPronounSection;
        private bool _shouldHideUserHiringDateSection;
        private string _userLanguagesLabel;
        private string _rankingPointsLabel;
        private string _pointsTitleLabel;
        private string _rankTitleLabel;
        private string _positionRankingLabel;
        private bool _shouldHideUserLanguageLayout;
        private bool _shouldDisplaySendChatMessage;
        private bool _showPoints;
        private bool _showRank;
        private bool _shouldDisplaySendKudos;
        private UserDetailPageSectionListSocialAccountsSdo _sectionSocialAccounts;
        private bool _shouldHidesSocialNetworkPublic;
        private IList<MyBadgeSdo> _badges;
        private bool _showBadges;
        public List<KudosReceivedViewModel> _userKudos;
        public List<AggregatedUserKudosLightSdo> _userKudosLight;
        private bool _showKudos;
        private bool _isLoadingNext;
        /// <summary>
        /// Set to true at the end of every InitUserProfileFields run and never set back to false in
        /// this class.
        /// </summary>
        private bool _userProfileFieldsSettingsUpdated;


        /// <summary>
        /// One setting per profile field, picked out of _profileFieldSettings by
        /// InitUserProfileFields. Display checks such as those in InitMyProfile, InitPublicProfile
        /// and InitGeneralInfos treat a null setting the same as a hidden one.
        /// </summary>
        private UserProfileFieldSettingsSdo _pronounFieldSetting;
        private UserProfileFieldSettingsSdo _hiringDateFieldSetting;
        private UserProfileFieldSettingsSdo _birthdateFieldSetting;
        private UserProfileFieldSettingsSdo _countryFieldSetting;
        private UserProfileFieldSettingsSdo _avatarFieldSetting;
        private UserProfileFieldSettingsSdo _nameFieldSetting;
        private UserProfileFieldSettingsSdo _addressFieldSetting;
        private UserProfileFieldSettingsSdo _groupsFieldSetting;
        private UserProfileFieldSettingsSdo _jobFieldSetting;
        private UserProfileFieldSettingsSdo _biographyFieldSetting;
        private UserProfileFieldSettingsSdo _registrationDateFieldSetting;
        private UserProfileFieldSettingsSdo _websiteUrlFieldSetting;
        private UserProfileFieldSettingsSdo _praiseFieldSetting;
        private UserProfileFieldSettingsSdo _treeFieldSetting;
        private UserProfileFieldSettingsSdo _badgeFieldSetting;
        private UserProfileFieldSettingsSdo _phoneFieldSetting;
        private UserProfileFieldSettingsSdo _rankingFieldSetting;
        private UserProfileFieldSettingsSdo _pointsFieldSetting;
        private UserProfileFieldSettingsSdo _mailAddressFieldSetting;
        private UserProfileFieldSettingsSdo _socialNetworksFieldSetting;
        /// <summary>
        /// Settings from the last successful LoadData. It starts empty, so every lookup in
        /// InitUserProfileFields finds nothing before the first load.
        /// </summary>
        private List<UserProfileFieldSettingsSdo> _profileFieldSettings = new();
        private int _points;
        private int _thresholdPoint;
        private string _textBonuslyPointsLimit;
        private string _bonuslyConfigFormattedTextDesc;
        private int _pointsFromBonusly;
        /// <summary>
        /// Subscription tokens passed by ref to the messenger. The refresh and player-state tokens
        /// are taken in DoViewAppeared and the rank-changed token in InitializeLogic.
        /// DoViewDisappeared releases all three.
        /// </summary>
        private MvxSubscriptionToken _refreshDataToken;
        private MvxSubscriptionToken _userRankChangedToken;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;
        #endregion

        #region Override

        /// <summary>
        /// Subscribes to messages first, then hides the bottom navigation bar for this screen.
        /// </summary>
        public override void ViewAppeared()
        {
            DoViewAppeared();

            this.IsBottomNavigationVisible(false, nameof(this.ViewAppeared));
        }


        /// <summary>
        /// Unsubscribing here pairs with DoViewAppeared, so a hidden screen does not reload on
        /// refresh messages. The rank-changed subscription is also dropped here, and DoViewAppeared
        /// does not re-create it.
        /// </summary>
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            DoViewDisappeared();
        }
        
        /// <summary>
        /// MvvmCross calls this after PrepareImpl, so UserThirdPartyId and _nav are already set
        /// when InitializeLogic reads them.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region Public vars

        /// <summary>
        /// Fixed Bonusly colour strings in #RRGGBB form for the views to bind to.
        /// </summary>
        public string BonuslyGreenHexa => "#28d87a";
        public string BonuslyGreenLighterHexa => "#d3f7e2";
        public string BonuslyPurpleHexa => "#a392fa";
        public string BonuslyPurpleLighterHexa => "#dad2fd";
        /// <summary>
        /// Dash-separated numeric values of the seven requested sections, sent with each
        /// GetUserDetailAsync call. Each part is the enum value cast to int, for example 'a-b-c'
        /// for three sections.
        /// </summary>
        public string SectionsToLoad => $"{(int)UserDetailPageSectionKeySdo.General}-{(int)UserDetailPageSectionKeySdo.Trees}-{(int)UserDetailPageSectionKeySdo.AdditionalInformation}-{(int)UserDetailPageSectionKeySdo.SocialAccount}-{(int)UserDetailPageSectionKeySdo.Bio}-{(int)UserDetailPageSectionKeySdo.Kudos}-{(int)UserDetailPageSectionKeySdo.Badge}";

        #endregion

        #region Commands

        /// <summary>
        /// Each command property builds a new command object on every read, so two reads return two
        /// distinct instances.
        /// </summary>
        public IMvxAsyncCommand RefreshCommand =>
            new MvxAsyncCommand(DoRefreshCommand);

        public IMvxCommand ShowPersonnalWebsiteCommand =>
            new MvxCommand(ShowPersonnalWebsiteUrl);

        /// <summary>
        /// The bool argument picks an end-to-end encrypted room when true and a clear-text room
        /// when false.
        /// </summary>
        public IMvxAsyncCommand<bool> SendChatMessageCommand
            => new MvxAsyncCommand<bool>(SendChatMessage);

        public IMvxAsyncCommand<UserFeedViewModel> ShowDetailCommand =>
            new MvxAsyncCommand<UserFeedViewModel>(ShowDetail);

        public IMvxAsyncCommand<EltariaPostSdo> ShowPostCommentCommand =>
            new MvxAsyncCommand<EltariaPostSdo>(ShowPostComments);

        public IMvxAsyncCommand NavigateToUserEditGeneralCommand =>
            new MvxAsyncCommand(NavigateToUserEditGeneral);

        public IMvxAsyncCommand NavigateToUserEditSocialCommand =>
            new MvxAsyncCommand(NavigateToUserEditSocial);

        public IMvxAsyncCommand NavigateToUserEditAdvancedCommand =>
            new MvxAsyncCommand(NavigateToUserEditDatas);

        public IMvxAsyncCommand NavigateToUserSocialActivityCommand =>
            new MvxAsyncCommand(NavigateToUserSocialActivity);

        public IMvxAsyncCommand ChangeCompanyCommand =>
            new MvxAsyncCommand(DoChangeCompanyCommand);

        public IMvxAsyncCommand SendKudosCommand =>
            new MvxAsyncCommand(SendKudos);

        public IMvxCommand ShowSocialNetworkAccountCommand =>
            new MvxCommand<UserSocialAccountSdo>(ShowSocialNetworkAccount);

        public IMvxAsyncCommand<MyBadgeSdo> ShowMyBadgeCommand =>
            new MvxAsyncCommand<MyBadgeSdo>(ShowMyBadge);

        public IMvxAsyncCommand LoadNextCommand =>
            new MvxAsyncCommand(LoadNext);

        /// <summary>
        /// Opens another profile through UserProfileService with the given id, which may be null.
        /// </summary>
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand =>
            new MvxAsyncCommand<Guid?>(DoShowUserDetail);

        public IMvxAsyncCommand ReportUserCommand =>
            new MvxAsyncCommand(DoReportUser);

        public IMvxAsyncCommand NavigateToUserEditAICommand =>
            new MvxAsyncCommand(NavigateToUserEditAI);

        public IMvxAsyncCommand NavigateToBonuslyCommand =>
            new MvxAsyncCommand(NavigateToBonusly);

        #endregion

        #region Binding props

        /// <summary>
        /// Localized labels read straight from resource classes on each access. They have no
        /// backing fields and raise no change notifications.
        /// </summary>
        public string TxtEditPictureButton => UserStrings.TxtEditPictureButton;
        public string TxtFirstNameLabel => UserStrings.TxtFirstNameLabel;
        public string TxtLastNameLabel => UserStrings.TxtLastNameLabel;
        public string TxtMyNetworksTitle => UserStrings.TxtMyNetworksTitle;
        public string TxtMyAccountTitle => UserStrings.TxtMyAccountTitle;
        public string TxtUserEmailLabel => UserStrings.TxtUserEmailLabel;
        public string ButtonCancel => UserStrings.ButtonCancel;
        public string TxtHideMailTitle => UserStrings.TxtHideMyMailAddress;
        public string TxtShowMailTitle => UserStrings.TxtShowMyMailAddress;
        public string TxtTreeTitle => ForestStrings.TxtTreesLabel;
        public string TxtOneTreeTitle => ForestStrings.TxtTreeLabel;
        public string TxtCO2Title => ForestStrings.TxtCO2Label;
        public string TxtLanguagesLabel => UserStrings.TxtLanguagesLabel;
        public string TxtMobileLabel => UserStrings.TxtPhoneNumberLabel;
        public string TxtAddressLabel => UserStrings.TxtMyAddressTitle;
        public string TxtCountryLabel => UserStrings.TxtCountryLabel;
        public string TxtGroupsLabel => UserStrings.OrganisationLabel;
        public string TxtWebsiteLabel => UserStrings.TxtPersonnalWebsiteLabel;
        public string TxtRegistrationLabel => UserStrings.TxtRegistrationDatetLabel;
        public string TxtUserSocialNetworksTitle => UserDetailResources.TxtUserSocialNetworksTitle;
        public string TxtBadgesLabelTitle => BadgesStrings.TxtBadgesLabel;
        public string TxtKudosTitle => KudosResources.TxtKudosTitle;
        public string TxtRecentActivityTitle => UserStrings.TxtRecentActivityTitle;
        public string TxtBiographyTitle => UserStrings.TxtBiographyTitle;
        public string TxtNoBiographyTitle => UserStrings.TxtNoBiographyTitle;
        public string TxtSendKudoTitle => UserStrings.TxtSendKudoTitle;
        public string TxtEditProfileTitle => UserStrings.TxtEditProfileButtonLabel;
        public string AboutUserLabel => UserStrings.TxtAboutLabel;
        public string BonuslyLabel => UserStrings.BonuslyLabel;
        public string TextBonuslyPointsWon => UserStrings.TextBonuslyPointsWon;
        public string TextBonuslyPointsRedeemable => UserStrings.TextBonuslyPointsRedeemable;
        public string TxtSeeMore => UserStrings.TxtAboutLabel;
        public string TxtHiringDateLabel => UserStrings.TxtHiringDateLabel;
        public string TxtBirthDateLabel => UserStrings.TxtBirthDateLabel;

        /// <summary>
        /// True only with two or more languages. A null collection gives false, because a lifted
        /// comparison against null yields false.
        /// </summary>
        public bool CanRemoveUserContentLanguages => UserContentLanguages?.Count > 1;

        public string SelectedUserContentLanguagesLabel =>
            UserContentLanguages?.GetSelectedUserContentLanguagesLabel();

        /// <summary>
        /// Computed, and not raised by the ShowRank or ShowPoints setters. InitMyProfile,
        /// InitPublicProfile and OnUserRankChanged raise it by hand after changing those flags.
        /// </summary>
        public bool ShowRankOrPoints => this.ShowRank || this.ShowPoints;

        /// <summary>
        /// Visible only when the user may use AI for sharing, the company enables OpenAI content
        /// generation, and the EnabledAIGenerationForSharing company setting exists with a nonzero
        /// integer value.
        /// </summary>
        public bool ShouldShowAISection
        {
            get
            {
                if (EltariaApp.Instance.CurrentUserProfile.HasPermissionToUseAIForSharing && EltariaApp.Instance.CurrentCompanyParameters.IsGenerateContentWithOpenAIEnabled)
                {
                    var settingOpenAI = EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.EnabledAIGenerationForSharing);

                    if(settingOpenAI != null) {
                        // The setting's Value is parsed as an int and then converted to a bool:
                        // '0' gives false, while '1' or '2' give true. A null Value falls back to
                        // '0', and text that is not an integer makes int.Parse throw.
                        return Convert.ToBoolean(int.Parse(EltariaApp.Instance.CurrentCompany.CompanySettings.FirstOrDefault(s => s.Name == FrontCompanySettingName.EnabledAIGenerationForSharing)?.Value ?? "0"));
                    }
                    
                }
                return false;
             }
        }
        
        /// <summary>
        /// Turned on only by InitBonuslyProfile, after both Bonusly calls succeed.
        /// </summary>
        public bool ShoulShowBonuslyMenu
        {
            get => _shoulShowBonuslyMenu;
            set => SetProperty(ref _shoulShowBonuslyMenu, value);
        }

        /// <summary>
        /// Reading this getter has a side effect. With no social account items it also sets
        /// ShouldHidesSocialNetworkPublic to true, and it never sets that flag back to false.
        /// </summary>
        public bool HasSocialNetworks 
        {
            get
            {
                if (this.SectionSocialAccounts?.Items == null || !this.SectionSocialAccounts.Items.Any())
                {
                    ShouldHidesSocialNetworkPublic = true;
                    return false;
                }

                return true;
            } 
        }

        /// <summary>
        /// Tolerates a null list. The Badges setter raises this property.
        /// </summary>
        public bool HasBadges => this.Badges != null && this.Badges.Any();
        
        public string GroupsSummary
        {
            get => _groupsSummary;
            set
            {
                if (_groupsSummary != value)
                {
                    SetProperty(ref _groupsSummary, value);
                }
            }
        }

        public string RegistrationDateToDisplay
        {
            get => _registrationDateToDisplay;
            set
            {
                if (_registrationDateToDisplay != value)
                {
                    SetProperty(ref _registrationDateToDisplay, value);
                }
            }
        }

        public bool IsLoadingUserFeed
        {
            get => _isLoadingUserFeed;
            set => SetProperty(ref _isLoadingUserFeed, value);
        }

        public string CountrySummary
        {
            get => _countrySummary;
            set
            {
                if (_countrySummary != value)
                {
                    SetProperty(ref _countrySummary, value);
                }
            }
        }

        public string PostalAddress
        {
            get => _postalAddress;
            set
            {
                if (_postalAddress != value)
                {
                    SetProperty(ref _postalAddress, value);
                }
            }
        }

        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName != value)
                {
                    SetProperty(ref _firstName, value);
                }
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName != value)
                {
                    SetProperty(ref _lastName, value);
                }
            }
        }

        public string Pronoun
        {
            get => _pronoun;
            set
            {
                if (_pronoun != value)
                {
                    SetProperty(ref _pronoun, value);
                }
            }
        }

        public string HiringDate
        {
            get => _hiringDate;
            set
            {
                if (_hiringDate != value)
                {
                    SetProperty(ref _hiringDate, value);
                }
            }
        }

        public string Birthdate
        {
            get => _birthDate;
            set
            {
                if (_birthDate != value)
                {
                    SetProperty(ref _birthDate, value);
                }
            }
        }

        public string JobTitle
        {
            get => _jobTitle;
            set
            {
                if (_jobTitle != value)
                {
                    SetProperty(ref _jobTitle, value);
                }
            }
        }

        public string Mobile
        {
            get => _mobile;
            set
            {
                if (_mobile != value)
                {
                    SetProperty(ref _mobile, value);
                }
            }
        }

        public string MyPersonnalWebsite
        {
            get => _myPersonnalWebsite;
            set
            {
                if (_myPersonnalWebsite != value)
                {
                    SetProperty(ref _myPersonnalWebsite, value);
                }
            }
        }

        public bool CanReportUser
        {
            get => _canReportUser;
            set
            {
                if (_canReportUser != value)
                {
                    SetProperty(ref _canReportUser, value);
                }
            }
        }

        public bool CanBlockUser
        {
            get => _canBlockUser;
            set
            {
                if (_canBlockUser != value)
                {
                    SetProperty(ref _canBlockUser, value);
                }
            }
        }

        public bool UserIsBlocked
        {
            get => _userIsBlocked;
            set
            {
                if (_userIsBlocked != value)
                {
                    SetProperty(ref _userIsBlocked, value);
                }
            }
        }

        /// <summary>
        /// Set to true by InitMyProfile or InitPublicProfile when an email may be shown. Neither
        /// method sets it back to false.
        /// </summary>
        public bool ShowUserMailSection
        {
            get => _showUserMailSection;
            set => SetProperty(ref _showUserMailSection, value);
        }

        public string CurrentProfilePicture
        {
            get => _currentProfilePicture;
            set => SetProperty(ref _currentProfilePicture, value);
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        /// <summary>
        /// Forced to true on the own profile. On other profiles it copies the viewed user's own
        /// choice.
        /// </summary>
        public bool IsUserEmailDisplayAccepted
        {
            get => _isUserEmailDisplayAccepted;
            set => SetProperty(ref _isUserEmailDisplayAccepted, value);
        }

        public string CurrentCompanyName
        {
            get => _currentCompanyName;
            set => SetProperty(ref _currentCompanyName, value);
        }

        public List<LanguageSdo> DisplayLanguagesList
        {
            get { return _displayLanguagesList; }
            set
            {
                // Reference comparison. Assigning the same list instance raises nothing, even if
                // its contents changed.
                if (value == _displayLanguagesList)
                {
                    return;
                }

                SetProperty(ref _displayLanguagesList, value);
            }
        }

        /// <summary>
        /// True when CompanyService reports the user belongs to more than one company. It is
        /// refreshed on every LoadData.
        /// </summary>
        public bool IsChangeCompanyButtonVisible
        {
            get => _isChangeCompanyButtonVisible;
            set => SetProperty(ref _isChangeCompanyButtonVisible, value);
        }

        public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
        {
            get => _availableContentLanguages;
            set => SetProperty(ref _availableContentLanguages, value);
        }

        /// <summary>
        /// Also raises the two derived properties, which have no setters of their own. Adding or
        /// removing items on the existing collection does not pass through this setter, so those
        /// two are not raised then.
        /// </summary>
        public ObservableCollection<OrderedLanguageSdo> UserContentLanguages
        {
            get => _userContentLanguages;
            set
            {
                SetProperty(ref _userContentLanguages, value);
                RaisePropertyChanged(() => SelectedUserContentLanguagesLabel);
                RaisePropertyChanged(() => CanRemoveUserContentLanguages);
            }
        }

        /// <summary>
        /// Detail page for the viewed user with the sections named in SectionsToLoad. Most other
        /// properties are derived from it.
        /// </summary>
        public UserDetailPageSdo UserDetail
        {
            get => _userDetail;
            set => SetProperty(ref _userDetail, value);
        }

        public string UserFullName
        {
            get => _userFullName;
            set => SetProperty(ref _userFullName, value);
        }

        public string NumberOfTrees
        {
            get => _numberOfTrees;
            set => SetProperty(ref _numberOfTrees, value);
        }

        public string StatCO2
        {
            get => _statCO2;
            set => SetProperty(ref _statCO2, value);
        }

        /// <summary>
        /// Stores the assigned value ANDed with TreeFieldSetting.IsVisible, so setting true while
        /// TreeFieldSetting is null or hidden stores false. It raises a change on every assignment,
        /// even when the stored value stays the same.
        /// </summary>
        public bool ShouldShowForest
        {
            get => _shouldShowForest;
            set
            {
                _shouldShowForest = value && TreeFieldSetting != null && TreeFieldSetting.IsVisible;
                RaisePropertyChanged(() => ShouldShowForest);
            }
        }

        /// <summary>
        /// True for the own profile. It picks the own-profile branches in InitUserProfileFields and
        /// LoadLanguagesData, and it rules out report, block, chat and kudos sending.
        /// </summary>
        public bool CanEditProfile
        {
            get => _canEditProfile;
            set => SetProperty(ref _canEditProfile, value);
        }

        public Guid? UserThirdPartyId
        {
            get => _userThirdPartyId;
            set => SetProperty(ref _userThirdPartyId, value);
        }

        public string CurrentContinuationToken
        {
            get => _currentContinuationToken;
            set => SetProperty(ref _currentContinuationToken, value);
        }

        /// <summary>
        /// Taken from the first page in LoadUserFeed. LoadNext does not update it.
        /// </summary>
        public bool CanShowMore
        {
            get => _canShowMore;
            set => SetProperty(ref _canShowMore, value);
        }

        /// <summary>
        /// Replaced wholesale by LoadUserFeed and extended in place by LoadNext.
        /// </summary>
        public SocObservableCollection<UserFeedViewModel> UserFeedItems
        {
            get => _userFeedItems;
            set => SetProperty(ref _userFeedItems, value);
        }

        public string UserBio
        {
            get { return _userBio; }
            set
            {
                SetProperty(ref _userBio, value);
            }
        }

        public bool ShouldHideUserBioSection
        {
            get { return _shouldHideUserBioSection; }
            set
            {
                SetProperty(ref _shouldHideUserBioSection, value);
            }
        }

        public bool ShouldHideUserMobileLayout
        {
            get { return _shouldHideUserMobileLayout; }
            set
            {
                SetProperty(ref _shouldHideUserMobileLayout, value);
            }
        }

        public bool ShouldHideUserAddressLayout
        {
            get { return _shouldHideUserAddressLayout; }
            set
            {
                SetProperty(ref _shouldHideUserAddressLayout, value);
            }
        }

        public bool ShouldHideUserCountryLayout
        {
            get { return _shouldHideUserCountryLayout; }
            set
            {
                SetProperty(ref _shouldHideUserCountryLayout, value);
            }
        }

        public bool ShouldHideUserWebsiteSection
        {
            get { return _shouldHideUserWebsiteSection; }
            set
            {
                SetProperty(ref _shouldHideUserWebsiteSection, value);
            }
        }

        public bool ShouldHideUserRegistrationSection
        {
            get { return _shouldHideUserRegistrationSection; }
            set
            {
                SetProperty(ref _shouldHideUserRegistrationSection, value);
            }
        }

        public bool ShouldHideUserGroupsLayout
        {
            get { return _shouldHideUserGroupsLayout; }
            set
            {
                SetProperty(ref _shouldHideUserGroupsLayout, value);
            }
        }

        public bool ShouldHideUserBirthDateSection
        {
            get { return _shouldHideUserBirthDateSection; }
            set
            {
                SetProperty(ref _shouldHideUserBirthDateSection, value);
            }
        }

        public bool ShouldHideUserPronounSection
        {
            get { return _shouldHideUserPronounSection; }
            set
            {
                SetProperty(ref _shouldHideUserPronounSection, value);
            }
        }

        public bool ShouldHideUserHiringDateSection
        {
            get { return _shouldHideUserHiringDateSection; }
            set
            {
                SetProperty(ref _shouldHideUserHiringDateSection, value);
            }
        }

        public string UserLanguagesLabel
        {
            get { return _userLanguagesLabel; }
            set
            {
                SetProperty(ref _userLanguagesLabel, value);
            }
        }

        public string RankingPointsLabel
        {
            get { return _rankingPointsLabel; }
            set
            {
                SetProperty(ref _rankingPointsLabel, value);
            }
        }

        public string PointsTitleLabel
        {
            get { return _pointsTitleLabel; }
            set
            {
                SetProperty(ref _pointsTitleLabel, value);
            }
        }

        public string RankTitleLabel
        {
            get { return _rankTitleLabel; }
            set
            {
                SetProperty(ref _rankTitleLabel, value);
            }
        }

        public string PositionRankingLabel
        {
            get { return _positionRankingLabel; }
            set
            {
                SetProperty(ref _positionRankingLabel, value);
            }
        }

        public bool ShouldHideUserLanguageLayout
        {
            get { return _shouldHideUserLanguageLayout; }
            set
            {
                SetProperty(ref _shouldHideUserLanguageLayout, value);
            }
        }

        public bool ShouldDisplaySendChatMessage
        {
            get => _shouldDisplaySendChatMessage;
            set => SetProperty(ref _shouldDisplaySendChatMessage, value);
        }

        public bool ShowPoints
        {
            get => _showPoints;
            set => SetProperty(ref _showPoints, value);
        }

        public bool ShowRank
        {
            get => _showRank;
            set => SetProperty(ref _showRank, value);
        }

        public bool ShouldDisplaySendKudos
        {
            get => _shouldDisplaySendKudos;
            set => SetProperty(ref _shouldDisplaySendKudos, value);
        }

        /// <summary>
        /// Also raises HasSocialNetworks, which is computed from this section.
        /// </summary>
        public UserDetailPageSectionListSocialAccountsSdo SectionSocialAccounts
        {
            get => _sectionSocialAccounts;
            set
            {
                SetProperty(ref _sectionSocialAccounts, value);
                RaisePropertyChanged(() => HasSocialNetworks);
            }
        }

        public bool ShouldHidesSocialNetworkPublic
        {
            get => _shouldHidesSocialNetworkPublic;
            set => SetProperty(ref _shouldHidesSocialNetworkPublic, value);
        }

        /// <summary>
        /// Also raises HasBadges.
        /// </summary>
        public IList<MyBadgeSdo> Badges
        {
            get => _badges;
            set
            {
                SetProperty(ref _badges, value);
                RaisePropertyChanged(() => HasBadges);
            }
        }

        public bool ShowBadges
        {
            get => _showBadges;
            set => SetProperty(ref _showBadges, value);
        }

        public List<KudosReceivedViewModel> UserKudos
        {
            get => _userKudos;
            set => SetProperty(ref _userKudos, value);
        }

        public List<AggregatedUserKudosLightSdo> UserKudosLight
        {
            get => _userKudosLight;
            set
            {
                SetProperty(ref _userKudosLight, value);
            }
        }

        public bool ShowKudos
        {
            get => _showKudos;
            set => SetProperty(ref _showKudos, value);
        }

        /// <summary>
        /// Guards LoadNext against overlapping calls.
        /// </summary>
        public bool IsLoadingNext
        {
            get => _isLoadingNext;
            set => SetProperty(ref _isLoadingNext, value);
        }

        public List<UserProfileFieldSettingsSdo> ProfileFieldSettings
        {
            get => _profileFieldSettings;
            set => SetProperty(ref _profileFieldSettings, value);
        }

        public bool UserProfileFieldsSettingsUpdated
        {
            get => _userProfileFieldsSettingsUpdated;
            set => SetProperty(ref _userProfileFieldsSettingsUpdated, value);
        }

        public UserProfileFieldSettingsSdo PronounFieldSetting
        {
            get => _pronounFieldSetting;
            set => SetProperty(ref _pronounFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo HiringDateFieldSetting
        {
            get => _hiringDateFieldSetting;
            set => SetProperty(ref _hiringDateFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo BirthdateFieldSetting
        {
            get => _birthdateFieldSetting;
            set => SetProperty(ref _birthdateFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo CountryFieldSetting
        {
            get => _countryFieldSetting;
            set => SetProperty(ref _countryFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo AvatarFieldSetting
        {
            get => _avatarFieldSetting;
            set => SetProperty(ref _avatarFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo NameFieldSetting
        {
            get => _nameFieldSetting;
            set => SetProperty(ref _nameFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo AddressFieldSetting
        {
            get => _addressFieldSetting;
            set => SetProperty(ref _addressFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo GroupsFieldSetting
        {
            get => _groupsFieldSetting;
            set => SetProperty(ref _groupsFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo JobFieldSetting
        {
            get => _jobFieldSetting;
            set => SetProperty(ref _jobFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo BiographyFieldSetting
        {
            get => _biographyFieldSetting;
            set => SetProperty(ref _biographyFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo RegistrationDateFieldSetting
        {
            get => _registrationDateFieldSetting;
            set => SetProperty(ref _registrationDateFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo WebsiteUrlFieldSetting
        {
            get => _websiteUrlFieldSetting;
            set => SetProperty(ref _websiteUrlFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo PraiseFieldSetting
        {
            get => _praiseFieldSetting;
            set => SetProperty(ref _praiseFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo TreeFieldSetting
        {
            get => _treeFieldSetting;
            set => SetProperty(ref _treeFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo BadgeFieldSetting
        {
            get => _badgeFieldSetting;
            set => SetProperty(ref _badgeFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo PhoneFieldSetting
        {
            get => _phoneFieldSetting;
            set => SetProperty(ref _phoneFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo RankingFieldSetting
        {
            get => _rankingFieldSetting;
            set => SetProperty(ref _rankingFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo PointsFieldSetting
        {
            get => _pointsFieldSetting;
            set => SetProperty(ref _pointsFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo MailAddressFieldSetting
        {
            get => _mailAddressFieldSetting;
            set => SetProperty(ref _mailAddressFieldSetting, value);
        }

        public UserProfileFieldSettingsSdo SocialNetworksFieldSetting
        {
            get => _socialNetworksFieldSetting;
            set => SetProperty(ref _socialNetworksFieldSetting, value);
        }
        
        /// <summary>
        /// Backed by _points and filled from PointsFromEltaria; PointsFromBonusly holds the other
        /// count.
        /// </summary>
        public int PointsBonusly
        {
            get => _points;
            set => SetProperty(ref _points, value);
        }

        public int ThresholdBonuslyPoint
        {
            get => _thresholdPoint;
            set => SetProperty(ref _thresholdPoint, value);
        }

        public string TextBonuslyPointsLimit
        {
            get => _textBonuslyPointsLimit;
            set => SetProperty(ref _textBonuslyPointsLimit, value);
        }

        public string BonuslyConfigFormattedTextDesc
        {
            get => _bonuslyConfigFormattedTextDesc;
            set => SetProperty(ref _bonuslyConfigFormattedTextDesc, value);
        }

        public int PointsFromBonusly
        {
            get => _pointsFromBonusly;
            set => SetProperty(ref _pointsFromBonusly, value);
        }
        #endregion

        #region Command handlers

        /// <summary>
        /// Does nothing while offline. Otherwise it reloads settings and user context first, then
        /// profile text and flags, then the feed from its first page. The order matters because
        /// LoadUserProfile reads the field settings that LoadData sets.
        /// </summary>
        private async Task DoRefreshCommand()
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            await LoadData(true);
            await LoadUserProfile();
            await LoadUserFeed(true);
        }

        /// <summary>
        /// Opens the website text as it stands. Any exception from the browser service is only
        /// logged.
        /// </summary>
        private void ShowPersonnalWebsiteUrl()
        {
            try
            {
                XService.Instance.WebBrowser.ShowWebPage(MyPersonnalWebsite);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Creates a chat room with the viewed user and opens it, sending a fresh AcknowledgmentId
        /// on each call. If CreateRoom returns null, no navigation happens and only the loading
        /// flag is reset.
        /// </summary>
        private async Task SendChatMessage(bool isEncrypted)
        {
            try
            {
                IsLoading = true;
                CreateRoomRequest request = new CreateRoomRequest()
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    InvitedUserIds = new List<Guid>() { UserDetail.SectionDetailGeneral.UsrId },
                    RoomEncryptionType = isEncrypted ? RoomEncryptionTypeSdo.EndToEndEncrypted : RoomEncryptionTypeSdo.ClearText
                };

                // CreateRoom runs through Task.Run, off the calling thread.
                var item = await Task.Run(() => Services.Chat.ChatService.Instance.CreateRoom(request));
                if (item != null)
                {
                    await NavigationService.Instance.Navigate<ChatMessagesViewModel, ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>(new ChatMessagesViewModel.Navigation(item.Room.ConversationType, item.Room.Name, PushGroupKeySdo.ChatRoom, item.Room.Id, item.Room.MediaShortId, item.Room.IsRoomMuted, typeof(NewUserProfileViewModel), item.Room.EncryptionType, item.Room.OtherParticipantId));
                    IsLoading = false;    
                }

            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
            // Reset on every path, including after a caught exception.
            IsLoading = false;
        }

        /// <summary>
        /// Items with a post open the post detail page, and Kudos items open the kudos detail.
        /// Items of any other type without a post do nothing.
        /// </summary>
        private async Task ShowDetail(UserFeedViewModel item)
        {
            try
            {
                if (item.Post != null)
                {
                    // Bonusly sent and received items differ from other posts only in the last
                    // boolean passed to PostDetailNavigation.Create and the last argument to
                    // ShowDetail.
                    if (item.Type == UserFeedItemTypeSdo.BonuslySent || item.Type == UserFeedItemTypeSdo.BonuslyReceived)
                    {
                        await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(item.Post.ToPostMoblockViewModel(null, typeof(NewUserProfileViewModel)), new BookmarkViewModel(item.Post), null, null, null, false, true), isBusy => IsBusy = isBusy, false, CancellationToken, true);
                        return;
                    }

                    await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(item.Post.ToPostMoblockViewModel(null, typeof(NewUserProfileViewModel)), new BookmarkViewModel(item.Post), null, null, null, false, false), isBusy => IsBusy = isBusy, false, CancellationToken, true);
                    return;
                }
                
                if(item.Type == UserFeedItemTypeSdo.Kudos)
                {
                    // Kudos items are read as KudosUserFeedViewModel to reach KudosInfos and its
                    // attribution.
                    var feedItem = item as KudosUserFeedViewModel;
                    await NavigationService.Instance.Navigate<KudosDetailViewModel, KudosDetailViewModel.Navigation>(new KudosDetailViewModel.Navigation(feedItem.KudosInfos.KudosAttribution));
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Matches the Bonusly branch of ShowDetail except for the final ShowDetail argument, which
        /// is false here. A null post does nothing.
        /// </summary>
        private async Task ShowPostComments(EltariaPostSdo post)
        {
            try
            {
                if (post != null)
                {
                    await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(post.ToPostMoblockViewModel(null, typeof(NewUserProfileViewModel)), new BookmarkViewModel(post), null, null, null, false, true), isBusy => IsBusy = isBusy, false, CancellationToken, false);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Opens the edit screen for the signed-in user. Only when the result reports
        /// ShouldRefreshData does it reload what the edit could change; a null result counts as no
        /// refresh.
        /// </summary>
        private async Task NavigateToUserEditGeneral()
        {
            try
            {
                var vm = await NavigationService.Instance.Navigate<NewUserEditProfileViewModel, NewUserEditProfileViewModel.Navigation, NewUserEditProfileViewModel.Result>(new(EltariaApp.Instance.CurrentUserProfile.User.Id));
                if ((vm?.ShouldRefreshData).GetValueOrDefault())
                {
                    // The picture URL is rebuilt from the user id first and does not wait for the
                    // reloads below.
                    CurrentProfilePicture = ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id, MediaSize.Small);

                    Task<IEnumerable<OrderedLanguageSdo>> loadAvailableLanguages =
                        UserService.Instance.AvailableContentLanguages(CancellationToken, null, false);
                    Task<IEnumerable<OrderedUserContentCultureSdo>> loadUserLanguages =
                        UserService.Instance.CurrentUserContentLanguages(CancellationToken, false);
                    
                    // LoadData(false) skips the user context reload. The three tasks run together,
                    // and LoadLanguagesData reads their results, so it must come after WhenAll.
                    var loadMyProfile = LoadData(false);
                    await Task.WhenAll(loadAvailableLanguages, loadUserLanguages, loadMyProfile);
                    await LoadLanguagesData(loadAvailableLanguages, loadUserLanguages);
                    // Profile and feed follow the settings reload because they read the settings
                    // it sets. The feed call is not forced, so it sends the stored continuation
                    // token.
                    await LoadUserProfile();
                    await LoadUserFeed(false);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// After a result that requests a refresh, only the social section changes: the whole
        /// UserDetail is fetched again for the signed-in user and SectionSocialAccounts is
        /// reassigned, which raises HasSocialNetworks. Other derived fields are not rebuilt.
        /// </summary>
        private async Task NavigateToUserEditSocial()
        {
            IsLoading = true;
            try
            {
                var vm = await NavigationService.Instance.Navigate<NewUserProfileEditNetworksViewModel, NewUserProfileEditNetworksViewModel.Result>();
                if ((vm?.ShouldRefreshData).GetValueOrDefault())
                {
                    UserDetail =
                        await UserService.Instance.GetUserDetailAsync(EltariaApp.Instance.CurrentUserProfile.User.Id,
                            SectionsToLoad, CancellationToken);
                    SectionSocialAccounts = UserDetail?.SectionListSocialAccounts;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            IsLoading = false;
        }

        /// <summary>
        /// This and the next three handlers share one shape: show loading, navigate, log any
        /// exception, then clear loading.
        /// </summary>
        private async Task NavigateToUserEditDatas()
        {
            IsLoading = true;
            try
            {
                await NavigationService.Instance.Navigate<NewUserProfileEditDatasViewModel>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            IsLoading = false;
        }

        private async Task NavigateToUserSocialActivity()
        {
            IsLoading = true;
            try
            {
                await NavigationService.Instance.Navigate<ProfileMySocialActivityViewModel>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            IsLoading = false;
        }

        private async Task NavigateToUserEditAI()
        {
            IsLoading = true;
            try
            {
                await NavigationService.Instance.Navigate<NewUserProfileEditAIViewModel>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            IsLoading = false;
        }

        private async Task NavigateToBonusly()
        {
            IsLoading = true;
            try
            {
                await NavigationService.Instance.Navigate<NewUserProfileBonuslyViewModel>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }

            IsLoading = false;
        }

        private async Task DoChangeCompanyCommand()
        {
            await NavigationService.Instance.Navigate<ChangeCompanyViewModel>();
        }

        /// <summary>
        /// Blank or whitespace links are ignored before the browser is asked to open anything.
        /// </summary>
        private void ShowSocialNetworkAccount(UserSocialAccountSdo socialAccount)
        {
            try
            {
                if (!socialAccount.ProfileLink.IsNotNullOrWhiteSpace())
                {
                    return;
                }
                
                XService.Instance.WebBrowser.ShowWebPage(socialAccount.ProfileLink);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Passes the viewed user's id along with the badge id and level. IsBusy is set around the
        /// navigation.
        /// </summary>
        private async Task ShowMyBadge(MyBadgeSdo badge)
        {
            IsBusy = true;
            await NavigationService.Instance.Navigate<EmbedBadge.BadgeDetailViewModel, EmbedBadge.BadgeDetailViewModel.Navigation>(new EmbedBadge.BadgeDetailViewModel.Navigation()
            {
                BadgeId = badge.Id,
                UserId = UserDetail.SectionDetailGeneral.UsrId,
                Level = badge.Level,
            });
            IsBusy = false;
        }

        /// <summary>
        /// Needs the general section for the recipient's name and id. Without it the command does
        /// nothing.
        /// </summary>
        private async Task SendKudos()
        {
            if (UserDetail is not null && UserDetail.SectionDetailGeneral is not null)
            {
                await NavigationService.Instance.Navigate<KudosSelectionViewModel, KudosSelectionViewModel.Navigation>(new KudosSelectionViewModel.Navigation(new KudosUserViewModel()
                {
                    Fullname = UserDetail.SectionDetailGeneral.DisplayName,
                    Id = UserDetail.SectionDetailGeneral.UsrId
                }));
            }
        }
        
        /// <summary>
        /// Appends the next feed page. The IsLoadingNext guard drops calls made while a page is in
        /// flight, and a null token stops paging.
        /// </summary>
        private async Task LoadNext()
        {
            if (IsLoadingNext || CurrentContinuationToken is null) return;
        
            try
            {
                IsLoadingNext = true;
                UserFeedDataSdo items = await UserService.Instance.GetUserFeedAsync(UserDetail.SectionDetailGeneral.UsrId, null, false, CurrentContinuationToken, CancellationToken, false);
                
                // When the page is missing, empty or marked as the last one (ShowMore false), any
                // items it carries are still appended and its token is stored. A null token ends
                // paging.
                if (items?.Items == null || !items.Items.Any() || items.ShowMore == false)
                {
                    if (items != null && items.Items?.Any() == true)
                        UserFeedItems.AddRange((items?.Items).ToViewModels(UserDetail.SectionDetailGeneral.DisplayName, UserDetail.SectionDetailGeneral.UsrId));
                    CurrentContinuationToken = items?.ContinuationToken;
                    IsLoadingNext = false;
                    return;
                }
                
                // Usual case: append the items and move the cursor to the token returned with this
                // page.
                UserFeedItems.AddRange(items.Items.ToViewModels(UserDetail.SectionDetailGeneral.DisplayName, UserDetail.SectionDetailGeneral.UsrId));
                CurrentContinuationToken = items.ContinuationToken;
                IsLoadingNext = false;
            }
            catch (Exception ex)
            {
                IsLoadingNext = false;
                ManageViewModelException(ex);
            }
        }

        private Task DoShowUserDetail(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Does nothing without a loaded general section. Blocking is offered only when the viewed
        /// user is not the signed-in user.
        /// </summary>
        private async Task DoReportUser()
        {
            if (UserDetail?.SectionDetailGeneral == null)
            {
                return;
            }
            
            await NavigationService.Instance.Navigate<ReportActionSheetViewModel, ReportActionSheetViewModel.Navigation>(new ReportActionSheetViewModel.Navigation(AbusiveContentType.User)
            {
                UserId = UserDetail.SectionDetailGeneral.UsrId,
                CanBlock = UserDetail.SectionDetailGeneral.UsrId != EltariaApp.Instance.CurrentUserProfile.User.Id,
            });
        }
        #endregion

        #region Protected

        /// <summary>
        /// Runs before Initialize. A null parameter leaves UserThirdPartyId null, which selects the
        /// own-profile path.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            if (parameter != null)
            {
                UserThirdPartyId = parameter.UserId;
            }

            _nav = parameter;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Badges starts as an empty collection, so bindings see an empty list until
        /// InitGeneralInfos replaces it.
        /// </summary>
        public NewUserProfileViewModel()
        {
            Badges = new ObservableCollection<MyBadgeSdo>();
        }

        private void DoViewAppeared()
        {
            // Refresh messages are delivered on a thread pool thread and player-state messages
            // through Subscribe. The audio data of feed items already loaded is updated right
            // away.
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<MvxMsgRefreshData>(ref _refreshDataToken, ReloadData);
            EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived);
            CheckAudioState();
        }

        private void DoViewDisappeared()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgRefreshData>(ref _refreshDataToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UserRankChangedMessage>(ref _userRankChangedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }
        
        /// <summary>
        /// A null message is ignored. Any other message updates the audio data of every loaded feed
        /// item.
        /// </summary>
        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            if (message is null)
            {
                return;
            }

            CheckAudioState();
        }
        
        /// <summary>
        /// Own profile only. Unlike InitMyProfile, it checks the app-wide
        /// EltariaApp.Instance.ShowRank and ShowPoints flags instead of the field settings, and it
        /// only ever turns ShowRank and ShowPoints on. It is async void because it is a messenger
        /// callback.
        /// </summary>
        private async void OnUserRankChanged(UserRankChangedMessage message)
        {
            if (this.CanEditProfile)
            {
                if (EltariaApp.Instance.CurrentUserProfile?.User != null)
                {
                    this.PositionRankingLabel = EltariaApp.Instance.CurrentUserProfile.User.Rank.GetMenuHeaderPositionLabel();
                    if (!string.IsNullOrEmpty(this.PositionRankingLabel) && EltariaApp.Instance.ShowRank)
                    {
                        this.ShowRank = true;
                    }

                    this.RankingPointsLabel = EltariaApp.Instance.CurrentUserProfile.User.Points.ToString();
                    if (!string.IsNullOrEmpty(this.RankingPointsLabel) && EltariaApp.Instance.ShowPoints)
                    {
                        this.ShowPoints = true;
                    }

                    await RaisePropertyChanged(() => this.ShowRankOrPoints);
                    // The singular label is used only when the points equal exactly 1, so 0 takes
                    // the plural. TrimEnd strips trailing whitespace from the resource text.
                    this.PointsTitleLabel = (EltariaApp.Instance.CurrentUserProfile.User.Points == 1
                        ? MenuStrings.TxtMenuHeaderPoint
                        : MenuStrings.TxtMenuHeaderPoints).TrimEnd();
                }
            }
        }

        /// <summary>
        /// Messenger callback, hence async void. It runs the same three steps as DoRefreshCommand
        /// but without the connectivity check, and it ends by clearing IsLoading.
        /// </summary>
        private async void ReloadData(MvxMsgRefreshData message)
        {
            await LoadData(true);
            await LoadUserProfile();
            await LoadUserFeed(true);
            IsLoading = false;
        }

        /// <summary>
        /// Chooses whose profile to show and fetches that user's detail page. The loads then run in
        /// the order later steps need: settings and languages in parallel, then language labels,
        /// profile values, the feed, and Bonusly for the own profile. Any exception goes to
        /// ManageViewModelException, and finally clears IsLoading.
        /// </summary>
        private async Task InitializeLogic()
        {
            IsLoading = true;
            try
            {
                Task Task;
                if (UserThirdPartyId != null)
                {
                    // Passing one's own id as UserId still counts as the own profile and allows
                    // editing.
                    CanEditProfile = UserThirdPartyId == EltariaApp.Instance.CurrentUserProfile.User.Id;

                    UserDetail = await UserService.Instance.GetUserDetailAsync(
                        UserThirdPartyId.Value,
                        SectionsToLoad,
                        CancellationToken);

                    // A missing detail page or general section counts as not blocked.
                    UserIsBlocked = UserDetail?.SectionDetailGeneral?.IsBlocked ?? false;
                }
                else
                {
                    CanEditProfile = true;
                    UserDetail =
                        await UserService.Instance.GetUserDetailAsync(EltariaApp.Instance.CurrentUserProfile.User.Id,
                            SectionsToLoad, CancellationToken);
                }

                // Report and block are offered only on another user's profile, and each needs its
                // own company parameter.
                CanReportUser = !CanEditProfile && EltariaApp.Instance.CurrentCompanyParameters.ReportUserEnabled;
                CanBlockUser = !CanEditProfile && EltariaApp.Instance.CurrentCompanyParameters.BlockUserEnabled;
                
                Task = LoadData(false);
                // These requests run while LoadData is awaited alongside them. Only after WhenAll
                // may LoadLanguagesData read their Result without blocking.
                Task<IEnumerable<OrderedLanguageSdo>> loadAvailableLanguages = UserService.Instance.AvailableContentLanguages(CancellationToken, null, false);
                Task<IEnumerable<OrderedUserContentCultureSdo>> loadUserLanguages = UserService.Instance.CurrentUserContentLanguages(CancellationToken, false);
                
                await Task.WhenAll(Task, loadAvailableLanguages, loadUserLanguages);
                await LoadLanguagesData(loadAvailableLanguages, loadUserLanguages);
                await LoadUserProfile();
                await LoadUserFeed(false);
                
                // The rank subscription is made here, after the first load, and not in
                // DoViewAppeared.
                EltariaMvxMessenger.Instance.Subscribe<UserRankChangedMessage>(ref _userRankChangedToken, OnUserRankChanged);

                if (CanEditProfile)
                    await InitBonuslyProfile();

                // Execute starts the Bonusly navigation without awaiting it, so IsLoading is
                // cleared straight away.
                if (_nav?.RedirectToBonuslyDetail == true)
                {
                    NavigateToBonuslyCommand.Execute();
                }
                
                // Cleared here and again in finally, which also covers the exception path.
                IsLoading = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Compares the loaded detail's user id with the signed-in user's. Another user's feed
        /// loads only when their general section is present and IsBlocked is false. If both ids are
        /// null they compare equal, so the own branch is taken, and it still needs a non-null
        /// current user.
        /// </summary>
        private async Task LoadUserFeed(bool forceRefresh)
        {
            bool isPublicProfile =
                UserDetail?.SectionDetailGeneral?.UsrId != EltariaApp.Instance.CurrentUserProfile?.User?.Id;

            if (isPublicProfile)
            {
                if (UserDetail?.SectionDetailGeneral != null)
                {
                    if (UserDetail?.SectionDetailGeneral.IsBlocked == false)
                    {
                        await LoadUserFeed(UserDetail.SectionDetailGeneral.UsrId,
                            UserDetail.SectionDetailGeneral.DisplayName, forceRefresh);
                    }
                }
            }
            else if (EltariaApp.Instance.CurrentUserProfile?.User != null && !isPublicProfile)
            {
                await LoadUserFeed(EltariaApp.Instance.CurrentUserProfile.User.Id,
                    EltariaApp.Instance.CurrentUserProfile.User.DisplayName, forceRefresh);
            }
        }

        /// <summary>
        /// Sets IsBusy around its own work. Field settings are always requested for the signed-in
        /// user's company, even on another user's profile. Settings and fields are replaced only on
        /// a successful response; otherwise the previous settings stay.
        /// </summary>
        private async Task LoadData(bool forceRefresh)
        {
            try
            {
                IsBusy = true;

                CurrentCompanyName = EltariaApp.Instance?.CurrentCompany?.Name;
                
                // Awaited before the settings request starts, so these two calls do not overlap.
                IsChangeCompanyButtonVisible = await CompanyService.Instance.IsUserMultiCompanies();

                Task<GetFieldSettingsResponse> privacyFieldTask = FieldSettingsService.Instance.GetUserPrivacyFieldSettings(EltariaApp.Instance.CurrentUserProfile.User.CompanyId, CancellationToken, true);

                // The list always holds the settings request, and holds the user context reload
                // only when forceRefresh is set.
                List<Task> taskToAwait = new() { privacyFieldTask };
                if (forceRefresh)
                {
                    Task<bool> loadUserContext = UserContextService.Instance.LoadUserContext();
                    taskToAwait.Add(loadUserContext);
                }

                await Task.WhenAll(taskToAwait);

                // A null or failed response skips the update entirely.
                if (privacyFieldTask.Result != null && privacyFieldTask.Result.Success)
                {
                    ProfileFieldSettings = privacyFieldTask.Result.Settings;
                    // ProfileFieldSettings is assigned first because InitUserProfileFields reads
                    // the backing list _profileFieldSettings.
                    await InitUserProfileFields();
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Splits on CanEditProfile. For the signed-in user's own profile, values come from
        /// EltariaApp.Instance.CurrentUserProfile and every enabled setting is forced visible. For
        /// anyone else, values come from UserDetail.SectionAdditionalInformation.Informations, and
        /// most fields keep the server's IsVisible. A setting missing from the list leaves its
        /// property holding whatever an earlier run stored.
        /// </summary>
        private async Task InitUserProfileFields()
        {
            if (CanEditProfile)
            {
                // Own-profile branch. Each setting found is changed in place with IsVisible set to
                // true, so the change also appears in ProfileFieldSettings, which holds the same
                // objects.
                var avatarFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Avatar);
                if (avatarFieldSetting != null && avatarFieldSetting.IsEnabled)
                {
                    avatarFieldSetting.IsVisible = true;
                    AvatarFieldSetting = avatarFieldSetting;
                }

                var nameFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Name);
                if (nameFieldSetting != null && nameFieldSetting.IsEnabled)
                {
                    nameFieldSetting.IsVisible = true;
                    NameFieldSetting = nameFieldSetting;
                }

                // Pronoun, hiring date and birthday settings are only forced visible here. Their
                // text is set later by InitMyProfile.
                var pronounFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Pronouns);
                if (pronounFieldSetting != null && pronounFieldSetting.IsEnabled)
                {
                    pronounFieldSetting.IsVisible = true;
                    PronounFieldSetting = pronounFieldSetting;
                }

                var hiringDateFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.HiringDate);
                if (hiringDateFieldSetting != null && hiringDateFieldSetting.IsEnabled)
                {
                    hiringDateFieldSetting.IsVisible = true;
                    HiringDateFieldSetting = hiringDateFieldSetting;
                }

                var birthdateFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Birthday);
                if (birthdateFieldSetting != null && birthdateFieldSetting.IsEnabled)
                {
                    birthdateFieldSetting.IsVisible = true;
                    BirthdateFieldSetting = birthdateFieldSetting;
                }

                var jobFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.JobTitle);
                if (jobFieldSetting != null && jobFieldSetting.IsEnabled)
                {
                    // The job title is cleared when its setting is missing or disabled.
                    JobTitle = EltariaApp.Instance.CurrentUserProfile?.JobTitle;
                    jobFieldSetting.IsVisible = true;
                    JobFieldSetting = jobFieldSetting;
                }
                else
                {
                    JobTitle = string.Empty;
                }

                var phoneFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Mobile);
                if (phoneFieldSetting != null && phoneFieldSetting.IsEnabled)
                {
                    // The mobile number comes from the app-wide profile. With its setting missing
                    // or disabled, the number keeps its earlier value.
                    Mobile = EltariaApp.Instance.CurrentUserProfile?.PhoneNumber;
                    phoneFieldSetting.IsVisible = true;
                    PhoneFieldSetting = phoneFieldSetting;
                }

                var biographyFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Biography);
                if (biographyFieldSetting != null && biographyFieldSetting.IsEnabled)
                {
                    // A null or empty biography becomes an empty string.
                    UserBio = !string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Biography) ? EltariaApp.Instance.CurrentUserProfile.Biography : string.Empty;
                    biographyFieldSetting.IsVisible = true;
                    BiographyFieldSetting = biographyFieldSetting;
                }

                // Badge, ranking, points, social network, praise and tree settings are taken
                // without checking IsEnabled, and each is forced visible.
                var badgeFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Badge);
                if (badgeFieldSetting != null)
                {
                    badgeFieldSetting.IsVisible = true;
                    BadgeFieldSetting = badgeFieldSetting;
                }

                var rankingFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Ranking);
                if (rankingFieldSetting != null)
                {
                    rankingFieldSetting.IsVisible = true;
                    RankingFieldSetting = rankingFieldSetting;
                }

                var pointsFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Points);
                if (pointsFieldSetting != null)
                {
                    pointsFieldSetting.IsVisible = true;
                    PointsFieldSetting = pointsFieldSetting;
                }

                var registrationDateFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.RegistrationDate);
                if (registrationDateFieldSetting != null && registrationDateFieldSetting.IsEnabled)
                {
                    registrationDateFieldSetting.IsVisible = true;
                    RegistrationDateFieldSetting = registrationDateFieldSetting;
                }

                var mailAddressFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.MailAddress);
                if (mailAddressFieldSetting != null && mailAddressFieldSetting.IsEnabled)
                {
                    mailAddressFieldSetting.IsVisible = true;
                    MailAddressFieldSetting = mailAddressFieldSetting;
                }

                var socialNetworkFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.SocialNetworks);
                if (socialNetworkFieldSetting != null)
                {
                    socialNetworkFieldSetting.IsVisible = true;
                    SocialNetworksFieldSetting = socialNetworkFieldSetting;
                }


                var websiteUrlFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.WebsiteUrl);
                if (websiteUrlFieldSetting != null && websiteUrlFieldSetting.IsEnabled)
                {
                    // The website becomes an empty string when the profile value is null or empty.
                    MyPersonnalWebsite = !string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.WebsiteUrl) ? EltariaApp.Instance.CurrentUserProfile?.WebsiteUrl : string.Empty;
                    websiteUrlFieldSetting.IsVisible = true;
                    WebsiteUrlFieldSetting = websiteUrlFieldSetting;
                }


                var praiseFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Praise);
                if (praiseFieldSetting != null)
                {
                    praiseFieldSetting.IsVisible = true;
                    PraiseFieldSetting = praiseFieldSetting;
                }

                var treesFieldSettings = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Tree);
                if (treesFieldSettings != null)
                {
                    treesFieldSettings.IsVisible = true;
                    TreeFieldSetting = treesFieldSettings;
                }

                // A null Address on the app-wide CurrentUserProfile is replaced with an empty one.
                // This writes to shared state, not only to this view model.
                if (EltariaApp.Instance.CurrentUserProfile != null)
                {
                    if (EltariaApp.Instance.CurrentUserProfile?.Address == null)
                    {
                        EltariaApp.Instance.CurrentUserProfile.Address = new UserAddressSdo();
                    }
                }

                // With this setting missing or disabled, PostalAddress keeps its earlier value.
                var addressFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.PostalAddress);
                if (addressFieldSetting != null && addressFieldSetting.IsEnabled)
                {
                    addressFieldSetting.IsVisible = true;
                    AddressFieldSetting = addressFieldSetting;
                    if (EltariaApp.Instance.CurrentUserProfile?.Address != null)
                    {
                        // Built from the non-empty parts in a fixed order: street, then additional
                        // text and a line break, then state, city and zip code. For example,
                        // street S, additional A, city C and zip Z give 'S A\nC Z ' with a
                        // trailing space.
                        PostalAddress = string.Empty;
                        if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.Street))
                        {
                            PostalAddress = PostalAddress + EltariaApp.Instance.CurrentUserProfile?.Address.Street + " ";
                        }

                        if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.Additional))
                        {
                            PostalAddress = PostalAddress + EltariaApp.Instance.CurrentUserProfile?.Address.Additional +
                                            "\n";
                        }

                        if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.State))
                        {
                            PostalAddress = PostalAddress + EltariaApp.Instance.CurrentUserProfile?.Address.State +
                                            " ";
                        }

                        if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.City))
                        {
                            PostalAddress = PostalAddress + EltariaApp.Instance.CurrentUserProfile?.Address.City +
                                            " ";
                        }

                        if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.ZipCode))
                        {
                            PostalAddress = PostalAddress + EltariaApp.Instance.CurrentUserProfile?.Address.ZipCode +
                                            " ";
                        }
                    }
                }

                var countryFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Country);
                if (countryFieldSetting != null && countryFieldSetting.IsEnabled)
                {
                    countryFieldSetting.IsVisible = true;
                    CountryFieldSetting = countryFieldSetting;
                    // The country name is found in the active country list by code. With no match,
                    // CountrySummary keeps its earlier value; with no code, it is cleared.
                    if (!string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address?.CountryCode))
                    {
                        ObservableCollection<CountryViewModel> countries =
                            new ObservableCollection<CountryViewModel>();
                        
                        // The active country list is fetched on every run that has a country code.
                        List<CountrySdo> countriesSdo =
                            await UserService.Instance.GetActiveCountries(CancellationToken);
                        if (countriesSdo != null)
                        {
                            countries = new ObservableCollection<CountryViewModel>(countriesSdo.ToViewModels());
                        }

                        var currentUserCountry = countries.FirstOrDefault(c =>
                            c.Country?.Code == EltariaApp.Instance.CurrentUserProfile?.Address?.CountryCode);

                        if (currentUserCountry != null)
                        {
                            CountrySummary = currentUserCountry.Country.DisplayName;
                        }
                    }
                    else
                    {
                        CountrySummary = string.Empty;
                    }
                }

                var groupsFieldSetting = _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.SegmentationGroups);
                if (groupsFieldSetting != null && groupsFieldSetting.IsEnabled)
                {
                    groupsFieldSetting.IsVisible = true;
                    GroupsFieldSetting = groupsFieldSetting;
                    
                    // Rebuilt from empty on every run. Each top-level group with at least one
                    // selected group adds "TopLevel > " and its selected names, joined by ", ", with
                    // "\n" between top-level entries. For example, T1 holding G1 and G3 and T2
                    // holding G2 give "T1 > G1, G3\nT2 > G2". Top-level groups with nothing selected
                    // add nothing.
                    GroupsSummary = string.Empty;

                    // The user's groups and the company's top-level group infos are both fetched
                    // on every run.
                    IEnumerable<HierarchicalGroupSdo> companyGroups = await ProfileGroupsService.Instance.GetUserGroups(false);
                    var companyGroupsInfos = await ProfileGroupsService.Instance.GetCompanyGroups();

                    // Each company group info becomes a CompanyUserRegistrationInfoViewModel, with
                    // this view model passed in.
                    var companyGroupRegistrationViewModel = new ObservableCollection<CompanyUserRegistrationInfoViewModel>(companyGroupsInfos.Safe().Select(g => g.ToViewModel(this)));
                    if (companyGroupRegistrationViewModel.Any())
                    {
                        foreach (var companyUserRegistrationInfoViewModel in companyGroupRegistrationViewModel)
                        {
                            // Each top-level entry's SelectedGroups holds the user's groups that
                            // IsInsideTopLevelGroups places under that entry's Groups.
                            companyUserRegistrationInfoViewModel.SelectedGroups = new ObservableCollection<SelectedRegistrationGroupViewModel>((companyGroups.Where(g => g.IsInsideTopLevelGroups(companyUserRegistrationInfoViewModel.Groups.Safe().ToList()))).ToViewModels(companyUserRegistrationInfoViewModel));
                            
                            if (companyUserRegistrationInfoViewModel.SelectedGroups.Any())
                            {
                                if (!string.IsNullOrEmpty(GroupsSummary))
                                {
                                    GroupsSummary += "\n";
                                }

                                GroupsSummary += $"{companyUserRegistrationInfoViewModel.TopLevelGroupName} > ";
                            }
                            
                            // Runs for every entry. For an entry with nothing selected it joins an
                            // empty sequence and appends nothing.
                            GroupsSummary += string.Join(", ", companyUserRegistrationInfoViewModel.SelectedGroups.Select(g => g.Group.Name));
                        }
                    }
                }
            }
            else
            {
                // Another user's profile, with values taken from the detail page. Avatar and name
                // keep the server's IsVisible as sent, while pronoun, hiring date and birthday are
                // forced visible when enabled.
                UserProfileFieldSettingsSdo avatarFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Avatar);
                if (avatarFieldSetting != null && avatarFieldSetting.IsEnabled)
                {
                    AvatarFieldSetting = avatarFieldSetting;
                }

                UserProfileFieldSettingsSdo nameFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Name);
                if (nameFieldSetting != null && nameFieldSetting.IsEnabled)
                {
                    NameFieldSetting = nameFieldSetting;
                }

                UserProfileFieldSettingsSdo pronounFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Pronouns);
                if (pronounFieldSetting != null && pronounFieldSetting.IsEnabled)
                {
                    pronounFieldSetting.IsVisible = true;
                    PronounFieldSetting = pronounFieldSetting;
                }

                UserProfileFieldSettingsSdo hiringDateFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.HiringDate);
                if (hiringDateFieldSetting != null && hiringDateFieldSetting.IsEnabled)
                {
                    hiringDateFieldSetting.IsVisible = true;
                    HiringDateFieldSetting = hiringDateFieldSetting;
                    // The value is parsed only when the key exists.
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null && UserDetail.SectionAdditionalInformation.Informations.ContainsKey(UserProfileFieldsSdo.HiringDate))
                    {
                        DateTime hiringDateValue = new DateTime();
                        if (UserDetail.SectionAdditionalInformation.Informations.TryGetValue(UserProfileFieldsSdo.HiringDate, out var hiring))
                        {
                            hiringDateValue = hiring.ToDateTime();
                        }

                        // A value that converts to the default DateTime shows as empty. Any other
                        // value is formatted with ToLongDateString in the current culture.
                        HiringDate = hiringDateValue != new DateTime() ? hiringDateValue.ToLongDateString() : string.Empty;
                    }
                }

                UserProfileFieldSettingsSdo birthdateFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Birthday);
                if (birthdateFieldSetting != null && birthdateFieldSetting.IsEnabled)
                {
                    birthdateFieldSetting.IsVisible = true;
                    BirthdateFieldSetting = birthdateFieldSetting;
                    
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(UserProfileFieldsSdo.Birthday))
                    {
                        DateTime birthdateValue = new DateTime();
                        if (UserDetail.SectionAdditionalInformation.Informations.TryGetValue(UserProfileFieldsSdo.Birthday, out var birthday))
                        {
                            birthdateValue = birthday.ToDateTime();
                        }

                        Birthdate = birthdateValue != new DateTime() ? birthdateValue.ToLongDateString() : string.Empty;
                    }
                }
                

                UserProfileFieldSettingsSdo jobFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.JobTitle);
                // Job title and mobile need IsVisible from the server as well as IsEnabled;
                // otherwise they are cleared.
                if (jobFieldSetting != null && jobFieldSetting.IsEnabled && jobFieldSetting.IsVisible)
                {
                    JobFieldSetting = jobFieldSetting;
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.JobTitle))
                    {
                        UserDetail.SectionAdditionalInformation.Informations.TryGetValue(
                            UserProfileFieldsSdo.JobTitle, out string jobTitle);
                        JobTitle = jobTitle;
                    }
                }
                else
                {
                    JobTitle = string.Empty;
                }


                UserProfileFieldSettingsSdo phoneFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Mobile);
                if (phoneFieldSetting != null && phoneFieldSetting.IsEnabled && phoneFieldSetting.IsVisible)
                {
                    PhoneFieldSetting = phoneFieldSetting;
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.Mobile))
                    {
                        UserDetail.SectionAdditionalInformation.Informations.TryGetValue(
                            UserProfileFieldsSdo.Mobile, out string numberPhone);
                        Mobile = numberPhone;
                    }
                }
                else
                {
                    Mobile = string.Empty;
                }

                UserProfileFieldSettingsSdo biographyFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Biography);
                if (biographyFieldSetting != null && biographyFieldSetting.IsEnabled)
                {
                    // Empty or missing bio text leaves UserBio unchanged instead of clearing it.
                    if (!string.IsNullOrEmpty(UserDetail?.SectionBio?.Text))
                    {
                        UserBio = UserDetail?.SectionBio?.Text;
                    }

                    BiographyFieldSetting = biographyFieldSetting;
                }

                // These settings are stored as sent, keeping the server's IsVisible, when they are
                // enabled.
                UserProfileFieldSettingsSdo badgeFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Badge);
                if (badgeFieldSetting != null && badgeFieldSetting.IsEnabled)
                {
                    BadgeFieldSetting = badgeFieldSetting;
                }

                UserProfileFieldSettingsSdo rankingFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Ranking);
                if (rankingFieldSetting != null && rankingFieldSetting.IsEnabled)
                {
                    RankingFieldSetting = rankingFieldSetting;
                }

                UserProfileFieldSettingsSdo pointsFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Points);
                if (pointsFieldSetting != null && pointsFieldSetting.IsEnabled)
                {
                    PointsFieldSetting = pointsFieldSetting;
                }

                UserProfileFieldSettingsSdo registrationDateFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.RegistrationDate);
                if (registrationDateFieldSetting != null && registrationDateFieldSetting.IsEnabled)
                {
                    RegistrationDateFieldSetting = registrationDateFieldSetting;
                }

                UserProfileFieldSettingsSdo mailAddressFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.MailAddress);
                if (mailAddressFieldSetting != null && mailAddressFieldSetting.IsEnabled)
                {
                    MailAddressFieldSetting = mailAddressFieldSetting;
                }

                UserProfileFieldSettingsSdo socialNetworkFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.SocialNetworks);
                if (socialNetworkFieldSetting != null && socialNetworkFieldSetting.IsEnabled)
                {
                    SocialNetworksFieldSetting = socialNetworkFieldSetting;
                }

                UserProfileFieldSettingsSdo websiteFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.WebsiteUrl);
                if (websiteFieldSetting != null && websiteFieldSetting.IsEnabled)
                {
                    WebsiteUrlFieldSetting = websiteFieldSetting;
                    // Website, address, country and groups are read only when the setting is
                    // visible and the key exists; otherwise the earlier text stays.
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.WebsiteUrl) &&
                        WebsiteUrlFieldSetting != null && WebsiteUrlFieldSetting.IsVisible)
                    {
                        string website = string.Empty;
                        UserDetail?.SectionAdditionalInformation?.Informations.TryGetValue(
                            UserProfileFieldsSdo.WebsiteUrl, out website);
                        MyPersonnalWebsite = !string.IsNullOrEmpty(website) ? website : string.Empty;
                    }
                }

                UserProfileFieldSettingsSdo treesFieldSettings =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Tree);
                if (treesFieldSettings != null && treesFieldSettings.IsEnabled)
                {
                    TreeFieldSetting = treesFieldSettings;
                }

                

                UserProfileFieldSettingsSdo praiseFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Praise);
                if (praiseFieldSetting != null && praiseFieldSetting.IsEnabled)
                {
                    PraiseFieldSetting = praiseFieldSetting;
                }

                UserProfileFieldSettingsSdo addressFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.PostalAddress);
                if (addressFieldSetting != null && addressFieldSetting.IsEnabled)
                {
                    AddressFieldSetting = addressFieldSetting;
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.PostalAddress) && AddressFieldSetting != null &&
                        AddressFieldSetting.IsVisible)
                    {
                        string address = string.Empty;
                        UserDetail?.SectionAdditionalInformation?.Informations.TryGetValue(
                            UserProfileFieldsSdo.PostalAddress, out address);

                        if (!string.IsNullOrEmpty(address))
                        {
                            // Semicolons become spaces, so 'A;B;C' shows as 'A B C'.
                            PostalAddress = address.Replace(';', ' ');
                        }
                    }
                }

                UserProfileFieldSettingsSdo countryFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Country);
                if (countryFieldSetting != null && countryFieldSetting.IsEnabled)
                {
                    CountryFieldSetting = countryFieldSetting;
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.Country) &&
                        CountryFieldSetting != null && CountryFieldSetting.IsVisible)
                    {
                        string country = string.Empty;
                        UserDetail?.SectionAdditionalInformation?.Informations.TryGetValue(
                            UserProfileFieldsSdo.Country, out country);

                        CountrySummary = !string.IsNullOrEmpty(country) ? country : string.Empty;
                    }
                }


                UserProfileFieldSettingsSdo groupsFieldSetting =
                    _profileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.SegmentationGroups);
                if (groupsFieldSetting != null && groupsFieldSetting.IsEnabled)
                {
                    GroupsFieldSetting = groupsFieldSetting;
                    if (UserDetail?.SectionAdditionalInformation?.Informations != null &&
                        UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                            UserProfileFieldsSdo.SegmentationGroups) && GroupsFieldSetting != null && GroupsFieldSetting.IsVisible)
                    {
                        string groupsSummary = string.Empty;
                        UserDetail?.SectionAdditionalInformation?.Informations.TryGetValue(
                            UserProfileFieldsSdo.SegmentationGroups, out groupsSummary);

                        if (!string.IsNullOrEmpty(groupsSummary))
                        {
                            // Semicolons become line breaks, one group per line: 'G1;G2' becomes
                            // 'G1\nG2'.
                            GroupsSummary = groupsSummary.Replace(';', '\n');
                        }
                    }
                }
            }

            // Shared by both branches. The registration date comes from the detail page's
            // additional information and is used only when its setting is visible. A missing or
            // empty string leaves the earlier text, and one that converts to the default DateTime
            // shows as empty.
            if (RegistrationDateFieldSetting != null &&
                RegistrationDateFieldSetting.IsVisible &&
                UserDetail?.SectionAdditionalInformation?.Informations != null &&
                UserDetail.SectionAdditionalInformation.Informations.ContainsKey(
                    UserProfileFieldsSdo.RegistrationDate))
            {
                string registrationDate = string.Empty;
                UserDetail.SectionAdditionalInformation.Informations.TryGetValue(
                    UserProfileFieldsSdo.RegistrationDate, out registrationDate);
                if (!string.IsNullOrEmpty(registrationDate))
                {
                    DateTime dateOfRegistration = registrationDate.ToDateTime();
                    RegistrationDateToDisplay = dateOfRegistration == new DateTime() ? string.Empty : dateOfRegistration.ToLongDateString();
                }
            }

            // MvvmCross SetProperty raises only when the value changes, so this notifies on the
            // first run only.
            UserProfileFieldsSettingsUpdated = true;
        }
        
        /// <summary>
        /// Fills rank, points, names and email from the own profile or the detail page. It then
        /// derives the chat, kudos and ShouldHide flags from the text just set, and finally the
        /// tree, social, badge and kudos sections.
        /// </summary>
        private async Task LoadUserProfile()
        {
            bool isPublicProfile =
                UserDetail?.SectionDetailGeneral?.UsrId != EltariaApp.Instance.CurrentUserProfile?.User?.Id;
            if (isPublicProfile)
            {
                await InitPublicProfile();
            }
            else
            {
                await InitMyProfile();
            }

            if (JobFieldSetting != null && JobFieldSetting.IsVisible && !string.IsNullOrEmpty(JobTitle))
            {
                // Appends the job title to the name, so 'Name' and 'Job' give 'Name  |  Job'.
                // InitMyProfile and InitPublicProfile reassign UserFullName before this line when
                // they find their data.
                UserFullName += "  |  " + JobTitle;
            }

            if (EltariaApp.Instance.CurrentCompanyParameters != null)
            {
                // Chat is offered only on another user's profile, with both company chat switches
                // on.
                this.ShouldDisplaySendChatMessage = EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled &&
                                                    !CanEditProfile &&
                                                    EltariaApp.Instance.CurrentCompanyParameters.IsPrivateChatEnabled && isPublicProfile;

                // Sending kudos needs the company switch, another user's profile, and DisplayKudos
                // from the content infos fetched here on each call. InitGeneralInfos may turn it
                // off again afterwards.
                CreateContentInfosSdo contenBase =
                    await UserService.Instance.GetCreateContentInfos(CancellationToken);
                this.ShouldDisplaySendKudos =
                    EltariaApp.Instance.CurrentCompanyParameters.IsKudosEnabled && !this.CanEditProfile &&
                    contenBase.DisplayKudos;
            }

            RankTitleLabel = MenuStrings.TxtMenuHeaderRankLabel.TrimEnd();
            // Each section hides when its text is null or empty, so the values set above decide
            // visibility.
            ShouldHideUserBioSection = string.IsNullOrEmpty(UserBio);
            ShouldHideUserMobileLayout = string.IsNullOrEmpty(Mobile);
            ShouldHideUserAddressLayout = string.IsNullOrEmpty(PostalAddress);
            ShouldHideUserCountryLayout = string.IsNullOrEmpty(CountrySummary);
            ShouldHideUserGroupsLayout = string.IsNullOrEmpty(GroupsSummary);
            ShouldHideUserWebsiteSection = string.IsNullOrEmpty(MyPersonnalWebsite);
            ShouldHideUserRegistrationSection = string.IsNullOrEmpty(RegistrationDateToDisplay);
            ShouldHideUserHiringDateSection = string.IsNullOrEmpty(HiringDate);
            ShouldHideUserBirthDateSection = string.IsNullOrEmpty(Birthdate);
            ShouldHideUserPronounSection = string.IsNullOrEmpty(Pronoun);

            InitGeneralInfos();
        }

        /// <summary>
        /// Reads from the app-wide CurrentUserProfile. With no profile or user it returns before
        /// touching any property.
        /// </summary>
        private async Task InitMyProfile()
        {
            if (EltariaApp.Instance.CurrentUserProfile == null ||
                      EltariaApp.Instance.CurrentUserProfile.User == null)
            {
                return;
            }

            PositionRankingLabel = EltariaApp.Instance.CurrentUserProfile.User.Rank.GetMenuHeaderPositionLabel();
            // A label of '-' counts as no rank. The rank shows only when the ranking setting
            // exists and is visible.
            if (!string.IsNullOrEmpty(PositionRankingLabel) && PositionRankingLabel != "-" && RankingFieldSetting != null &&
                RankingFieldSetting.IsVisible)
            {
                ShowRank = true;
            }
            else
            {
                ShowRank = false;
            }

            // An int's ToString is never empty, so here ShowPoints depends only on the points
            // setting.
            RankingPointsLabel = EltariaApp.Instance.CurrentUserProfile.User.Points.ToString();

            if (!string.IsNullOrEmpty(RankingPointsLabel) && PointsFieldSetting != null &&
                PointsFieldSetting.IsVisible)
            {
                ShowPoints = true;
            }
            else
            {
                ShowPoints = false;
            }

            await RaisePropertyChanged(() => ShowRankOrPoints);

            PointsTitleLabel = (EltariaApp.Instance.CurrentUserProfile.User.Points == 1
                ? MenuStrings.TxtMenuHeaderPoint
                : MenuStrings.TxtMenuHeaderPoints).TrimEnd();
            // Null first and last names become empty strings, while the display name is copied as
            // is.
            FirstName = EltariaApp.Instance.CurrentUserProfile.User.FirstName ?? string.Empty;
            LastName = EltariaApp.Instance.CurrentUserProfile.User.LastName ?? string.Empty;
            UserFullName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName;
            Pronoun = EltariaApp.Instance.CurrentUserProfile.Pronouns ?? string.Empty;
            // Dates are printed in the current culture's long format. A value for which
            // IsNotNullOrDefault is false shows as empty.
            HiringDate = EltariaApp.Instance.CurrentUserProfile.HiringDate.IsNotNullOrDefault()
                ? EltariaApp.Instance.CurrentUserProfile.HiringDate?.ToLongDateString()
                : string.Empty;
            Birthdate = EltariaApp.Instance.CurrentUserProfile.Birthday.IsNotNullOrDefault()
                ? EltariaApp.Instance.CurrentUserProfile.Birthday?.ToLongDateString()
                : string.Empty;
            EmailAddress = EltariaApp.Instance.CurrentUserProfile.User.Mail ?? string.Empty;
            // On the own profile, email display is treated as accepted. The mail section opens
            // when an address exists and its setting is visible.
            IsUserEmailDisplayAccepted = true;
            if (!string.IsNullOrEmpty(EmailAddress) && CanEditProfile && MailAddressFieldSetting != null &&
                MailAddressFieldSetting.IsVisible)
            {
                ShowUserMailSection = true;
            }

            // The own picture URL comes from the image CDN service at the small size. Other users'
            // pictures come from the detail page.
            CurrentProfilePicture = ImageCdnService.Instance.GetUserProfileImage(
                EltariaApp.Instance.CurrentUserProfile.User.Id,
                MediaSize.Small);
        }

        /// <summary>
        /// Reads from the fetched detail page. Without its general section nothing is set, and
        /// earlier values remain.
        /// </summary>
        private async Task InitPublicProfile()
        {
            if (UserDetail?.SectionDetailGeneral != null)
            {
                // A negative rank is clamped to 0 on the fetched object itself before the label is
                // built.
                if (UserDetail.SectionDetailGeneral.UserSummary?.Rank < 0)
                {
                    UserDetail.SectionDetailGeneral.UserSummary.Rank = 0;
                }

                // With no UserSummary the rank label and points text are null, so ShowRank and
                // ShowPoints both become false and the title takes the plural form.
                PositionRankingLabel = UserDetail.SectionDetailGeneral.UserSummary?.Rank.GetMenuHeaderPositionLabel();
                
                if (!string.IsNullOrEmpty(PositionRankingLabel) && PositionRankingLabel != "-" && RankingFieldSetting != null &&
                    RankingFieldSetting.IsVisible)
                {
                    ShowRank = true;
                }
                else
                {
                    ShowRank = false;
                }

                // Points here come from UserSummary.TotalPoints, not from the app-wide profile.
                RankingPointsLabel = UserDetail.SectionDetailGeneral.UserSummary?.TotalPoints.ToString();
                
                if (!string.IsNullOrEmpty(RankingPointsLabel) && PointsFieldSetting != null &&
                    PointsFieldSetting.IsVisible)
                {
                    ShowPoints = true;
                }
                else
                {
                    ShowPoints = false;
                }

                await RaisePropertyChanged(() => ShowRankOrPoints);
                
                PointsTitleLabel = (UserDetail.SectionDetailGeneral.UserSummary?.TotalPoints == 1
                    ? MenuStrings.TxtMenuHeaderPoint
                    : MenuStrings.TxtMenuHeaderPoints).TrimEnd();
                
                FirstName = UserDetail.SectionDetailGeneral.FirstName ?? string.Empty;
                LastName = UserDetail.SectionDetailGeneral.LastName ?? string.Empty;
                UserFullName = UserDetail.SectionDetailGeneral.DisplayName;
                Pronoun = UserDetail.SectionDetailGeneral.Pronouns ?? string.Empty;
                EmailAddress = UserDetail.SectionDetailGeneral.Email ?? string.Empty;
                IsUserEmailDisplayAccepted = UserDetail.SectionDetailGeneral.IsUserEmailDisplayAccepted;

                if (!string.IsNullOrEmpty(EmailAddress))
                {
                    // The address shows when the user accepts email display or the profile is
                    // editable, and the mail setting is visible.
                    if (UserDetail.SectionDetailGeneral.IsUserEmailDisplayAccepted || CanEditProfile)
                    {
                        if (MailAddressFieldSetting != null && MailAddressFieldSetting.IsVisible)
                        {
                            ShowUserMailSection = true;
                        }
                    }
                }

                CurrentProfilePicture = UserDetail.SectionDetailGeneral.Picture;
            }
        }

        /// <summary>
        /// Fills the tree, social account, badge and kudos sections from UserDetail. Each section
        /// is gated by a company parameter or a field setting.
        /// </summary>
        private void InitGeneralInfos()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters != null && EltariaApp.Instance.CurrentCompanyParameters.IsForestEnabled)
            {
                NumberOfTrees = UserDetail?.SectionTrees?.TreeCount != null
                    ? UserDetail.SectionTrees.TreeCount.ToString()
                    : "0";
                // When UserDetail or its trees section is null, the expression yields null and the
                // text falls back to '0'.
                StatCO2 = !string.IsNullOrEmpty(UserDetail?.SectionTrees?.CO2Tons.ToString())
                    ? UserDetail.SectionTrees.CO2Tons.ToString()
                    : "0";
                // Counts '0' and '1' take the singular label: 1 gives '1 ' plus TxtOneTreeTitle,
                // and 5 gives '5 ' plus TxtTreeTitle. The later ShouldShowForest = true still
                // stays false unless TreeFieldSetting is visible.
                if (NumberOfTrees == "0" || NumberOfTrees == "1")
                {
                    NumberOfTrees = $"{NumberOfTrees} {TxtOneTreeTitle}";
                }
                else
                {
                    NumberOfTrees = $"{NumberOfTrees} {TxtTreeTitle}";
                }

                StatCO2 = $"{StatCO2} {TxtCO2Title}";

                ShouldShowForest = true;
            }
            else
            {
                ShouldShowForest = false;
            }

            // Reassigned on every run, which also raises HasSocialNetworks. The public section
            // hides unless the setting is visible and there is at least one account.
            SectionSocialAccounts = UserDetail?.SectionListSocialAccounts;

            if (SocialNetworksFieldSetting != null && SocialNetworksFieldSetting.IsVisible)
            {
                if (SectionSocialAccounts?.Items == null || !SectionSocialAccounts.Items.Any())
                {
                    ShouldHidesSocialNetworkPublic = true;
                }
                else
                {
                    ShouldHidesSocialNetworkPublic = false;
                }
            }
            else
            {
                ShouldHidesSocialNetworkPublic = true;
            }

            // Badges need the badge setting to be visible. On another user's profile, that setting
            // keeps the server's IsVisible.
            if (BadgeFieldSetting != null && BadgeFieldSetting.IsVisible)
            {
                if (UserDetail?.SectionListBadge?.Items == null)
                {
                    ShowBadges = false;
                }
                else
                {
                    // Newest badges come first by AddDate, and the result is a List. When the
                    // items are null, Badges keeps its earlier content and only ShowBadges turns
                    // off.
                    Badges = new ObservableCollection<MyBadgeSdo>(UserDetail.SectionListBadge.Items).OrderByDescending(dt => dt.AddDate).ToList();
                    ShowBadges = Badges.Any() && BadgeFieldSetting.IsVisible;
                }
            }
            else
            {
                ShowBadges = false;
            }

            if (EltariaApp.Instance.CurrentCompanyParameters != null && EltariaApp.Instance.CurrentCompanyParameters.IsKudosEnabled)
            {
                if (UserDetail?.SectionKudos != null)
                {
                    // The view-model list and the raw list both come from the same items, and
                    // ShowKudos follows the raw list being non-empty. With kudos disabled for the
                    // company, sending kudos is also turned off, overriding LoadUserProfile.
                    UserKudos = UserDetail.SectionKudos.Items?.ToViewModels().ToList();
                    UserKudosLight = UserDetail.SectionKudos.Items?.ToList();
                    
                    this.ShowKudos = UserKudosLight?.Any() == true;
                }
                else
                {
                    this.ShowKudos = false;
                }
            }
            else
            {
                this.ShowKudos = false;
                this.ShouldDisplaySendKudos = false;
            }
        }

        /// <summary>
        /// Both tasks must already be complete, because Result is read directly. The available list
        /// fills AvailableContentLanguages and, through GetUserContentLanguages with the user's
        /// cultures, the ordered UserContentLanguages.
        /// </summary>
        private async Task LoadLanguagesData(Task<IEnumerable<OrderedLanguageSdo>> loadAvailableLanguages, Task<IEnumerable<OrderedUserContentCultureSdo>> loadUserLanguages)
        {
            AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(loadAvailableLanguages.Result.Safe());
            UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(
                loadAvailableLanguages.Result.Safe().GetUserContentLanguages(loadUserLanguages.Result).OrderBy(l=>l.Order));

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                // On iOS an extra empty entry is appended. Its Language is null, so the label loop
                // below skips it. The explicit raise is needed because Add does not pass through
                // the property setter.
                UserContentLanguages.Add(new OrderedLanguageSdo());
                await RaisePropertyChanged(() => UserContentLanguages);
            }

            string label = string.Empty;
            if (CanEditProfile)
            {
                if (UserContentLanguages != null)
                {
                    // On the own profile, labels come from the user's content languages.
                    for (int i = 0; i < UserContentLanguages.Count; i++)
                    {
                        if (UserContentLanguages[i].Language != null)
                        {
                            label = label + UserContentLanguages[i].Language.Label + ", ";
                        }
                    }
                }
            }
            else
            {
                if (UserDetail?.SectionDetailGeneral?.UserLanguages != null && UserContentLanguages != null)
                {
                    for (int i = 0; i < UserDetail?.SectionDetailGeneral?.UserLanguages.Count; i++)
                    {
                        // On another user's profile, each culture name in their UserLanguages is
                        // matched against the full available list. Names with no match are
                        // skipped.
                        var currentLanguajeUser = loadAvailableLanguages.Result.Safe().FirstOrDefault(lg =>
                            lg.Language.CultureName == UserDetail?.SectionDetailGeneral?.UserLanguages[i]);

                        if (currentLanguajeUser != null)
                        {
                            label = label + currentLanguajeUser.Language.Label + ", ";
                        }
                    }
                }
            }

            // Trims the trailing ', ': 'L1, L2, ' becomes 'L1, L2,' after the space trim and 'L1,
            // L2' after the comma trim. An empty label hides the layout only on another user's
            // profile.
            UserLanguagesLabel = !string.IsNullOrEmpty(label) ? label.TrimEnd(' ').TrimEnd(',') : string.Empty;
            if (string.IsNullOrEmpty(UserLanguagesLabel) && !CanEditProfile)
            {
                ShouldHideUserLanguageLayout = true;
            }
            else
            {
                ShouldHideUserLanguageLayout = false;
            }
            
        }
        
        /// <summary>
        /// Loads one feed page and replaces UserFeedItems with it, whereas LoadNext appends.
        /// forceRefresh clears the cursor first so the first page comes back; otherwise the stored
        /// cursor is sent. A null response leaves the feed, cursor and CanShowMore unchanged.
        /// Exceptions are logged and clear the loading flag.
        /// </summary>
        private async Task LoadUserFeed(Guid userId, string displayName, bool forceRefresh = false)
        {
            try
            {
                IsLoadingUserFeed = true;

                if (forceRefresh)
                {
                    CurrentContinuationToken = null;
                }

                UserFeedDataSdo items = await UserService.Instance.GetUserFeedAsync(userId, null, false, CurrentContinuationToken, CancellationToken, forceRefresh);
                if (items != null)
                {
                    CurrentContinuationToken = items.ContinuationToken;
                    CanShowMore = items.ShowMore;
                    UserFeedItems = new SocObservableCollection<UserFeedViewModel>(items.Items?.ToViewModels(displayName, userId));
                }
                
                // Runs after the feed is replaced, so the new items get their audio data updated.
                CheckAudioState();
                IsLoadingUserFeed = false;
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
                IsLoadingUserFeed = false;
            }
        }

        private void CheckAudioState()
        {
            // Asks each non-null feed item to update its audio data. With no feed loaded it does
            // nothing.
            List<UserFeedViewModel> posts = UserFeedItems.Safe().Where(m => m is not null).Cast<UserFeedViewModel>().ToList();
            if (posts.Safe().Any())
            {
                foreach (UserFeedViewModel postMoblockViewModel in posts)
                {
                    postMoblockViewModel.UpdateAudioDatas();
                }
            }
        }

        /// <summary>
        /// Runs only when Bonusly is enabled for the user, and InitializeLogic calls it only for
        /// the own profile. The config call and the points call run one after the other, and the
        /// menu appears only when both succeed.
        /// </summary>
        private async Task InitBonuslyProfile()
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.EnableBonuslyForUser)
            {
                var response = await BonusLyService.Instance.GetBonusLyUserProfileConfig(true);
                if (response.Success)
                {
                    // The limit text is a slash followed by the maximum; for example, MaxPoint 500
                    // gives '/500'.
                    TextBonuslyPointsLimit = "/" + response.MaxPoint;
                    ThresholdBonuslyPoint = response.ThresholdPoint;
                    BonuslyConfigFormattedTextDesc = response.FormattedTextBonuslyInformation;
                    var userInfoBonusly = await BonusLyService.Instance.GetUserPoints(true);
                    if (userInfoBonusly.Success)
                    {
                        PointsFromBonusly = userInfoBonusly.PointsFromBonusly;
                        PointsBonusly = userInfoBonusly.PointsFromEltaria;
                        ShoulShowBonuslyMenu = true;
                    }
                }
            }
        }
        #endregion
    }
}

/*
 * Drives the screen where the signed-in user edits their own profile, using MvvmCross commands and
 * property-change notifications. InitializeLogic loads the profile, the company's per-field
 * settings, content languages, phone regions and countries while _viewInit is true, which stops
 * the property setters from running CheckForChanges. It then calls CheckForChanges once to set the
 * starting state. After loading, each edited property reruns CheckForChanges, which compares the
 * view values with the stored settings to set SaveNeeded and to refresh the list of missing
 * mandatory fields. SaveProfileSettingsPreference validates the values, copies them into
 * CurrentUserProfile through SaveSettingsModifications and sends one settings request. Avatar
 * upload, phone confirmation and content-language changes call their services on their own,
 * outside that save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users.Context;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.UserGroup;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.DataObject.WebAPI.ApiResponses.UserProfile;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.Context;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.PhoneNumbers;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using UgcRes = Eltaria.Mobile.EmbeddedResources.Ugc;
using UserRes = Eltaria.Mobile.EmbeddedResources.User;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile.Edit
{
    /// <summary>
    /// Profile editor view model that also implements IRegistrationGroupPicker and
    /// ICancelImagePickingViewModel. DoChooseGroup, GetResizedImage, ClearProfileImage and the
    /// phone validators are public members next to the bound commands. DoBack closes the screen
    /// with a Result whose ShouldRefreshData copies DidSave.
    /// </summary>
    public class NewUserEditProfileViewModel
        : UserBase<NewUserEditProfileViewModel.Navigation, NewUserEditProfileViewModel.Result>, IRegistrationGroupPicker, ICancelImagePickingViewModel
    {
        /// <summary>
        /// Public forwarder to RaisePropertyChanged that returns its task. Some callers in this
        /// class await that task and others discard it.
        /// </summary>
        public Task SocRaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression) => RaisePropertyChanged(propertyExpression);
        /// <summary>
        /// MvvmCross calls Initialize after construction. All the loading lives in InitializeLogic,
        /// which also subscribes to the image gallery events.
        /// </summary>
        public override Task Initialize() => InitializeLogic();

        public string TxtRemoveProfileImageLabel => UserRes.TxtRemoveProfileImageLabel;
        /// <summary>
        /// Shows the name of the chosen country, or the prompt text when no country is chosen.
        /// Because this value is computed, the SelectedCountry setter raises a change for it
        /// explicitly.
        /// </summary>
        public string TxtSelectCountryLabel => SelectedCountry != null ? SelectedCountry.Name : UserRes.TxtSelectCountryLabel;

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Base teardown runs first. The gallery handlers are then detached, so a destroyed
            // screen no longer reacts to picked images.
            base.ViewDestroy(viewFinishing);
            OnViewDestroy();
        }

        /// <summary>
        /// Every command getter below builds a new command object each time it is read. The work is
        /// done by the matching private Do… methods. This one passes picked media to
        /// DoInitProfilePictureUploadCommand, which ignores a null sequence.
        /// </summary>
        public IMvxCommand<IEnumerable<MediaInfos>> InitProfilePictureUploadCommand => new MvxCommand<IEnumerable<MediaInfos>>(DoInitProfilePictureUploadCommand);
        public IMvxAsyncCommand ShowMediaDetailCommand => new MvxAsyncCommand(ShowMediaDetail);
        public IMvxCommand TakePictureCommand => new MvxCommand(DoTakePicture);
        public IMvxCommand ChangeProfileImageCommand => new MvxCommand(DoChangeProfileImageCommand);
        public IMvxCommand ToggleUserPictureEditCommand => new MvxCommand(DoToggleUserPictureEdit);
        public IMvxCommand ShowMediaChooserCommand => new MvxCommand(DoShowMediaChooser);
        public IMvxAsyncCommand SendPhoneValidationCodeCommand => new MvxAsyncCommand(DoSendPhoneValidationCode);
        public IMvxAsyncCommand<string> ConfirmPhoneNumberCommand => new MvxAsyncCommand<string>(DoConfirmPhoneNumber);
        public IMvxCommand<UploadImageViewModel> RemoveImageCommand => null;
        public IMvxAsyncCommand ShowSelectPreferedLanguagesCommand => new MvxAsyncCommand(DoShowSelectPreferedLanguages);
        public IMvxCommand<OrderedLanguageSdo> RemovePreferedLanguagesCommand => new MvxCommand<OrderedLanguageSdo>(DoRemovePreferedLanguage);
        public IMvxAsyncCommand<IEnumerable<OrderedLanguageSdo>> SavePreferredLanguagesCommand => new MvxAsyncCommand<IEnumerable<OrderedLanguageSdo>>(DoSavePreferredLanguages);
        public IMvxAsyncCommand BackCommand => new MvxAsyncCommand(DoBack);
        /// <summary>
        /// The property is declared as the non-generic IMvxCommand but is built as a generic
        /// command. The parameter bound to it must therefore be a
        /// CompanyUserRegistrationInfoViewModel.
        /// </summary>
        public IMvxCommand ChooseGroupCommand => new MvxCommand<CompanyUserRegistrationInfoViewModel>(DoChooseGroupCommand);
        /// <summary>
        /// Runs SaveProfileSettingsPreference. That method returns at once when SaveNeeded is false
        /// or when no company registration infos were loaded.
        /// </summary>
        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(SaveProfileSettingsPreference);
        public IMvxAsyncCommand ShowHiringDateTimePickerCommand => new MvxAsyncCommand(DoShowHiringDateTimePicker);
        public IMvxAsyncCommand ShowBirthDateTimePickerCommand => new MvxAsyncCommand(DoShowBirthDateTimePicker);
        public IMvxAsyncCommand ResetHiringDateTimePickerCommand => new MvxAsyncCommand(DoResetHiringDateTimePicker);
        public IMvxAsyncCommand ResetBirthDateTimePickerCommand => new MvxAsyncCommand(DoResetBirthDateTimePicker);
        public string TxtPronounLabel => UserRes.TxtPronounLabel;
        public string TxtHiringDateLabel => UserRes.TxtHiringDateLabel;
        public string TxtBirthDateLabel => UserRes.TxtBirthDateLabel;
        public string TxtFirstNameLabel => UserRes.TxtFirstNameLabel;
        public string TxtLastNameLabel => UserRes.TxtLastNameLabel;

        public string TxtSaveButton => UserRes.TxtSaveButton;
        public string TxtSendPhoneConfirmationButton => UserRes.TxtSendPhoneConfirmationButton;
        public string TxtDisplayLanguageChangedPopupLabel => UserRes.TxtDisplayLanguageChangedPopupLabel;

        /// <summary>
        /// Section headers are upper-cased with the invariant culture, so the result does not
        /// depend on the casing rules of the device locale.
        /// </summary>
        public string IdentityLabel => UserRes.IdentityLabel.ToUpperInvariant();
        public string JobLabel => UserRes.TxtJobTitleLabel;
        public string TxtPersonnalWebsiteLabel => UserRes.TxtPersonnalWebsiteLabel;
        public string TxtBiographyTitle => UserRes.TxtBiographyTitle;
        public string AddressLabelTitle => UserRes.TxtMyAddressTitle.ToUpperInvariant();
        public string AddressLabel => UserRes.TxtStreetLabel;
        public string CptAddressLabel => UserRes.TxtAddressSupplementLabel;
        public string CityAddressLabel => UserRes.TxtCityLabel;
        public string CountryAddressLabel => UserRes.TxtCountryLabel;
        public string ZipAddressLabel => UserRes.TxtZipCodeLabel;
        public string StateAddressLabel => UserRes.TxtStateLabel;
        public string OrganisationLabel => UserRes.OrganisationLabel;
        public string ApplicationLanguageLabel => UserRes.TxtDisplayLanguageLabel;
        public string PreferredLanguagesLabel => UserRes.TxtPreferedLanguagesLabel;
        public string PhoneNumberLabel => UserRes.TxtPhoneNumberLabel;
        public string TxtNumberValidationProcessTitle => UserRes.TxtNumberValidationProcessTitle;
        public string TxtNumberValidationProcessMessage => UserRes.TxtNumberValidationProcessMessage;
        public string TxtNumberValidationProcessSuccess => UserRes.TxtNumberValidationProcessSuccess;
        public string TxtNumberValidationProcessValidate => UserRes.TxtNumberValidationProcessValidate;
        public string TxtRecoveryTitleLabel => UserRes.TxtRecoveryTitleLabel;
        public string LanguageLabel => UserRes.TxtLanguagesLabel;

        /// <summary>
        /// Full avatar editing needs a setting that exists, is visible and is editable. When
        /// AvatarFieldSetting is null, all avatar editing is treated as off.
        /// </summary>
        public bool AvatarCanBeEdited => AvatarFieldSetting != null && AvatarFieldSetting.IsVisible && AvatarFieldSetting.IsEditable;
        /// <summary>
        /// Add-only mode: the setting allows editing when empty and the user has no picture yet.
        /// ShowMediaDetail uses this to skip the viewer and open the picker directly.
        /// </summary>
        public bool AvatarCanBeEditedAndEmpty => AvatarFieldSetting != null && AvatarFieldSetting.IsVisible && !HasProfilePicture && AvatarFieldSetting.IsEditableWhenEmpty;
        /// <summary>
        /// Example: visible, not editable, editable when empty, and HasProfilePicture false.
        /// AvatarCanBeEdited is false and AvatarCanBeEditedAndEmpty is true, so this property is
        /// false. Once a picture exists, both are false and this turns true. The AvatarFieldSetting
        /// setter raises all three.
        /// </summary>
        public bool AvatarEditionDisabled => !AvatarCanBeEdited && !AvatarCanBeEditedAndEmpty;

        /// <summary>
        /// With a null collection the lifted comparison null &gt; 1 is false. With a single
        /// remaining entry it is also false, so the last language is never offered for removal.
        /// </summary>
        public bool CanRemoveUserContentLanguages => UserContentLanguages?.Count > 1;
        public string SelectedUserContentLanguagesLabel => UserContentLanguages.GetSelectedUserContentLanguagesLabel();

        public string TitleView { get; set; }

        /// <summary>
        /// Every field setting of the user's company, as returned by FieldSettingsService.
        /// InitUserProfileFields picks one entry per field from this list with FirstOrDefault.
        /// </summary>
        private List<UserProfileFieldSettingsSdo> _profileFieldSettings = new List<UserProfileFieldSettingsSdo>();

        public List<UserProfileFieldSettingsSdo> ProfileFieldSettings
        {
            get => _profileFieldSettings;
            set => SetProperty(ref _profileFieldSettings, value);
        }

        /// <summary>
        /// Settings of visible fields that are mandatory but still empty. UpdateMandatoriesStates
        /// appends to this list. SaveSettingsModifications clears it and rebuilds it. A non-empty
        /// list after that rebuild stops the save request.
        /// </summary>
        private List<UserProfileFieldSettingsSdo> _profileFieldSettingsMandatories = new List<UserProfileFieldSettingsSdo>();

        public List<UserProfileFieldSettingsSdo> ProfileFieldSettingsMandatories
        {
            get => _profileFieldSettingsMandatories;
            set => SetProperty(ref _profileFieldSettingsMandatories, value);
        }

        /// <summary>
        /// Turned true at the end of InitUserProfileFields, after the visibility of every field has
        /// been decided.
        /// </summary>
        private bool _userProfileFieldsSettingsUpdated;

        public bool UserProfileFieldsSettingsUpdated
        {
            get => _userProfileFieldsSettingsUpdated;
            set => SetProperty(ref _userProfileFieldsSettingsUpdated, value);
        }

        /// <summary>
        /// The profile being edited, taken from EltariaApp.Instance.CurrentUserProfile during
        /// loading. SaveSettingsModifications writes accepted values into it. After a successful
        /// save it is assigned back as the app's current profile.
        /// </summary>
        private UserProfileSdo _currentUserProfile;

        public UserProfileSdo CurrentUserProfile
        {
            get => _currentUserProfile;
            set => SetProperty(ref _currentUserProfile, value);
        }

        /// <summary>
        /// True when an edited value differs from the stored one. CheckForChanges recomputes it,
        /// the date pickers set it directly, and a successful save clears it. A failed validation
        /// sets it back to true.
        /// </summary>
        private bool _saveNeeded;

        public bool SaveNeeded
        {
            get => _saveNeeded;
            set => SetProperty(ref _saveNeeded, value);
        }

        /// <summary>
        /// Set by InitPhoneNumber for a stored number that is not yet validated, and set again when
        /// the saved number changes. It is cleared after a successful confirmation or when the
        /// number is emptied.
        /// </summary>
        private bool _showConfirmPhoneNumberBtn;

        public bool ShowConfirmPhoneNumberBtn
        {
            get => _showConfirmPhoneNumberBtn;
            set => SetProperty(ref _showConfirmPhoneNumberBtn, value);
        }

        /// <summary>
        /// Set to true only after a successful profile save or after any attempt to save preferred
        /// languages. DoBack hands it to the caller as ShouldRefreshData.
        /// </summary>
        private bool _didSave;

        public bool DidSave
        {
            get => _didSave;
            set => SetProperty(ref _didSave, value);
        }

        /// <summary>
        /// Taken from the server flag during loading and again after a save. A successful upload
        /// sets it to true and ClearProfileImage sets it to false.
        /// </summary>
        private bool _hasProfilePicture;

        public bool HasProfilePicture
        {
            get => _hasProfilePicture;
            set => SetProperty(ref _hasProfilePicture, value);
        }

        private string _myPersonnalWebsite;

        public string MyPersonnalWebsite
        {
            get => _myPersonnalWebsite;
            set
            {
                if (_myPersonnalWebsite != value)
                {
                    SetProperty(ref _myPersonnalWebsite, value);
                    // Pattern shared by the text properties below. Assigning an equal value does
                    // nothing. While _viewInit is true, loading skips CheckForChanges for each
                    // assignment, and InitializeLogic runs it once at the end instead.
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _biography;

        public string Biography
        {
            get => _biography;
            set
            {
                if (_biography != value)
                {
                    SetProperty(ref _biography, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private UploadImageViewModel _currentProfilePicture;

        public UploadImageViewModel CurrentProfilePicture
        {
            get => _currentProfilePicture;
            // Unlike the text properties, this setter has no equality check. Every assignment
            // outside loading reruns CheckForChanges, including the one at the end of an upload
            // and the reset in ClearProfileImage.
            set
            {
                SetProperty(ref _currentProfilePicture, value);
                if (!_viewInit) CheckForChanges();
            }
        }

        private string _jobTitle;

        public string JobTitle
        {
            get => _jobTitle;
            set
            {
                if (_jobTitle != value)
                {
                    SetProperty(ref _jobTitle, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _firstName;

        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName != value)
                {
                    SetProperty(ref _firstName, value);
                    if (!_viewInit) CheckForChanges();
                }
            }

        }

        private string _lastName;

        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName != value)
                {
                    SetProperty(ref _lastName, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _pronoun;

        public string Pronoun
        {
            get => _pronoun;
            set
            {
                if (_pronoun != value)
                {
                    SetProperty(ref _pronoun, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _street;

        public string Street
        {
            get => _street;
            set
            {
                if (_street != value)
                {
                    SetProperty(ref _street, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _addressSupplement;

        public string AddressSupplement
        {
            get => _addressSupplement;
            set
            {
                if (_addressSupplement != value)
                {
                    SetProperty(ref _addressSupplement, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _city;

        public string City
        {
            get => _city;
            set
            {
                if (_city != value)
                {
                    SetProperty(ref _city, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _state;

        public string State
        {
            get => _state;
            set
            {
                if (_state != value)
                {
                    SetProperty(ref _state, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private string _zipCode;

        public string ZipCode
        {
            get => _zipCode;
            set
            {
                if (_zipCode != value)
                {
                    SetProperty(ref _zipCode, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private CountryViewModel _selectedCountry;

        public CountryViewModel SelectedCountry
        {
            get => _selectedCountry;
            set
            {
                // Returns early for the same instance, so no change is raised again. A new
                // selection also refreshes TxtSelectCountryLabel, which is computed from
                // SelectedCountry.
                if (_selectedCountry == value) return;
                SetProperty(ref _selectedCountry, value);
                RaisePropertyChanged(() => TxtSelectCountryLabel);
                if (!_viewInit) CheckForChanges();
            }
        }

        private string _currentCompanyName;

        public string CurrentCompanyName
        {
            get => _currentCompanyName;
            set => SetProperty(ref _currentCompanyName, value);
        }

        /// <summary>
        /// Snapshot of the selected group ids, keyed by top-level group id, taken in
        /// InitUserProfileFields. SelectedGroupsChanged compares the current selections against
        /// this snapshot.
        /// </summary>
        private IDictionary<Guid, IList<Guid>> _oldSelectedGroups;

        public IDictionary<Guid, IList<Guid>> OldSelectedGroups
        {
            get => _oldSelectedGroups;
            set => SetProperty(ref _oldSelectedGroups, value);
        }

        private IEnumerable<HierarchicalGroupSdo> _selectedGroups;

        public IEnumerable<HierarchicalGroupSdo> SelectedGroups
        {
            get => _selectedGroups;
            set => SetProperty(ref _selectedGroups, value);
        }

        private ObservableCollection<CountryViewModel> _countries;

        public ObservableCollection<CountryViewModel> Countries
        {
            get => _countries;
            set => SetProperty(ref _countries, value);
        }

        private string _recoveryMail;

        public string RecoveryMail
        {
            get => _recoveryMail;
            set
            {
                if (_recoveryMail != value)
                {
                    SetProperty(ref _recoveryMail, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        private bool _isAddressOrCountryEnabled;

        /// <summary>
        /// True when the postal address field or the country field is visible.
        /// InitUserProfileFields computes it after deciding both fields.
        /// </summary>
        public bool IsAddressOrCountryEnabled
        {
            get => _isAddressOrCountryEnabled;
            set => SetProperty(ref _isAddressOrCountryEnabled, value);
        }

        private IEnumerable<CompanyUserRegistrationInfoViewModel> _companyUserRegistrationInfos;

        public IEnumerable<CompanyUserRegistrationInfoViewModel> CompanyUserRegistrationInfos
        {
            get => _companyUserRegistrationInfos;
            set => SetProperty(ref _companyUserRegistrationInfos, value);
        }

        private bool _displayLanguageChanged;

        public bool DisplayLanguageChanged
        {
            get => _displayLanguageChanged;
            set => SetProperty(ref _displayLanguageChanged, value);
        }

        private LanguageSdo _selectedDisplayLanguage;

        public LanguageSdo SelectedDisplayLanguage
        {
            get => _selectedDisplayLanguage;
            set
            {
                // The setter reads value.CultureName, so assigning null throws. When the culture
                // differs, it is set through DefaultCulture's setter, which can mark the profile
                // as changed.
                if (DefaultCulture != value.CultureName)
                    DefaultCulture = value.CultureName;
                SetProperty(ref _selectedDisplayLanguage, value);
            }
        }

        private List<LanguageSdo> _displayLanguagesList;

        public List<LanguageSdo> DisplayLanguagesList
        {
            get => _displayLanguagesList;
            set
            {
                // Reassigning the same list instance is ignored.
                if (value == _displayLanguagesList)
                    return;

                SetProperty(ref _displayLanguagesList, value);
            }
        }

        private string _defaultCulture;

        /// <summary>
        /// Culture code that CheckForChanges compares with _userProfileSettings.DefaultCulture.
        /// SaveSettingsModifications writes it into the user settings and sets cultureChanged when
        /// it differs from the stored value.
        /// </summary>
        public string DefaultCulture
        {
            get => _defaultCulture;
            set
            {
                // No equality check here, so every assignment outside loading reruns
                // CheckForChanges.
                SetProperty(ref _defaultCulture, value);
                if (!_viewInit) CheckForChanges();
            }
        }

        private Guid? _profilePictureId;

        /// <summary>
        /// Id of the newly uploaded media. Null means there was no successful upload or the picture
        /// was cleared. The media gallery shows its delete label only while this has a value.
        /// </summary>
        public Guid? ProfilePictureId
        {
            get => _profilePictureId;
            set => SetProperty(ref _profilePictureId, value);
        }

        private bool _isUserPictureEditVisible;

        public bool IsUserPictureEditVisible
        {
            get => _isUserPictureEditVisible;
            set => SetProperty(ref _isUserPictureEditVisible, value);
        }

        private bool _isUploadInProgress;

        /// <summary>
        /// While true, ShowMediaDetail, the picture-change command and the take-picture command do
        /// nothing.
        /// </summary>
        public bool IsUploadInProgress
        {
            get => _isUploadInProgress;
            set => SetProperty(ref _isUploadInProgress, value);
        }

        private bool _isDisplayPhoneNumberCodeInput;

        /// <summary>
        /// Turned on when an SMS code was sent successfully and off when sending failed.
        /// </summary>
        public bool IsDisplayPhoneNumberCodeInput
        {
            get => _isDisplayPhoneNumberCodeInput;
            set => SetProperty(ref _isDisplayPhoneNumberCodeInput, value);
        }

        private string _phoneNumber;

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (_phoneNumber != value)
                {
                    SetProperty(ref _phoneNumber, value);
                    if (!_viewInit) CheckForChanges();
                }
            }
        }

        /// <summary>
        /// Gate for saving: while false, SaveProfileSettingsPreference shows an invalid-number
        /// toast and stops. InitPhoneNumber and UpdateAndValidatePhoneNumber set it.
        /// InitUserProfileFields forces it to true when the mobile field is not shown.
        /// </summary>
        public bool CanSavePhoneNumber;

        private string _phoneNumberRegionDigitPrefix;

        public string PhoneNumberRegionDigitPrefix
        {
            get => _phoneNumberRegionDigitPrefix;
            set
            {
                // Stores the value with a leading plus, so "33" becomes "+33". A null value gives
                // "+" alone, because concatenating null adds nothing. There is no equality check,
                // so a change is raised on every set.
                _phoneNumberRegionDigitPrefix = "+" + value;
                RaisePropertyChanged(() => PhoneNumberRegionDigitPrefix);
            }
        }

        private UserProfileFieldSettingsSdo _mobileFieldSetting;

        /// <summary>
        /// Each field-setting property from here on stays null unless InitUserProfileFields found
        /// the field enabled and chose to show it. The mandatory checks and
        /// SaveSettingsModifications skip any field whose setting is null.
        /// </summary>
        public UserProfileFieldSettingsSdo MobileFieldSetting
        {
            get => _mobileFieldSetting;
            set => SetProperty(ref _mobileFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _avatarFieldSetting;

        public UserProfileFieldSettingsSdo AvatarFieldSetting
        {
            get => _avatarFieldSetting;
            set
            {
                // AvatarCanBeEdited, AvatarCanBeEditedAndEmpty and AvatarEditionDisabled are
                // computed from this setting, so each is raised after it changes.
                SetProperty(ref _avatarFieldSetting, value);
                RaisePropertyChanged(() => AvatarCanBeEdited);
                RaisePropertyChanged(() => AvatarCanBeEditedAndEmpty);
                RaisePropertyChanged(() => AvatarEditionDisabled);
            }
        }

        private UserProfileFieldSettingsSdo _nameFieldSetting;

        public UserProfileFieldSettingsSdo NameFieldSetting
        {
            get => _nameFieldSetting;
            set => SetProperty(ref _nameFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _pronounFieldSetting;

        public UserProfileFieldSettingsSdo PronounFieldSetting
        {
            get => _pronounFieldSetting;
            set => SetProperty(ref _pronounFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _hiringDateFieldSetting;

        public UserProfileFieldSettingsSdo HiringDateFieldSetting
        {
            get => _hiringDateFieldSetting;
            set => SetProperty(ref _hiringDateFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _birthDateFieldSetting;

        public UserProfileFieldSettingsSdo BirthDateFieldSetting
        {
            get => _birthDateFieldSetting;
            set => SetProperty(ref _birthDateFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _jobFieldSetting;

        public UserProfileFieldSettingsSdo JobFieldSetting
        {
            get => _jobFieldSetting;
            set => SetProperty(ref _jobFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _postalAddressFieldSetting;

        public UserProfileFieldSettingsSdo PostalAddressFieldSetting
        {
            get => _postalAddressFieldSetting;
            set => SetProperty(ref _postalAddressFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _countryFieldSetting;

        public UserProfileFieldSettingsSdo CountryFieldSetting
        {
            get => _countryFieldSetting;
            set => SetProperty(ref _countryFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _segmentationGroupsFieldSetting;

        public UserProfileFieldSettingsSdo SegmentationGroupsFieldSetting
        {
            get => _segmentationGroupsFieldSetting;
            set => SetProperty(ref _segmentationGroupsFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _biographyFieldSetting;

        public UserProfileFieldSettingsSdo BiographyFieldSetting
        {
            get => _biographyFieldSetting;
            set => SetProperty(ref _biographyFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _websiteUrlFieldSetting;

        public UserProfileFieldSettingsSdo WebsiteUrlFieldSetting
        {
            get => _websiteUrlFieldSetting;
            set => SetProperty(ref _websiteUrlFieldSetting, value);
        }

        private UserProfileFieldSettingsSdo _recoveryMailFieldSetting;

        public UserProfileFieldSettingsSdo RecoveryMailFieldSetting
        {
            get => _recoveryMailFieldSetting;
            set
            {
                // The value is stored only when the company has trusted-user password recovery
                // turned on and the profile's user is a company trusted user. Otherwise the
                // previous value, null at first, is kept. CurrentUserProfile must be set before
                // this runs, since its User is read. A change is raised either way.
                if (EltariaApp.Instance.CurrentCompanyParameters != null
                    && EltariaApp.Instance.CurrentCompanyParameters.IsTrustedUserPasswordRecoveryEnabled
                    && CurrentUserProfile.User != null
                    && CurrentUserProfile.User.IsCompanyTrustedUser)
                    _recoveryMailFieldSetting = value;

                RaisePropertyChanged(() => RecoveryMailFieldSetting);
            }
        }

        private string _phoneNumberRegionCode;

        public string PhoneNumberRegionCode
        {
            get => _phoneNumberRegionCode;
            set
            {
                // _userProfileSettings must already be assigned, because the region is copied into
                // its PhoneCode. The digit prefix comes from the supported region with the same
                // code. With no match, FirstOrDefault returns the default tuple, whose null
                // DigitPrefix leaves the prefix as "+".
                _phoneNumberRegionCode = value;
                _userProfileSettings.PhoneCode = value;
                PhoneNumberRegionDigitPrefix = PhoneNumberSupportedRegions.FirstOrDefault(r => r.Region == _phoneNumberRegionCode).DigitPrefix;
                RaisePropertyChanged(() => PhoneNumberRegionCode);
            }
        }

        private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;
        public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
        {
            get => _availableContentLanguages;
            set => SetProperty(ref _availableContentLanguages, value);
        }

        private ObservableCollection<OrderedLanguageSdo> _userContentLanguages;
        public ObservableCollection<OrderedLanguageSdo> UserContentLanguages
        {
            get => _userContentLanguages;
            set
            {
                // The label and CanRemoveUserContentLanguages are computed from this collection,
                // so both are raised whenever it is replaced.
                SetProperty(ref _userContentLanguages, value);
                RaisePropertyChanged(() => SelectedUserContentLanguagesLabel);
                RaisePropertyChanged(() => CanRemoveUserContentLanguages);
            }
        }

        private DateTime _birthDate;
        public DateTime BirthDate
        {
            get => _birthDate;
            set
            {
                // Also refreshes the formatted label. DateTime's default value means "no date" for
                // the label, for the pickers and for the mandatory check.
                SetProperty(ref _birthDate, value);
                RaisePropertyChanged(() => OnlyBirthDateLabel);
                if (!_viewInit) CheckForChanges();
            }
        }

        private DateTime _hiringDate;
        public DateTime HiringDate
        {
            get => _hiringDate;
            set
            {
                SetProperty(ref _hiringDate, value);
                RaisePropertyChanged(() => OnlyHiringDateLabel);
                if (!_viewInit) CheckForChanges();
            }
        }

        /// <summary>
        /// Formats as two-digit day, abbreviated month name and four-digit year in the current UI
        /// culture. A default date shows the select-date prompt instead.
        /// </summary>
        public string OnlyHiringDateLabel => HiringDate != default
            ? HiringDate.ToString("dd MMM yyyy", System.Globalization.CultureInfo.CurrentUICulture)
            : UserRes.TxtUserSelectDate;

        public string OnlyBirthDateLabel => BirthDate != default
            ? BirthDate.ToString("dd MMM yyyy", System.Globalization.CultureInfo.CurrentUICulture)
            : UserRes.TxtUserSelectDate;

        /// <summary>
        /// Earliest UTC time at which another SMS code may be requested. Its default value lets the
        /// first request through.
        /// </summary>
        private DateTime SendValidationCodeTimeout;

        /// <summary>
        /// True only while InitializeLogic is loading. The setters read it to skip CheckForChanges
        /// during bulk assignment.
        /// </summary>
        private bool _viewInit;

        /// <summary>
        /// Set by SaveSettingsModifications when the display culture changed. After a successful
        /// save it triggers channel clearing and the language-changed notice.
        /// </summary>
        private bool cultureChanged;

        /// <summary>
        /// Stored settings that CheckForChanges uses as its baseline. It is assigned from the
        /// user's UserSettings during loading and again just before the save request.
        /// </summary>
        private UserProfileSettingsSdo _userProfileSettings;

        /// <summary>
        /// URL of the last uploaded picture, cleared by ClearProfileImage. The save writes it into
        /// UserSettings only when ProfilePictureId is also set.
        /// </summary>
        private string _profilePictureUrl;

        /// <summary>
        /// async void, so callers cannot await it and every failure is caught here and passed to
        /// ManageViewModelException. Only the first media item is used. A pick whose file name
        /// matches the current picture's media is ignored.
        /// </summary>
        private async void DoInitProfilePictureUpload(IEnumerable<MediaInfos> mediaInfos)
        {
            try
            {
                var mediaInfosInPlace = mediaInfos.Safe().FirstOrDefault();
                if (mediaInfosInPlace != null && !(CurrentProfilePicture?.MediaInfos != null && CurrentProfilePicture.MediaInfos.Filename == mediaInfosInPlace.Filename))
                {
                    //Set an empty profile image to relaunch the change if user don't end it
                    if (CurrentProfilePicture != null)
                        CurrentProfilePicture.Image = string.Empty;

                    var uploadViewModel = new UploadImageViewModel(this, mediaInfosInPlace, MediaStyleSdo.ProfileAvatar);
                    // The upload task starts before IsUploadInProgress is set. The image is capped
                    // at 3840 by 2160, the same limits GetResizedImage uses.
                    var openAndUploadTask = uploadViewModel.OpenAndUploadAsync(CancellationToken, UploadType.Ugc, null, maxWidth: 3840, maxHeight: 2160);

                    IsUploadInProgress = true;
                    try
                    {
                        // Upload failures are swallowed here. Whether anything is finalized
                        // afterwards depends only on MediaDescription having been set.
                        await openAndUploadTask;
                    }
                    catch (Exception) { }

                    try
                    {
                        if (uploadViewModel.MediaDescription != null)
                        {
                            // Finalization goes through the standard retry policy with fallback. A
                            // successful response that carries Media gives the profile-sized image
                            // URL and the media id. Any other response shows the response's
                            // MediaUrl and leaves ProfilePictureId null.
                            var uploadMediaResult = await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>()
                                .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(uploadViewModel.MediaDescription));

                            var mediaUrl = uploadMediaResult.Success && uploadMediaResult.Media != null
                                ? uploadMediaResult.Media.GetImageUrl(MediaSize.Profile)
                                : uploadMediaResult.MediaUrl;

                            ProfilePictureId = uploadMediaResult.Success && uploadMediaResult.Media != null ? uploadMediaResult.Media.Id : null as Guid?;
                            _profilePictureUrl = mediaUrl;

                            uploadViewModel.Image = mediaUrl;

                            // Assigning the upload view model reruns CheckForChanges. If its URL
                            // differs from the CDN profile image URL, SaveNeeded becomes true.
                            CurrentProfilePicture = uploadViewModel;

                            // HasProfilePicture turns true only when finalization succeeded and
                            // produced a non-empty URL. Otherwise it keeps its previous value.
                            if (CurrentProfilePicture != null && !string.IsNullOrEmpty((string)CurrentProfilePicture.Image) && uploadMediaResult.Success)
                            {
                                HasProfilePicture = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ManageViewModelException(ex);
                    }
                }

            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                // Runs whether an upload happened or not. The picture binding is refreshed and the
                // busy flag cleared even after a skipped or failed pick.
                await SocRaisePropertyChanged(() => CurrentProfilePicture);
                IsUploadInProgress = false;
            }

        }

        private async Task ShowMediaDetail()
        {
            // Ignored while an upload runs or when avatar editing is disabled. With no picture but
            // editing allowed when empty, there is nothing to view, so the picker opens directly.
            if (IsUploadInProgress || AvatarEditionDisabled) return;

            if (AvatarCanBeEditedAndEmpty)
            {
                ChangeProfileImageCommand.Execute();
                return;
            }

            // Opens the current picture full screen with a change label. A delete label is added
            // only when a new upload has an id. The result type then chooses between removing the
            // picture and picking a replacement.
            var mediaGalleryResult = await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(new MediaGalleryViewModel.Navigation(
                new List<UploadImageViewModel> { CurrentProfilePicture }, null,
                new MediaGalleryParametersBuilder()
                    .FullScreenOnly()
                    .ShowChangeLabel()
                    .ShowDeleteLabel(_profilePictureId.HasValue)
                    .ShowDownloadButton(false)
                    .Build()
            ));

            if (mediaGalleryResult.Type == MediaGalleryResultType.Deletion)
            {
                await ClearProfileImage();
            }
            else if (mediaGalleryResult.Type == MediaGalleryResultType.Change)
            {
                ChangeProfileImageCommand.Execute();
            }
        }

        private void DoChangeProfileImageCommand()
        {
            try
            {
                if (IsUploadInProgress)
                    return;

                IsUserPictureEditVisible = true;
                // && binds tighter than ||, so chooseSingleMedia is true on iOS below 14 and on
                // every Android device, and false on iOS 14 and later.
                var chooseSingleMedia = EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14 || EltariaApp.Instance.CurrentDevice.IsDroid;
                // The source type passed here is NewUserProfileViewModel.
                // ImageGalleryClientOnImagesChosenFromGallery reacts only to results tagged with
                // that type, so changing one requires changing the other.
                XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(NewUserProfileViewModel), false, chooseSingleMedia, false, 0L);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private void DoInitProfilePictureUploadCommand(IEnumerable<MediaInfos> mediaInfos)
        {
            if (mediaInfos != null)
            {
                DoInitProfilePictureUpload(mediaInfos);
            }
        }

        private void DoTakePicture()
        {
            if (IsUploadInProgress)
                return;

            // Same gallery call as DoChangeProfileImageCommand, but the third argument is fixed to
            // true and the edit panel is not opened. The results come back through the same event
            // handler.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(NewUserProfileViewModel), false, true, false, 0L);
        }

        private void DoToggleUserPictureEdit()
        {
            IsUserPictureEditVisible = !IsUserPictureEditVisible;
        }

        private async void DoShowMediaChooser()
        {
            // The chooser's result picks the camera or the gallery. A null result or any other
            // media type matches no case, so nothing happens.
            var result = await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(new MediaChooserViewModel.Navigation(isPost: false,
                hasPictures: true));

            switch (result?.Value)
            {
                case MediaType.TakePicture:
                    TakePictureCommand.Execute();
                    break;
                case MediaType.Pictures:
                    ChangeProfileImageCommand.Execute();
                    break;
            }
        }

        private async Task DoSendPhoneValidationCode()
        {
            try
            {
                // Rate limit: before SendValidationCodeTimeout, the request is refused with an
                // error toast. For example, a RetryTimeoutRequired of 60 blocks new sends for 60
                // seconds from the reply.
                if (DateTime.UtcNow > SendValidationCodeTimeout)
                {
                    // The code goes to the number stored on the app's current profile, not to the
                    // value being edited. With no stored number nothing is sent and no toast is
                    // shown.
                    if (!string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentUserProfile?.PhoneNumber))
                    {
                        var sendValidationCode = await UserProfileService.Instance.SendPhoneValidation(new SendPhoneValidationRequest
                        {
                            PhoneNumber = EltariaApp.Instance.CurrentUserProfile.PhoneNumber
                        });

                        if (sendValidationCode.RetryTimeoutRequired > 0)
                        {
                            SendValidationCodeTimeout = DateTime.UtcNow.AddSeconds(sendValidationCode.RetryTimeoutRequired);
                        }

                        // The code input appears only when the send succeeded. A failed send hides
                        // it and shows the validation error toast.
                        IsDisplayPhoneNumberCodeInput = sendValidationCode.Success ? true : false;
                        if (!IsDisplayPhoneNumberCodeInput)
                        {
                            ToastMessagingService.Instance.SendToast(
                                this,
                                ToastMessageType.Error,
                                CoreErrorCode.PhoneNumberValidationError,
                                MvxMsgToast.ToastLength.Long);
                        }
                    }
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Error,
                            CoreErrorCode.PhoneNumberValidationError,
                            MvxMsgToast.ToastLength.Long);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Error,
                    CoreErrorCode.PhoneNumberValidationError,
                    MvxMsgToast.ToastLength.Long);
            }
        }

        private async Task DoConfirmPhoneNumber(string code)
        {
            try
            {
                // Needs both a stored number and a non-blank code. Otherwise the command does
                // nothing.
                if (!string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentUserProfile?.PhoneNumber) && !string.IsNullOrWhiteSpace(code))
                {
                    var confirmPhoneNumber = await UserProfileService.Instance.ConfirmPhoneNumber(new ConfirmPhoneRequest
                    {
                        PhoneNumber = EltariaApp.Instance.CurrentUserProfile.PhoneNumber,
                        Code = code
                    });

                    if (confirmPhoneNumber.Success)
                    {
                        // The app profile is marked as validated before the phone save. If the
                        // save fails, an error toast is shown and the method returns before the
                        // context update.
                        EltariaApp.Instance.CurrentUserProfile.IsPhoneNumberValidated = true;
                        var savePhone = await UserProfileService.Instance.SaveUserPhone(new SavePhoneRequest
                        {
                            PhoneNumber = EltariaApp.Instance.CurrentUserProfile.PhoneNumber,
                            PhoneCode = EltariaApp.Instance.CurrentUserProfile.PhoneCode,
                            PhoneValidated = true
                        });

                        if (!savePhone.Success)
                        {
                            ToastMessagingService.Instance.SendToast(
                                this,
                                ToastMessageType.Error,
                                CoreErrorCode.PhoneNumberValidationError,
                                MvxMsgToast.ToastLength.Long);
                            return;
                        }
                        else
                        {
                            ToastMessagingService.Instance.SendToast(
                                this,
                                ToastMessageType.Success,
                                TxtNumberValidationProcessSuccess,
                                MvxMsgToast.ToastLength.Long);
                        }
                        // Reached only after both the confirmation and the phone save succeed. The
                        // user context is updated and the confirm button is hidden.
                        await UserContextService.Instance.UpdateUserContext();
                        ShowConfirmPhoneNumberBtn = false;
                    }
                    else
                    {
                        ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Error,
                            CoreErrorCode.PhoneNumberConfirmationError,
                            MvxMsgToast.ToastLength.Long);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Error,
                    CoreErrorCode.PhoneNumberConfirmationError,
                    MvxMsgToast.ToastLength.Long);
            }
        }

        private async Task DoShowSelectPreferedLanguages()
        {
            try
            {
                // On Android a separate screen edits and reorders the whole list. The result
                // replaces UserContentLanguages and is saved only when it reports a change.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    var selectedPreferredLanguage = await NavigationService.Instance.Navigate<SelectPreferedLanguagesViewModel, SelectPreferedLanguagesViewModel.Navigation, SelectPreferedLanguagesResult>(new SelectPreferedLanguagesViewModel.Navigation(UserContentLanguages, AvailableContentLanguages));
                    if (selectedPreferredLanguage != null && selectedPreferredLanguage.HasChanged)
                    {
                        UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(selectedPreferredLanguage.Languages);
                        await DoSavePreferredLanguages(selectedPreferredLanguage.Languages);
                    }
                }
                else
                {
                    // Other platforms add one language at a time. The entry with no Language,
                    // added on iOS during loading, is left out, and languages already chosen are
                    // removed from the offer by matching CultureName.
                    var userLanguages = UserContentLanguages
                        .Where(l => l.Language != null)
                        .ToList();

                    var currentlySelected = AvailableContentLanguages
                        .Where(l => userLanguages.Any(ul => ul.Language.CultureName == l.Language.CultureName))
                        .ToList();

                    var selectedPreferredLanguage = await NavigationService.Instance.Navigate<SelectLanguagesViewModel, SelectLanguagesViewModel.Navigation, SelectLanguagesResult>(
                        new SelectLanguagesViewModel.Navigation(AvailableContentLanguages.Except(currentlySelected)));

                    if (selectedPreferredLanguage != null)
                    {
                        // The new entry takes Order = Count - 1, computed before the add. Example:
                        // en(0), fr(1) and the empty entry give Count 3, so the new language gets
                        // 2. After the add Count is 4 and the empty entry gets 3, so the sort
                        // keeps it last.
                        UserContentLanguages.Add(new OrderedLanguageSdo
                        {
                            Language = selectedPreferredLanguage.Languages.Except(UserContentLanguages).FirstOrDefault()?.Language,
                            Order = UserContentLanguages.Count - 1
                        });

                        var textToSpeech = UserContentLanguages.FirstOrDefault(l => l.Language == null);
                        if (textToSpeech != null)
                        {
                            textToSpeech.Order = UserContentLanguages.Count - 1;
                        }

                        UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(
                            UserContentLanguages.OrderBy(l => l.Order));

                        // Only entries with a Language are saved, because DoSavePreferredLanguages
                        // reads Language.CultureName of each one. Any failure in this method is
                        // swallowed without a toast.
                        await DoSavePreferredLanguages(UserContentLanguages.Where(l => l.Language != null));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void DoRemovePreferedLanguage(OrderedLanguageSdo language)
        {
            // Removes the entry locally only; this method sends nothing to the server. A null
            // collection or an item not in the list is ignored.
            if (UserContentLanguages?.Contains(language) ?? false)
            {
                UserContentLanguages.Remove(language);
                this.SocRaisePropertyChanged(() => UserContentLanguages);
            }
        }

        private Task DoBack()
        {
            // Closes this screen and reports through ShouldRefreshData whether a save took place.
            return NavigationService.Instance
                .Close(this, new Result { ShouldRefreshData = DidSave });
        }

        private void DoChooseGroupCommand(CompanyUserRegistrationInfoViewModel info)
        {
            // Opens the modal group chooser with the groups of the tapped company and passes this
            // view model as the picker. DoChooseGroup applies a choice to every company that owns
            // the group.
            XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, info.Groups);
        }

        public async Task DoShowHiringDateTimePicker()
        {
            // Opens on the current hiring date, or on today when none is set. Only a non-default
            // result that differs is applied. SaveNeeded is then forced on, although the setter
            // already ran CheckForChanges, and the mandatory list is refreshed again.
            var currentlySelected = HiringDate != default ? HiringDate : DateTime.Today;
            var hiringDate = await UgcHelper.ShowDateTimePickers(currentlySelected, currentlySelected.TimeOfDay);
            if (hiringDate != default && hiringDate != HiringDate)
            {
                HiringDate = hiringDate;
                SaveNeeded = true;
                UpdateMandatoriesStates();
            }
        }

        public async Task DoShowBirthDateTimePicker()
        {
            // Same flow as the hiring date picker, applied to BirthDate.
            var currentlySelected = BirthDate != default ? BirthDate : DateTime.Today;
            var birthDate = await UgcHelper.ShowDateTimePickers(currentlySelected, currentlySelected.TimeOfDay);
            if (birthDate != default && birthDate != BirthDate)
            {
                BirthDate = birthDate;
                SaveNeeded = true;
                UpdateMandatoriesStates();
            }
        }

        public async Task DoResetHiringDateTimePicker()
        {
            // Resetting to the default value makes the label show the select-date prompt. Outside
            // loading, the setter reruns the change check, so a mandatory date is reported as
            // missing again.
            HiringDate = default;
        }

        public async Task DoResetBirthDateTimePicker()
        {
            // Same as the hiring reset, for BirthDate.
            BirthDate = default;
        }

        private async Task InitUserProfileFields()
        {
            try
            {
                #region Avatar Field
                // Rule for every field below: it is shown only if its setting exists, is enabled,
                // and is editable, editable when empty, or already holds a value. IsVisible is
                // then set on the setting object and the setting is stored. Otherwise the property
                // stays null and the rest of the class treats the field as hidden.
                var avatarFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Avatar);
                if (avatarFieldSettings != null && avatarFieldSettings.IsEnabled)
                {
                    // Reads CurrentProfilePicture.Image as a string, so InitializeLogic must
                    // create CurrentProfilePicture before calling this method.
                    if (avatarFieldSettings.IsEditable || avatarFieldSettings.IsEditableWhenEmpty || !string.IsNullOrWhiteSpace((string)CurrentProfilePicture.Image))
                    {

                        avatarFieldSettings.IsVisible = true;
                        AvatarFieldSetting = avatarFieldSettings;
                    }
                }
                #endregion
                #region Name Field
                var nameFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Name);
                if (nameFieldSettings != null && nameFieldSettings.IsEnabled)
                {
                    // Either a first name or a last name is enough to show a read-only name field.
                    if (nameFieldSettings.IsEditable || nameFieldSettings.IsEditableWhenEmpty || !string.IsNullOrWhiteSpace(LastName) || !string.IsNullOrWhiteSpace(FirstName))
                    {

                        nameFieldSettings.IsVisible = true;
                        NameFieldSetting = nameFieldSettings;
                    }
                }
                #endregion
                #region Pronoun Field
                var pronounFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Pronouns);
                if (pronounFieldSettings != null && pronounFieldSettings.IsEnabled)
                {
                    if (pronounFieldSettings.IsEditable || pronounFieldSettings.IsEditableWhenEmpty || !string.IsNullOrWhiteSpace(Pronoun))
                    {

                        pronounFieldSettings.IsVisible = true;
                        PronounFieldSetting = pronounFieldSettings;
                    }
                }
                #endregion
                #region HiringDate Field
                var hiringDateFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.HiringDate);
                if (hiringDateFieldSettings != null && hiringDateFieldSettings.IsEnabled)
                {
                    if (hiringDateFieldSettings.IsEditable || hiringDateFieldSettings.IsEditableWhenEmpty || HiringDate != default)
                    {
                        hiringDateFieldSettings.IsVisible = true;
                        HiringDateFieldSetting = hiringDateFieldSettings;
                    }
                }
                #endregion
                #region BirthDate Field
                var birthDateFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Birthday);
                if (birthDateFieldSettings != null && birthDateFieldSettings.IsEnabled)
                {
                    if (birthDateFieldSettings.IsEditable || birthDateFieldSettings.IsEditableWhenEmpty || BirthDate != default)
                    {
                        birthDateFieldSettings.IsVisible = true;
                        BirthDateFieldSetting = birthDateFieldSettings;
                    }
                }
                #endregion
                #region Job Field
                var jobFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.JobTitle);
                if (jobFieldSettings != null && jobFieldSettings.IsEnabled)
                {
                    // Reads _userProfileSettings.JobTitle, not JobTitle: InitializeLogic assigns
                    // the JobTitle property only after this method has run.
                    if (jobFieldSettings.IsEditable || jobFieldSettings.IsEditableWhenEmpty ||
                        !string.IsNullOrWhiteSpace(_userProfileSettings.JobTitle))
                    {
                        jobFieldSettings.IsVisible = true;
                        JobFieldSetting = jobFieldSettings;
                    }
                }
                #endregion
                #region Mobile Field
                var phoneNumberFieldSetting = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Mobile);
                // The mobile field reads the PhoneNumber property, which InitPhoneNumber assigns
                // later in InitializeLogic. When the field is not shown, CanSavePhoneNumber is set
                // to true so the hidden number never blocks saving.
                if (phoneNumberFieldSetting != null && phoneNumberFieldSetting.IsEnabled &&
                    (phoneNumberFieldSetting.IsEditable || phoneNumberFieldSetting.IsEditableWhenEmpty ||
                     !string.IsNullOrWhiteSpace(PhoneNumber)))
                {
                    phoneNumberFieldSetting.IsVisible = true;
                    MobileFieldSetting = phoneNumberFieldSetting;
                }
                else
                {
                    CanSavePhoneNumber = true;
                }
                #endregion
                #region Address Field
                var addressFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.PostalAddress);
                if (addressFieldSettings != null && addressFieldSettings.IsEnabled)
                {
                    // Any one non-empty address part is enough to show a read-only address field.
                    // These view properties are assigned later in InitializeLogic, after this
                    // method returns.
                    if (addressFieldSettings.IsEditable || addressFieldSettings.IsEditableWhenEmpty ||
                        !string.IsNullOrWhiteSpace(Street) || !string.IsNullOrWhiteSpace(AddressSupplement) ||
                        !string.IsNullOrWhiteSpace(City) || !string.IsNullOrWhiteSpace(State) ||
                        !string.IsNullOrWhiteSpace(ZipCode))
                    {
                        addressFieldSettings.IsVisible = true;
                        PostalAddressFieldSetting = addressFieldSettings;
                    }
                }
                #endregion
                #region Country Field
                var countryFieldSettings = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Country);
                if (countryFieldSettings != null && countryFieldSettings.IsEnabled)
                {
                    // The country check reads the country code on the profile's address directly,
                    // so a null Address counts as no value.
                    if (countryFieldSettings.IsEditable || countryFieldSettings.IsEditableWhenEmpty ||
                        !string.IsNullOrWhiteSpace(CurrentUserProfile.Address?.CountryCode))
                    {
                        countryFieldSettings.IsVisible = true;
                        CountryFieldSetting = countryFieldSettings;
                    }
                }
                #endregion
                // Computed only after both the address and country blocks, since it reads the
                // settings they may have set.
                IsAddressOrCountryEnabled = (PostalAddressFieldSetting != null && PostalAddressFieldSetting.IsVisible) || (CountryFieldSetting != null && CountryFieldSetting.IsVisible);
                #region Segmentation Field
                // Considered only when there are company registration infos. Inside, the final
                // Any() is therefore always true, so an enabled segmentation setting is always
                // shown.
                if (CompanyUserRegistrationInfos.Any())
                {
                    var segmentationFieldSetting = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.SegmentationGroups);
                    if (segmentationFieldSetting != null && segmentationFieldSetting.IsEnabled)
                    {
                        if (segmentationFieldSetting.IsEditable || segmentationFieldSetting.IsEditableWhenEmpty || CompanyUserRegistrationInfos.Any())
                        {
                            segmentationFieldSetting.IsVisible = true;
                            SegmentationGroupsFieldSetting = segmentationFieldSetting;
                            // Rebuilds the group baseline. The user's groups are loaded, and for
                            // each company info the groups under its top-level groups become
                            // SelectedGroups, with their ids recorded under the info's top-level
                            // group id. Dictionary.Add throws on a repeated key; the outer catch
                            // would only log that and skip the remaining fields.
                            OldSelectedGroups.Clear();
                            var groups = await ProfileGroupsService.Instance.GetUserGroups(false);
                            foreach (var companyUserRegistrationInfoViewModel in CompanyUserRegistrationInfos)
                            {
                                companyUserRegistrationInfoViewModel.SelectedGroups =
                                    new ObservableCollection<SelectedRegistrationGroupViewModel>(
                                        groups.Safe().Where(g => g
                                                .IsInsideTopLevelGroups(
                                                    companyUserRegistrationInfoViewModel.Groups
                                                        .Safe()
                                                        .ToList()))
                                            .ToViewModels(
                                                companyUserRegistrationInfoViewModel));
                                OldSelectedGroups.Add(companyUserRegistrationInfoViewModel.TopLevelGroup.Id,
                                    companyUserRegistrationInfoViewModel.SelectedGroups
                                        .Select(g => g.Group.Id).ToList());
                            }
                        }
                    }
                }
                #endregion
                #region Biography Field
                var biographyFieldSetting = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.Biography);
                if (biographyFieldSetting != null && biographyFieldSetting.IsEnabled)
                {
                    // Reads the app profile's Biography, because the Biography property is
                    // assigned only after this method in InitializeLogic.
                    if (biographyFieldSetting.IsEditable || biographyFieldSetting.IsEditableWhenEmpty || !string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentUserProfile?.Biography))
                    {
                        biographyFieldSetting.IsVisible = true;
                        BiographyFieldSetting = biographyFieldSetting;
                    }
                }
                #endregion
                #region WebsiteUrl Field
                var websiteUrlFieldSetting = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.WebsiteUrl);
                if (websiteUrlFieldSetting != null && websiteUrlFieldSetting.IsEnabled)
                {
                    if (websiteUrlFieldSetting.IsEditable || websiteUrlFieldSetting.IsEditableWhenEmpty ||
                        !string.IsNullOrWhiteSpace(_userProfileSettings.WebsiteUrl))
                    {
                        websiteUrlFieldSetting.IsVisible = true;
                        WebsiteUrlFieldSetting = websiteUrlFieldSetting;
                    }
                }
                #endregion
                #region RecoveryMail Field
                var recoveryMailFieldSetting = ProfileFieldSettings.FirstOrDefault(stgs => stgs.Field == UserProfileFieldsSdo.RecoveryMail);
                if (recoveryMailFieldSetting != null && recoveryMailFieldSetting.IsEnabled)
                {
                    // Also requires the app profile's user to be a company trusted user. The
                    // RecoveryMailFieldSetting setter adds a further check on the company
                    // parameters before it stores the value.
                    if (recoveryMailFieldSetting.IsEditable || recoveryMailFieldSetting.IsEditableWhenEmpty || !string.IsNullOrWhiteSpace(_userProfileSettings.RecoveryEmail))
                    {
                        if (EltariaApp.Instance.CurrentUserProfile.User.IsCompanyTrustedUser)
                        {
                            recoveryMailFieldSetting.IsVisible = true;
                            RecoveryMailFieldSetting = recoveryMailFieldSetting;
                        }
                    }
                }
                #endregion

                UserProfileFieldsSettingsUpdated = true;

                // Runs the mandatory check once every field setting is known.
                UpdateMandatoriesStates();
            }
            catch (Exception e)
            {
                // Failures are only logged. Fields not reached keep null settings and stay hidden.
                AppLogger.Instance.TrackException(e);
            }


        }

        /// <summary>
        /// Appends the setting of each visible, mandatory field whose value is empty. It never
        /// removes entries; SaveSettingsModifications clears and rebuilds the list before a save. A
        /// null setting means a hidden field, which is never counted.
        /// </summary>
        private void UpdateMandatoriesStates()
        {
            if (AvatarFieldSetting != null)
            {
                // The avatar counts as missing when there is no picture object, when its image
                // string is blank, or when HasProfilePicture is false.
                if (AvatarFieldSetting.IsMandatory &&
                    (CurrentProfilePicture == null || string.IsNullOrWhiteSpace((string)CurrentProfilePicture.Image) ||
                    !HasProfilePicture))
                    ProfileFieldSettingsMandatories.Add(AvatarFieldSetting);
            }

            if (NameFieldSetting != null)
            {
                // A mandatory name needs both the first name and the last name filled in.
                if (NameFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(FirstName) || string.IsNullOrWhiteSpace(LastName)))
                    ProfileFieldSettingsMandatories.Add(NameFieldSetting);
            }

            if (PronounFieldSetting != null)
            {
                if (PronounFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(Pronoun)))
                    ProfileFieldSettingsMandatories.Add(PronounFieldSetting);
            }

            if (HiringDateFieldSetting != null)
            {
                if (HiringDateFieldSetting.IsMandatory && HiringDate == default)
                    ProfileFieldSettingsMandatories.Add(HiringDateFieldSetting);
            }

            if (BirthDateFieldSetting != null)
            {
                if (BirthDateFieldSetting.IsMandatory && BirthDate == default)
                    ProfileFieldSettingsMandatories.Add(BirthDateFieldSetting);
            }

            if (JobFieldSetting != null)
            {
                if (JobFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(JobTitle)))
                    ProfileFieldSettingsMandatories.Add(JobFieldSetting);
            }

            if (MobileFieldSetting != null)
            {
                if (MobileFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(PhoneNumber)))
                    ProfileFieldSettingsMandatories.Add(MobileFieldSetting);
            }

            if (WebsiteUrlFieldSetting != null)
            {
                if (WebsiteUrlFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(MyPersonnalWebsite)))
                    ProfileFieldSettingsMandatories.Add(WebsiteUrlFieldSetting);
            }

            if (RecoveryMailFieldSetting != null)
            {
                if (RecoveryMailFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(RecoveryMail)))
                    ProfileFieldSettingsMandatories.Add(RecoveryMailFieldSetting);
            }

            if (PostalAddressFieldSetting != null)
            {
                // A mandatory address needs a street, a city and a zip code. The supplement and
                // the state are optional.
                if (PostalAddressFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(Street) || string.IsNullOrWhiteSpace(City) || string.IsNullOrWhiteSpace(ZipCode)))
                    ProfileFieldSettingsMandatories.Add(PostalAddressFieldSetting);
            }

            if (CountryFieldSetting != null)
            {
                // A mandatory country needs a selection whose country code is not blank.
                if (CountryFieldSetting.IsMandatory &&
                    (SelectedCountry == null || string.IsNullOrWhiteSpace(SelectedCountry?.Country?.Code)))
                    ProfileFieldSettingsMandatories.Add(CountryFieldSetting);
            }

            if (SegmentationGroupsFieldSetting != null)
            {
                // Selected groups are counted across all companies together. A mandatory
                // segmentation field is missing only when no group at all is selected.
                var selectedGroups = new List<HierarchicalGroupSdo>();
                foreach (var companyUserRegistrationInfoViewModel in CompanyUserRegistrationInfos)
                {
                    foreach (var groupViewModel in companyUserRegistrationInfoViewModel.SelectedGroups)
                    {
                        selectedGroups.Add(groupViewModel.Group);
                    }
                }

                if (SegmentationGroupsFieldSetting.IsMandatory && selectedGroups.Count == 0)
                    ProfileFieldSettingsMandatories.Add(SegmentationGroupsFieldSetting);
            }

            if (BiographyFieldSetting != null)
            {
                if (BiographyFieldSetting.IsMandatory &&
                    (string.IsNullOrWhiteSpace(Biography)))
                    ProfileFieldSettingsMandatories.Add(BiographyFieldSetting);
            }

            // Raised without awaiting, so bindings refresh the list of missing fields.
            this.SocRaisePropertyChanged(() => ProfileFieldSettingsMandatories);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
        }

        /// <summary>
        /// Supported regions as (Region, DigitPrefix, Country) tuples. The first load fills the
        /// list from PhoneNumbersService, and later loads reuse it.
        /// </summary>
        public List<(string Region, string DigitPrefix, string Country)> PhoneNumberSupportedRegions = new List<(string Region, string DigitPrefix, string Country)>();

        public NewUserEditProfileViewModel()
        {
            // The display language list is taken from UserProfileService when the view model is
            // built, before Initialize runs.
            DisplayLanguagesList = UserProfileService.Instance.DisplayLanguagesList;
        }

        public void OnViewDestroy()
        {
            UnregisterEvents();
        }

        private void RegisterEvents()
        {
            // Unsubscribes first, so a repeated initialization does not attach the handlers twice.
            UnregisterEvents();

            XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;
        }

        private void UnregisterEvents()
        {
            // Clears the client's subscriptions, then removes this view model's two handlers
            // explicitly.
            XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
        }

        public async Task InitializeLogic()
        {
            // Gallery events are hooked before loading starts, so they are attached even if
            // loading fails or returns early.
            RegisterEvents();

            try
            {
                IsUserPictureEditVisible = false;
                // _viewInit turns off the per-setter change checks for the whole load. The finally
                // block clears it together with the busy flags, including on the early return
                // below.
                IsLoading = IsBusy = _viewInit = true;
                OldSelectedGroups = new Dictionary<Guid, IList<Guid>>();

                CurrentUserProfile = EltariaApp.Instance.CurrentUserProfile;

                // Without a profile and a user nothing else is loaded. The finally block still
                // clears the flags.
                if (CurrentUserProfile == null || CurrentUserProfile.User == null)
                    return;

                DefaultCulture = CurrentUserProfile.User.UserSettings.DefaultCulture;

                HasProfilePicture = CurrentUserProfile.User.HasProfilePicture;

                // Starts from the CDN profile image URL, the same URL CheckForChanges compares
                // against, so an untouched picture does not count as a change.
                CurrentProfilePicture = new UploadImageViewModel(this, ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id), MediaStyleSdo.ProfileAvatar);

                var userCompaniesRegistrationInfoSdos = await ProfileGroupsService.Instance.GetCompanyGroups();
                // Each company info gets CheckForChanges as a callback, so group edits rerun the
                // change check.
                CompanyUserRegistrationInfos =
                    new ObservableCollection<CompanyUserRegistrationInfoViewModel>(
                        userCompaniesRegistrationInfoSdos.Safe().Select(g => g.ToViewModel(this, CheckForChanges)));

                if (!PhoneNumberSupportedRegions.Any())
                {
                    PhoneNumberSupportedRegions = PhoneNumbersService.Instance.GetSupportedRegions();
                }

                TitleView = UserRes.TxtGeneralInfoTitle;

                // Null names and pronouns become empty strings.
                FirstName = CurrentUserProfile.User.FirstName ?? string.Empty;
                LastName = CurrentUserProfile.User.LastName ?? string.Empty;
                Pronoun = CurrentUserProfile.Pronouns ?? string.Empty;
                HiringDate = CurrentUserProfile.HiringDate ?? default;
                BirthDate = CurrentUserProfile.Birthday ?? default;
                // Must be assigned before PhoneNumberRegionCode is set below, because that setter
                // writes into this object.
                _userProfileSettings = CurrentUserProfile.User.UserSettings;

                // Field settings are fetched with a forced refresh. Visibility is decided here,
                // before the languages, job title, phone number, address and country below are
                // assigned. Rules that read those view properties see the values they held before
                // this point.
                var settings = await FieldSettingsService.Instance.GetUserPrivacyFieldSettings(EltariaApp.Instance.CurrentUserProfile.User.CompanyId, CancellationToken, forceRefresh: true);
                if (settings != null && settings.Success)
                {
                    ProfileFieldSettings = settings.Settings;
                    await InitUserProfileFields();
                }

                var loadAvailableLanguages = UserService.Instance.AvailableContentLanguages(CancellationToken);
                var loadUserLanguages = UserService.Instance.CurrentUserContentLanguages(CancellationToken);

                // Both language lists load in parallel. Reading .Result afterwards does not block,
                // since both tasks have completed.
                await Task.WhenAll(loadAvailableLanguages, loadUserLanguages);

                AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(loadAvailableLanguages.Result.Safe());
                // Matches the user's saved languages against the available ones and sorts them by
                // Order.
                UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(loadAvailableLanguages.Result.Safe().GetUserContentLanguages(loadUserLanguages.Result).OrderBy(l => l.Order));

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // On iOS an entry with no Language is appended. The picker flow keeps this
                    // entry last and leaves it out when saving.
                    UserContentLanguages.Add(new OrderedLanguageSdo());
                    await this.SocRaisePropertyChanged(() => UserContentLanguages);
                }

                // Picks the display language entry that matches DefaultCulture. Its setter may
                // replace DefaultCulture with that language's CultureName.
                SelectedDisplayLanguage = UserHelper.GetUserCurrentLanguageSdo(DefaultCulture, UserProfileService.Instance.DisplayLanguagesList);

                //Keep default culture available for clear cache afterwards
                DefaultCulture = SelectedDisplayLanguage.ShortId;

                // The chained assignment gives the baseline and the property the same job title,
                // so loading it does not register as a change.
                _userProfileSettings.JobTitle = JobTitle = CurrentUserProfile.JobTitle ?? string.Empty;
                Biography = CurrentUserProfile.Biography;
                MyPersonnalWebsite = _userProfileSettings.WebsiteUrl;
                RecoveryMail = _userProfileSettings.RecoveryEmail;

                // Region choice, in order: a number starting with "+" gives its own region;
                // otherwise the stored PhoneCode is used; then the address country; then the UI
                // language; then the first supported region.
                if (CurrentUserProfile.PhoneNumber != null && CurrentUserProfile.PhoneNumber.StartsWith("+"))
                {
                    PhoneNumberRegionCode = PhoneNumbersService.Instance.GetRegionCodeForExistingNumber(CurrentUserProfile.PhoneNumber);
                }
                else if (EltariaApp.Instance.CurrentUserProfile?.PhoneCode != null)
                {
                    // Uses the stored phone code; a null code becomes an empty string.
                    PhoneNumberRegionCode = EltariaApp.Instance.CurrentUserProfile?.PhoneCode != null ? EltariaApp.Instance.CurrentUserProfile?.PhoneCode : string.Empty;
                }
                if (string.IsNullOrWhiteSpace(PhoneNumberRegionCode))
                {
                    if (!string.IsNullOrWhiteSpace(CurrentUserProfile.Address?.CountryCode))
                    {
                        // Uses the country code of the profile's address as the phone region.
                        PhoneNumberRegionCode = CurrentUserProfile.Address.CountryCode;
                    }
                    else if (PhoneNumberSupportedRegions.Exists(sr => sr.Region == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant()))
                    {

                        // The two-letter name of the UI language is upper-cased and tried as a
                        // region, so a French UI gives "FR". It is used only when that region is
                        // supported.
                        PhoneNumberRegionCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
                    }
                    else
                    {
                        // Falls back to the first supported region. With an empty list this yields
                        // null and the prefix becomes "+".
                        PhoneNumberRegionCode = PhoneNumberSupportedRegions.FirstOrDefault().Region;
                    }
                }

                if (!string.IsNullOrWhiteSpace(PhoneNumberRegionCode))
                {
                    // Writes the chosen region back to both the app profile and the edited
                    // profile.
                    EltariaApp.Instance.CurrentUserProfile.PhoneCode = CurrentUserProfile.PhoneCode = PhoneNumberRegionCode;
                }

                // Runs after the region is known, because it strips the region's digit prefix from
                // the stored number.
                InitPhoneNumber();

                // The baseline address is reset, then replaced by the profile's address when one
                // exists. Each part becomes an empty string instead of null in both the baseline
                // and the view properties, so CheckForChanges sees no difference.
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

                var countries = await UserService.Instance.GetActiveCountries(CancellationToken);

                // Active countries are sorted by name. A null reply gives an empty collection.
                Countries = countries != null ? new ObservableCollection<CountryViewModel>(countries.ToViewModels().OrderBy(ctr => ctr.Name)) : new ObservableCollection<CountryViewModel>();
                if (Countries != null && CurrentUserProfile.Address != null)
                {
                    if (!string.IsNullOrWhiteSpace(CurrentUserProfile.Address?.CountryCode))
                    {
                        // The stored country is matched by code. On a match, the baseline code is
                        // set from the selection, so both compare equal.
                        var filtered = Countries.FirstOrDefault(c => c.Country?.Code == CurrentUserProfile.Address?.CountryCode);
                        if (filtered != null)
                        {
                            SelectedCountry = filtered;
                            _userProfileSettings.Address.CountryCode = SelectedCountry.Country.Code;
                        }
                    }
                }

                // Called directly, so it runs even though _viewInit is still true. It sets the
                // initial SaveNeeded and fills the mandatory list.
                CheckForChanges();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsLoading = IsBusy = _viewInit = false;
            }

        }

        private void InitPhoneNumber()
        {
            // True when the profile is missing, its number is null, or the extension reports the
            // number as empty. A number that is null or whitespace lets saving proceed and stops
            // here.
            if (CurrentUserProfile?.PhoneNumber?.IsNullOrEmpty() != false)
            {
                _userProfileSettings.PhoneNumber = PhoneNumber = CurrentUserProfile.PhoneNumber ?? string.Empty;
                if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    CanSavePhoneNumber = true;
                    return;
                }
            }

            // The full stored number is validated against the chosen region before the prefix is
            // removed.
            var isValidated = PhoneNumbersService.Instance.IsValidPhoneNumber(CurrentUserProfile.PhoneNumber, PhoneNumberRegionCode);
            // Example: stored "+33612" with prefix "+33" gives PhoneNumber "612". A number that
            // does not start with the prefix is kept whole.
            if (!string.IsNullOrWhiteSpace(PhoneNumberRegionDigitPrefix) && CurrentUserProfile.PhoneNumber.StartsWith(PhoneNumberRegionDigitPrefix))
            {
                _userProfileSettings.PhoneNumber = PhoneNumber = CurrentUserProfile.PhoneNumber.Remove(0, PhoneNumberRegionDigitPrefix.Length) ?? string.Empty;
            }
            else
            {
                _userProfileSettings.PhoneNumber = PhoneNumber = CurrentUserProfile.PhoneNumber ?? string.Empty;
            }

            CanSavePhoneNumber = isValidated;

            // An invalid but non-empty number shows a warning and leaves CanSavePhoneNumber false,
            // so saving is refused until the number is fixed.
            if (!isValidated)
            {
                if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    CanSavePhoneNumber = true;
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Warning,
                            UserRes.TxtInvalidPhoneNumber,
                            MvxMsgToast.ToastLength.Long);
                }
            }

            // The confirm button appears only when a number exists, it is not yet validated, and
            // the company has SMS alerts turned on.
            if (!string.IsNullOrWhiteSpace(PhoneNumber) && !EltariaApp.Instance.CurrentUserProfile.IsPhoneNumberValidated &&
                EltariaApp.Instance.CurrentCompanyParameters.IsSMSAlertsEnabled)
            {
                ShowConfirmPhoneNumberBtn = true;
            }
        }

        public bool UpdateAndValidatePhoneNumber(string phoneNumber)
        {
            // An empty number is accepted unless the mobile field is among the missing mandatory
            // fields. In that case saving is blocked.
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                if (ProfileFieldSettingsMandatories?.FirstOrDefault(stg => stg.Field == UserProfileFieldsSdo.Mobile) != null)
                {
                    CanSavePhoneNumber = false;
                    return false;
                }
                CanSavePhoneNumber = true;
                return true;
            }

            // The region prefix is joined to the local part for validation. For example, "+33" and
            // "612" are checked as "+33612" in the chosen region.
            var isValidated = PhoneNumbersService.Instance.IsValidPhoneNumber(PhoneNumberRegionDigitPrefix + phoneNumber, PhoneNumberRegionCode);
            CanSavePhoneNumber = isValidated;
            return isValidated;
        }

        /// <summary>
        /// Whether the number is valid, in international form or for the given region (the phone
        /// numbers service's rule).
        /// </summary>
        public bool IsValidPhoneNumber(string phoneNumber, string defaultRegion = "")
        {
            return PhoneNumbersService.Instance.IsValidPhoneNumber(phoneNumber, defaultRegion);
        }

        private void CheckForChanges()
        {
            // Only a string Image is compared. Any other value compares as an empty string.
            string profilePictureUrl = string.Empty;
            if (CurrentProfilePicture != null && CurrentProfilePicture.Image is string image)
            {
                profilePictureUrl = image;
            }

            // With no baseline loaded yet there is nothing to compare, so no save is offered.
            if (_userProfileSettings == null)
            {
                SaveNeeded = false;
                return;
            }

            // Null stored dates become DateTime's default, which equals an unset date picker.
            var birthdayUserSettings = _userProfileSettings.Birthday.GetValueOrDefault();
            var hiringDateUserSettings = _userProfileSettings.HiringDate.GetValueOrDefault();

            // Names and biography are compared with the app's current profile. The other values
            // are compared with _userProfileSettings, groups with the snapshot, and the picture
            // with the CDN URL. Any one difference makes SaveNeeded true.
            SaveNeeded = FirstName != EltariaApp.Instance.CurrentUserProfile?.User?.FirstName
                     || LastName != EltariaApp.Instance.CurrentUserProfile?.User?.LastName
                     || PhoneNumber != _userProfileSettings?.PhoneNumber
                     || JobTitle != _userProfileSettings?.JobTitle
                     || SelectedGroupsChanged()
                     || profilePictureUrl != ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id)
                     || _userProfileSettings?.Address?.Street != Street
                     || _userProfileSettings?.Address?.City != City
                     || _userProfileSettings?.Address?.Additional != AddressSupplement
                     || _userProfileSettings?.Address?.State != State
                     || _userProfileSettings?.Address?.ZipCode != ZipCode
                     || _userProfileSettings?.Address?.CountryCode != SelectedCountry?.Country?.Code
                     || _userProfileSettings?.DefaultCulture != DefaultCulture
                     || RecoveryMail != _userProfileSettings.RecoveryEmail
                     || MyPersonnalWebsite != _userProfileSettings.WebsiteUrl
                     || Biography != EltariaApp.Instance.CurrentUserProfile?.Biography
                     || Pronoun != _userProfileSettings.Pronouns
                     || HiringDate != hiringDateUserSettings
                     || BirthDate != birthdayUserSettings;

            // The mandatory list is refreshed after every change check.
            UpdateMandatoriesStates();
        }

        private void ImageGalleryClientOnImagesChosenFromGallery(object sender,
            MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            // Any completed pick closes the edit panel.
            IsUserPictureEditVisible = false;

            //To be able to take a picture and crop afterwards
            if (imageChosenFromGalleryEventArgs.ViewModelSourceType == typeof(NewUserProfileViewModel))
            {
                //Handle iOS crop
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // On iOS the picked media are passed to RequestProfileImageCrop subscribers
                    // instead of being uploaded. On other platforms the upload starts at once.
                    RequestProfileImageCrop?.Invoke(this, imageChosenFromGalleryEventArgs.MediasInfos);
                }
                else
                {
                    DoInitProfilePictureUpload(imageChosenFromGalleryEventArgs.MediasInfos);
                }
            }
        }

        /// <summary>
        /// Public handler field invoked with the picked media on iOS. When it has no subscriber,
        /// the iOS pick is dropped.
        /// </summary>
        public EventHandler<IEnumerable<MediaInfos>> RequestProfileImageCrop;

        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
            // A cancelled picker just closes the edit panel.
            IsUserPictureEditVisible = false;
        }

        public async Task<ResizedImage> GetResizedImage(MediaInfos infos)
        {
            // Uses the same 3840 by 2160 cap as the upload in DoInitProfilePictureUpload.
            return await XService.Instance.UploadClient.GetResizedImage(infos, false, maxUploadWidth: 3840, maxUploadHeight: 2160);
        }

        public async Task<bool> ClearProfileImage()
        {
            // Asks for confirmation with the remove-picture label and the confirm and cancel
            // buttons.
            var result = await
                   NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, BoolResult>(
                       new GenericConfirmRemoveViewModel.Navigation(TxtRemoveProfileImageLabel,
                           EmbeddedResources.Ui.TxtConfirmLabel, EmbeddedResources.Ui.TxtCancelLabel, false, true));

            // On confirmation the uploaded URL and id are dropped and the picture goes back to the
            // CDN profile image. The save then has no new picture to write.
            if (result != null && result.Value)
            {
                _profilePictureUrl = null;
                ProfilePictureId = null;

                CurrentProfilePicture = new UploadImageViewModel(this, ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile?.User?.Id), MediaStyleSdo.ProfileAvatar);
                HasProfilePicture = false;
            }

            // Returns whether the user confirmed. A null dialog result counts as no.
            return result != null && result.Value;
        }

        public void DoChooseGroup(HierarchicalGroupExtendedSdo group)
        {
            // Each company that owns the group applies the choice. Every company is copied into a
            // new list.
            var items = new List<CompanyUserRegistrationInfoViewModel>();
            foreach (var company in CompanyUserRegistrationInfos.Safe())
            {
                if (company.Groups.Safe().Contains(group))
                {
                    company.DoChooseGroup(group);
                }

                items.Add(company);
            }

            // Assigning a new list instance raises the property change, so bindings redraw every
            // company.
            CompanyUserRegistrationInfos = items;
        }

        private bool SelectedGroupsChanged()
        {
            // Different counts mean a change. Equal counts compare the set differences both ways.
            // Example: old [A,B] and current [B,C] give {A} and {C}, so the groups changed. Except
            // removes duplicates, so old [A,A] against current [A,B] still reports B.
            List<Guid> currentGroupIds = CompanyUserRegistrationInfos.Safe().SelectMany(c => c.SelectedGroups).Select(sg => sg.Group.Id).ToList();
            List<Guid> oldGroupIds = OldSelectedGroups.Safe().Values.SelectMany(g => g).ToList();
            if (currentGroupIds.Count != oldGroupIds.Count)
            {
                return true;
            }
            var oldGroupIdsNotContained = oldGroupIds.Except(currentGroupIds);
            var currentGroupIdsNotContained = currentGroupIds.Except(oldGroupIds);
            if (oldGroupIdsNotContained.Count() == 0 && currentGroupIdsNotContained.Count() == 0)
            {
                return false;
            }

            // Reached only when at least one difference set is non-empty, so this always returns
            // true.
            return oldGroupIdsNotContained.Union(currentGroupIdsNotContained).Any();
        }

        /// <summary>
        /// Depth-first search by id. The top group itself matches first, then each child in order.
        /// Returns null when nothing matches.
        /// </summary>
        public HierarchicalGroupExtendedSdo FindGroup(HierarchicalGroupExtendedSdo topGroup, Guid groupToFind)
        {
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

                // Recurses only into children that have children. Children must not be null.
                if (child.Children.Any())
                {
                    var foundGroup = FindGroup(child, groupToFind);
                    if (foundGroup != null)
                    {
                        return foundGroup;
                    }
                }
            }

            return null;
        }

        private async Task SaveProfileSettingsPreference()
        {
            try
            {
                // Busy flags are set before the checks. Every early return below still passes
                // through the finally block, which clears them.
                IsBusy = IsLoading = true;

                if (!SaveNeeded || CompanyUserRegistrationInfos == null)
                    return;

                // An invalid phone number stops the save before any value is copied.
                if (!CanSavePhoneNumber)
                {
                    ToastMessagingService.Instance.SendToast(
                            this,
                            ToastMessageType.Error,
                            UserRes.TxtInvalidPhoneNumber,
                            MvxMsgToast.ToastLength.Long);
                    return;
                }


                // Both flags are reset before this save attempt.
                DisplayLanguageChanged = false;
                DidSave = false;

                // Used for saving new Profile pictures.
                if (_profilePictureUrl != null)
                {
                    // A new picture is written only when both its URL and its media id exist.
                    if (ProfilePictureId != null)
                    {
                        CurrentUserProfile.User.UserSettings.ProfilePictureUrl = _profilePictureUrl;
                        CurrentUserProfile.User.UserSettings.ProfilePictureId = ProfilePictureId;
                    }
                }

                // A string Image that differs from the stored profile image becomes the new photo
                // URL. A null Image, or a non-string Image with no new id, clears the photo. Each
                // case also resets the cached image date and publishes a profile-changed message.
                if (CurrentProfilePicture.Image is string)
                {
                    if ((string)CurrentProfilePicture.Image != ImageCdnService.Instance.GetMyProfileImage())
                    {
                        CurrentUserProfile.User.PhotoUrl = (string)CurrentProfilePicture.Image;
                        PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                        EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                    }
                }
                else if (CurrentProfilePicture.Image == null)
                {
                    CurrentUserProfile.User.PhotoUrl = null;
                    PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                }
                else if (ProfilePictureId == null)
                {
                    CurrentUserProfile.User.PhotoUrl = null;
                    PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
                }

                // Reset here; SaveSettingsModifications sets it again if the culture changed.
                cultureChanged = false;

                // Every company needs its required groups. The warning lists the missing group
                // names, joined with commas.
                if (!CompanyUserRegistrationInfos.AreValid(out var unselectedGroupNames))
                {
                    var errorLabel = EnumCodes.GetCoreError(CoreErrorCode.CoreRegistrationGroupNotSelected);
                    var finalLabel = string.Join(", ", unselectedGroupNames);
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Warning,
                        errorLabel + finalLabel,
                        MvxMsgToast.ToastLength.Long);
                    return;
                }

                // A failed recovery email or website check has already shown its toast. The save
                // stays pending.
                if (!SaveSettingsModifications())
                {
                    DidSave = false;
                    SaveNeeded = true;
                    return;
                }

                // SaveSettingsModifications has already copied the accepted values into
                // CurrentUserProfile. Here the request is skipped and a missing-fields toast is
                // shown.
                if (ProfileFieldSettingsMandatories != null && ProfileFieldSettingsMandatories.Any())
                {
                    await this.SocRaisePropertyChanged(() => ProfileFieldSettingsMandatories);
                    DidSave = false;
                    SaveNeeded = true;
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Success,
                        UserRes.TxtUserProfilSavedMissingFieldsLabel,
                        MvxMsgToast.ToastLength.Long);
                    return;
                }

                // The baseline is repointed to the settings about to be sent, so later change
                // checks compare against them.
                _userProfileSettings = CurrentUserProfile.User.UserSettings;

                var success = await UserProfileService.Instance.SaveUserProfileSettingsAsync(
                    new SaveUserSettingsRequest
                    {
                        UserProfileSettings = _userProfileSettings,
                        CompanyUserRegistrationInfoValues = CompanyUserRegistrationInfos.ToCompanyUserRegistrationInfoValues()
                    },
                    CancellationToken);

                if (success)
                {
                    // On success the edited profile becomes the app's current profile.
                    EltariaApp.Instance.CurrentUserProfile = CurrentUserProfile;
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Success,
                        UserRes.TxtUserProfilSavedLabel,
                        MvxMsgToast.ToastLength.Long);

                    // The user context is reloaded and the picture flag refreshed. The cached
                    // image date is reset and GetMyProfileImage is called without using its
                    // result. Listeners then get a profile-changed message.
                    await UserContextService.Instance.LoadUserContext();
                    HasProfilePicture = EltariaApp.Instance.CurrentUserProfile.User.HasProfilePicture;
                    PreferencesService.Instance.MyProfileImageCachedUtcDate = DateTime.MinValue;
                    ImageCdnService.Instance.GetMyProfileImage();
                    EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));

                    // A changed display culture clears the channels. Android shows a notice
                    // dialog; other platforms set DisplayLanguageChanged for the view.
                    if (cultureChanged)
                    {
                        await ChannelsService.Instance.ClearChannels();

                        if (EltariaApp.Instance.CurrentDevice.IsDroid)
                        {
                            await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation>(new GenericConfirmRemoveViewModel.Navigation(TxtDisplayLanguageChangedPopupLabel,
                                          EmbeddedResources.Ui.TxtOkLabel, null, false, true));
                        }
                        else
                        {
                            DisplayLanguageChanged = true;
                        }

                    }
                }
                else
                {
                    // A failed request shows an unknown-error toast and returns before DidSave is
                    // set.
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Error,
                        ApiErrorCode.UnknownError,
                        MvxMsgToast.ToastLength.Long);
                    return;
                }

                AppLogger.Instance.TrackEvent("UserProfileSaved");
                DidSave = true;
                SaveNeeded = false;
            }
            catch (Exception ex)
            {
                // Exceptions are turned into an API error code for the toast and then logged.
                ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Error,
                         EltariaApiErrorCodeHelper.GetApiErrorCode(ex),
                        MvxMsgToast.ToastLength.Long);

                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        private bool SaveSettingsModifications()
        {
            // Raised before the clear, then the list is rebuilt from scratch below.
            this.SocRaisePropertyChanged(() => ProfileFieldSettingsMandatories);
            ProfileFieldSettingsMandatories.Clear();

            // Without user settings the method returns false and changes nothing.
            if (CurrentUserProfile.User.UserSettings == null || CurrentUserProfile == null)
                return false;


            // Recovery email: mandatory and empty is listed; empty or a valid email is saved;
            // anything else shows an error and stops the whole save.
            if (RecoveryMailFieldSetting != null)
            {
                if (RecoveryMailFieldSetting.IsMandatory && string.IsNullOrEmpty(RecoveryMail))
                {
                    ProfileFieldSettingsMandatories.Add(RecoveryMailFieldSetting);
                }
                else if (string.IsNullOrWhiteSpace(RecoveryMail) || RecoveryMail.IsEmail())
                {
                    // Stored in lower case. An empty value is stored as an empty string.
                    RecoveryMail = !string.IsNullOrWhiteSpace(RecoveryMail) ? RecoveryMail.ToLowerInvariant() : string.Empty;
                    CurrentUserProfile.User.UserSettings.RecoveryEmail = CurrentUserProfile.RecoveryEmail = RecoveryMail;
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Error,
                        UserRes.TxtInvalidEmailRecoveryTitle,
                        MvxMsgToast.ToastLength.Long);
                    return false;
                }
            }
            if (WebsiteUrlFieldSetting != null)
            {
                // Website: mandatory and empty is listed; empty clears it. Otherwise the
                // lower-cased value must match a pattern that needs an http or https scheme and a
                // dotted host. A failed match shows an error and stops the save.
                if (WebsiteUrlFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(MyPersonnalWebsite))
                {
                    ProfileFieldSettingsMandatories.Add(WebsiteUrlFieldSetting);
                }
                else if (string.IsNullOrWhiteSpace(MyPersonnalWebsite))
                {
                    CurrentUserProfile.User.UserSettings.WebsiteUrl = CurrentUserProfile.WebsiteUrl = string.Empty;
                }
                else if (Regex.Match(MyPersonnalWebsite.ToLowerInvariant(), @"(http|https):\/\/([\w\-_]+(?:(?:\.[\w\-_]+)+))([\w\-\.,@?^=% &amp;:/~\+#]*[\w\-\@?^=%&amp;/~\+#])?").Success)
                {
                    CurrentUserProfile.User.UserSettings.WebsiteUrl = CurrentUserProfile.WebsiteUrl = MyPersonnalWebsite.ToLowerInvariant();
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Error,
                        UgcRes.TxtUgcLinkInvalid,
                        MvxMsgToast.ToastLength.Long);
                    return false;
                }
            }
            // Ensures an address object exists before the address fields are written below.
            if (CurrentUserProfile.Address == null)
            {
                CurrentUserProfile.Address = new UserAddressSdo();
            }
            if (NameFieldSetting != null)
            {
                if (NameFieldSetting.IsMandatory && (string.IsNullOrWhiteSpace(FirstName) || string.IsNullOrWhiteSpace(LastName)))
                {
                    ProfileFieldSettingsMandatories.Add(NameFieldSetting);
                }
                else
                {
                    CurrentUserProfile.User.FirstName = CurrentUserProfile.User.UserSettings.FirstName = FirstName;
                    CurrentUserProfile.User.LastName = CurrentUserProfile.User.UserSettings.LastName = LastName;
                }
            }

            // A non-blank culture that differs from the stored one is written and flags
            // cultureChanged for the post-save steps.
            if (!string.IsNullOrWhiteSpace(DefaultCulture) && CurrentUserProfile.User.UserSettings.DefaultCulture != DefaultCulture)
            {
                if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.DefaultCulture = CurrentUserProfile.User.UserSettings.DefaultCulture = DefaultCulture;
                }

                cultureChanged = true;
            }

            if (PronounFieldSetting != null)
            {
                // Rule for the fields below: a mandatory empty field is listed and not written.
                // Any other value is copied into both the user settings and the profile.
                if (PronounFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(Pronoun))
                {
                    ProfileFieldSettingsMandatories.Add(PronounFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.Pronouns = CurrentUserProfile.Pronouns = Pronoun;
                }
            }

            if (HiringDateFieldSetting != null)
            {
                // Here a date that the IsMinOrDefault extension reports counts as empty.
                if (HiringDateFieldSetting.IsMandatory && HiringDate.IsMinOrDefault())
                {
                    ProfileFieldSettingsMandatories.Add(HiringDateFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.HiringDate = CurrentUserProfile.HiringDate = HiringDate;
                }
            }

            if (BirthDateFieldSetting != null)
            {
                if (BirthDateFieldSetting.IsMandatory && BirthDate.IsMinOrDefault())
                {
                    ProfileFieldSettingsMandatories.Add(BirthDateFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.Birthday = CurrentUserProfile.Birthday = BirthDate;
                }
            }

            if (JobFieldSetting != null)
            {
                if (JobFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(JobTitle))
                {
                    ProfileFieldSettingsMandatories.Add(JobFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.JobTitle = CurrentUserProfile.JobTitle = JobTitle;
                }
            }
            if (MobileFieldSetting != null)
            {
                // Phone: an emptied number clears the stored number, its validation and the
                // confirm button. A non-empty number is stored with the prefix.
                if (MobileFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    ProfileFieldSettingsMandatories.Add(MobileFieldSetting);
                }
                else if (PhoneNumber != null)
                {
                    if (string.IsNullOrWhiteSpace(PhoneNumber))
                    {
                        if (CurrentUserProfile.User.UserSettings != null)
                        {
                            CurrentUserProfile.User.UserSettings.PhoneNumber = CurrentUserProfile.PhoneNumber = string.Empty;
                            CurrentUserProfile.IsPhoneNumberValidated = false;
                            ShowConfirmPhoneNumberBtn = false;
                        }
                    }
                    else
                    {
                        // Example: prefix "+33" and "612" give "+33612". If that differs from the
                        // stored number, validation is reset and the confirm button shown.
                        if (CurrentUserProfile.PhoneNumber != $"{PhoneNumberRegionDigitPrefix}{PhoneNumber}")
                        {
                            CurrentUserProfile.IsPhoneNumberValidated = false;
                            ShowConfirmPhoneNumberBtn = true;
                        }
                        if (CurrentUserProfile.User.UserSettings != null)
                        {
                            CurrentUserProfile.User.UserSettings.PhoneNumber = CurrentUserProfile.PhoneNumber = $"{PhoneNumberRegionDigitPrefix}{PhoneNumber}";
                        }
                    }
                }
            }
            else if (CurrentUserProfile.User.UserSettings != null)
            {
                // The mobile field is hidden, so the stored full number is kept as it is.
                CurrentUserProfile.User.UserSettings.PhoneNumber = CurrentUserProfile.PhoneNumber ?? string.Empty;
            }

            if (BiographyFieldSetting != null)
            {
                if (BiographyFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(Biography))
                {
                    ProfileFieldSettingsMandatories.Add(BiographyFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null)
                {
                    CurrentUserProfile.User.UserSettings.Biography = CurrentUserProfile.Biography = Biography;
                }
            }

            if (PostalAddressFieldSetting != null)
            {
                // Address parts are written only when the user settings carry an address object.
                if (PostalAddressFieldSetting.IsMandatory && (string.IsNullOrWhiteSpace(Street) || string.IsNullOrWhiteSpace(City) || string.IsNullOrWhiteSpace(ZipCode)))
                {
                    ProfileFieldSettingsMandatories.Add(PostalAddressFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null && CurrentUserProfile.User.UserSettings.Address != null)
                {
                    CurrentUserProfile.Address.Street = CurrentUserProfile.User.UserSettings.Address.Street = Street;
                    CurrentUserProfile.Address.Additional = CurrentUserProfile.User.UserSettings.Address.Additional = AddressSupplement;
                    CurrentUserProfile.Address.City = CurrentUserProfile.User.UserSettings.Address.City = City;
                    CurrentUserProfile.Address.State = CurrentUserProfile.User.UserSettings.Address.State = State;
                    CurrentUserProfile.Address.ZipCode = CurrentUserProfile.User.UserSettings.Address.ZipCode = ZipCode;
                }
            }

            if (CountryFieldSetting != null)
            {
                // Reads SelectedCountry.Country.Code, so a selection must carry a Country.
                if (CountryFieldSetting.IsMandatory && (SelectedCountry == null || string.IsNullOrWhiteSpace(SelectedCountry.Country.Code)))
                {
                    ProfileFieldSettingsMandatories.Add(CountryFieldSetting);
                }
                else if (CurrentUserProfile.User.UserSettings != null && CurrentUserProfile.User.UserSettings.Address != null && SelectedCountry != null && !string.IsNullOrWhiteSpace(SelectedCountry.Country.Code))
                {
                    CurrentUserProfile.Address.CountryCode = CurrentUserProfile.User.UserSettings.Address.CountryCode = SelectedCountry.Country.Code;
                }
            }

            if (SegmentationGroupsFieldSetting != null)
            {
                var selectedGroups = new List<HierarchicalGroupSdo>();
                foreach (var companyUserRegistrationInfoViewModel in CompanyUserRegistrationInfos)
                {
                    foreach (var groupViewModel in companyUserRegistrationInfoViewModel.SelectedGroups)
                    {
                        selectedGroups.Add(groupViewModel.Group);
                    }
                }

                // A mandatory segmentation field with no selected groups in any company is listed;
                // group values themselves go in the save request.
                if (SegmentationGroupsFieldSetting.IsMandatory && selectedGroups.Count == 0)
                    ProfileFieldSettingsMandatories.Add(SegmentationGroupsFieldSetting);
            }

            // Publishes a profile-changed message and returns true even when mandatory fields were
            // listed. The caller checks that list next.
            EltariaMvxMessenger.Instance.Publish(new UserProfileChangedMessage(this));
            return true;
        }

        private async Task DoSavePreferredLanguages(IEnumerable<OrderedLanguageSdo> languages)
        {
            // Order comes from each item's position in the given sequence, not from its Order
            // property. Every item must have a Language.
            var userContentLanguagesRequest = new SaveUserContentLanguagesRequest()
            {
                UserContentLanguages = languages.Select((l, i) => new OrderedUserContentCultureSdo()
                {
                    Culture = l.Language.CultureName,
                    Order = i
                }).ToList()
            };

            var saveUserContentLanguages = await UserService.Instance.SaveUserContentLanguages(userContentLanguagesRequest);
            if (saveUserContentLanguages)
            {
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Success,
                    UserRes.TxtChangingUserLanguageSuccessLabel,
                    MvxMsgToast.ToastLength.Long);

                // On success the content-language cache and all caches are cleared. The toast
                // confirms the change.
                await UserService.Instance.ClearUserContentLanguagesCache();
                await CacheService.Instance.ClearAllCachesAsync();
            }
            else
            {
                // A failed save shows a toast that stays until dismissed.
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Error,
                    UserRes.TxtChangingUserLanguageFailureLabel,
                    MvxMsgToast.ToastLength.Indefinite);
            }

            // Set whether or not the save succeeded, so going back always asks the caller to
            // refresh.
            DidSave = true;
        }

        /// <summary>
        /// Navigation parameter that carries a user id.
        /// </summary>
        public class Navigation
        {
            public Navigation(Guid _userId)
            {
                UserId = _userId;
            }

            public Guid UserId { get; set; }
        }

        /// <summary>
        /// Value returned to the caller when the screen closes. ShouldRefreshData copies DidSave.
        /// </summary>
        public class Result
        {
            public Result()
            {
            }

            public bool ShouldRefreshData { get; set; }
        }
    }
}

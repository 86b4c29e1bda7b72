/*
 * Runs the registration form used both for a new account and for joining another company.
 * PrepareImpl stores the Navigation parameter. Initialize then runs SetupForm, which loads content
 * languages, parses the candidate companies and selects the first one. Selecting a company sets
 * password visibility, registration groups, policies and e-mail opt-ins, and starts
 * InitUserProfileFields in the background. That method decides which profile fields appear,
 * prefills them and builds their labels through UpdateMandatoriesStates. Language and group
 * changes reload policies through DoUpdateCGUCommand, and the register command validates with
 * IsFormIsValid before sending a join or a registration request; IsBusy is the shared re-entrancy
 * flag for these async flows.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Authentication;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialNetworksConnection;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Company.Enumerations;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Legal.SignUp;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Services.Authentication;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.PhoneNumbers;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Groups;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Eltaria.Mobile.Core.ViewModels.Access
{
    /// <summary>
    /// The base class is generic over the nested Navigation class, so PrepareImpl receives that
    /// parameter object. This instance is passed to ShowChooseGroup and to each registration-info
    /// view model as the group picker, and the chosen group comes back through DoChooseGroup.
    /// </summary>
    public class AccessRegisterViewModel
      : BaseViewModel<AccessRegisterViewModel.Navigation>,
        IRegistrationGroupPicker
    {
        /// <summary>
        /// Login address copied from the navigation parameter in SetupForm and sent as the Email of
        /// a RegisterRequest.
        /// </summary>
        private string _login;
        private bool _shouldDisplayMandatoryLabel;
        private bool _isLabelsSetted;
        private bool _userProfileFieldsSettingsUpdated;
        private ObservableCollection<CountryViewModel> _countries;
        private bool _isShowPassword;
        private string _password1;
        private string _password2;
        private bool _passwordsAreSame;
        private bool _isMultipleCompanies;
        private IList<CompanyDetailForRegistration> _companies;
        private IEnumerable<CompanyUserRegistrationInfoViewModel> _companyUserRegistrationInfos;
        private CompanyDetailForRegistration _selectedCompany;
        private string _companyLogoUrl;
        private string _cgu;
        private List<PolicyViewModel> _policies;
        private bool _cguAccepted;
        private AccessFormsCustomizationInfosSdo _openEltariaInfos;
        private bool _openEltariaInfosDisplayName;
        private string _openEltariaInfosLogoUrl;
        private bool _emailDailyDigest;
        private bool _emailDailyPosts;
        private bool _shouldDisplayEmailDailyDigest;
        private bool _shouldDisplayEmailDailyPosts;
        private bool _shouldDisplayOptInExplanation;
        private string _optInExplanation;
        private string _txtPersonnalWebsiteLabel;
        private string _txtBiographyTitle;
        private string _txtFirstNameLabel;
        private string _txtLastNameLabel;
        private string _jobLabel;
        private string _addressLabel;
        private string _cityAddressLabel;
        private string _countryAddressLabel;
        private string _zipAddressLabel;
        private string _organisationLabel;
        private string _phoneNumberLabel;
        private string _txtRecoveryTitleLabel;
        private string _txtEmailDailyPostsLabel;
        private string _txtEmailDailyDigestLabel;
        /// <summary>
        /// Settings of the fields that failed the last IsFormIsValid run. That method clears the
        /// list and refills it on each run, and the list can hold the same setting twice, for
        /// example the name setting when both first and last name are blank.
        /// </summary>
        private List<UserProfileFieldSettingsSdo> _profileFieldSettingsMandatories = new List<UserProfileFieldSettingsSdo>();
        private ObservableCollection<OrderedLanguageSdo> _availableContentLanguages;
        private ObservableCollection<OrderedLanguageSdo> _userContentLanguages;
        private UserProfileMailPreferencesSdo _mailPreferences;
        private string _myPersonnalWebsite;
        private string _biography;
        /// <summary>
        /// Each field-setting field below is non-null only when InitUserProfileFields kept that
        /// field. A null setting means the field gets no label update, no mandatory check, and, for
        /// address and country, no part in the address sent.
        /// </summary>
        private UserProfileFieldSettingsSdo _mobileFieldSetting;
        private UserProfileFieldSettingsSdo _nameFieldSetting;
        private UserProfileFieldSettingsSdo _jobFieldSetting;
        private UserProfileFieldSettingsSdo _postalAddressFieldSetting;
        private UserProfileFieldSettingsSdo _countryFieldSetting;
        private UserProfileFieldSettingsSdo _segmentationGroupsFieldSetting;
        private UserProfileFieldSettingsSdo _biographyFieldSetting;
        private UserProfileFieldSettingsSdo _websiteUrlFieldSetting;
        private UserProfileFieldSettingsSdo _recoveryMailFieldSetting;
        private string _jobTitle;
        private string _firstName;
        private string _lastName;
        private string _street;
        private string _addressSupplement;
        private string _city;
        private string _state;
        private string _zipCode;
        private CountryViewModel _selectedCountry;
        private string _currentCompanyName;
        private string _recoveryMail;
        private bool _isAddressOrCountryEnabled;
        private bool _displayLanguageChanged;
        private LanguageSdo _selectedDisplayLanguage;
        private List<LanguageSdo> _displayLanguagesList;
        private string _phoneNumber;
        /// <summary>
        /// Supported phone regions as code, numeric prefix and flag. SetupForm fills the list once,
        /// before the company is selected, because PhoneNumberRegionCode looks prefixes up here and
        /// InitUserProfileFields can fall back to its first entry.
        /// </summary>
        public List<(string Code, string NumberPrefix, string FlagEmoji)> PhoneNumberSupportedRegions = new List<(string, string, string)>();
        /// <summary>
        /// Always stored with a leading "+" added by the property setter, so its length includes
        /// the plus sign when a stored number has its prefix stripped.
        /// </summary>
        private string _phoneNumberRegionDigitPrefix;
        private string _phoneNumberRegionCode;
        private UserProfileFieldSettingsSdo _pronounFieldSetting;
        private UserProfileFieldSettingsSdo _hiringDateFieldSetting;
        private UserProfileFieldSettingsSdo _birthDateFieldSetting;
        private string _pronoun;
        /// <summary>
        /// Birth and hiring dates use the DateTime default as "not set"; the pickers, the reset
        /// commands, the label getters and validation all rely on that value.
        /// </summary>
        private DateTime _birthDate;
        private DateTime _hiringDate;
        private string _txtPronounLabel;
        private string _txtHiringDateLabel;
        private string _txtBirthDateLabel;
        /// <summary>
        /// Assigned in PrepareImpl and read by nearly every flow below, so it must be set before
        /// Initialize runs.
        /// </summary>
        private AccessRegisterViewModel.Navigation _nav;

        /// <summary>
        /// The base call runs first, then registration is flagged as in progress in WhatsUpService
        /// while this view is shown.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            this.DoViewAppearing();
        }

        /// <summary>
        /// When the view goes away, the pending invitation key is cleared through
        /// ExternalActivationService.
        /// </summary>
        public override void ViewDisappearing()
        {
            base.ViewDisappearing();
            this.DoDisappearing();
        }

        /// <summary>
        /// Returns the task of the form setup, so the framework waits until languages, companies
        /// and the first company selection have been handled.
        /// </summary>
        public override Task Initialize() => this.InitializeLogic();

        /// <summary>
        /// Each command property creates a new command instance every time it is read.
        /// </summary>
        public IMvxCommand<OrderedLanguageSdo> RemovePreferedLanguagesCommand => new MvxCommand<OrderedLanguageSdo>(this.DoRemovePreferedLanguage);

        public IMvxAsyncCommand ShowSelectPreferedLanguagesCommand => new MvxAsyncCommand(this.DoShowSelectPreferedLanguages);

        /// <summary>
        /// The register button runs DoFinalizeRegistration, which validates the whole form before
        /// sending anything.
        /// </summary>
        public IMvxCommand ProcessRegisterCommand => new MvxAsyncCommand(this.DoFinalizeRegistration);

        /// <summary>
        /// Receives the registration info whose own group list is offered in the group chooser.
        /// </summary>
        public IMvxCommand ChooseGroupCommand => new MvxCommand<CompanyUserRegistrationInfoViewModel>(this.DoChooseGroupCommand);

        public IMvxAsyncCommand ShowHiringDateTimePickerCommand => new MvxAsyncCommand(this.DoShowHiringDateTimePicker);

        public IMvxAsyncCommand ShowBirthDateTimePickerCommand => new MvxAsyncCommand(this.DoShowBirthDateTimePicker);

        public IMvxAsyncCommand ResetHiringDateTimePickerCommand => new MvxAsyncCommand(this.DoResetHiringDateTimePicker);

        public IMvxAsyncCommand ResetBirthDateTimePickerCommand => new MvxAsyncCommand(this.DoResetBirthDateTimePicker);

        /// <summary>
        /// Back navigation does not leave the form directly: it asks the modal navigation client to
        /// show the cancel-registration prompt for this view model.
        /// </summary>
        public void OnBackPressed()
        {
            XService.Instance.RegisterModalNavigationClient.ShowCancelRegister(this);
        }

        public string AppVersionInfo => GlobalConfiguration.AppVersionInfo;

        public string TxtUserEmailLabel => EmbeddedResources.User.TxtUserEmailLabel;

        public string TxtSaveButton => EmbeddedResources.User.TxtSaveButton;

        public string TxtDisplayLanguageChangedPopupLabel => EmbeddedResources.User.TxtDisplayLanguageChangedPopupLabel;

        /// <summary>
        /// The section header is upper-cased with the invariant culture, so the result does not
        /// depend on the device's culture rules.
        /// </summary>
        public string IdentityLabel
        {
            get => EmbeddedResources.User.IdentityLabel.ToUpperInvariant();
        }

        public string CptAddressLabel => EmbeddedResources.User.TxtAddressSupplementLabel;

        public string StateAddressLabel => EmbeddedResources.User.TxtStateLabel;

        /// <summary>
        /// The trailing asterisk marks a mandatory entry, the same convention that
        /// UpdateMandatoriesStates applies to profile field labels.
        /// </summary>
        public string ApplicationLanguageLabel => $"{EmbeddedResources.User.TxtDisplayLanguageLabel}*";

        public string PreferredLanguagesLabel => $"{EmbeddedResources.User.TxtPreferedLanguagesLabel}*";

        public string TxtNumberValidationProcessTitle => EmbeddedResources.User.TxtNumberValidationProcessTitle;

        public string TxtNumberValidationProcessMessage => EmbeddedResources.User.TxtNumberValidationProcessMessage;

        public string TxtNumberValidationProcessSuccess => EmbeddedResources.User.TxtNumberValidationProcessSuccess;

        public string TxtNumberValidationProcessValidate => EmbeddedResources.User.TxtNumberValidationProcessValidate;

        public string TxtRegisterMandatoryLegendLabel => EmbeddedResources.User.TxtRegisterMandatoryLegendLabel;

        public string TxtRegistrationTitle => EmbeddedResources.Access.TxtRegistrationTitle;

        public string TxtChooseCompanyLabel => EmbeddedResources.Access.TxtChooseCompanyLabel;

        /// <summary>
        /// Both password placeholders carry the asterisk because IsFormIsValid requires both fields
        /// whenever IsShowPassword is true.
        /// </summary>
        public string TxtPassword1Placeholder => $"{EmbeddedResources.Access.TxtPassword1Placeholder}*";

        public string TxtPassword2Placeholder => $"{EmbeddedResources.Access.TxtPassword2Placeholder}*";

        public string TxtRegisterButton => EmbeddedResources.Access.TxtRegisterButton;

        public string TxtPwdRulesDescription => EmbeddedResources.Access.TxtUpdatePwdDescription;

        public string TxtMailPlaceholder => EmbeddedResources.Access.TxtMailTitle;

        /// <summary>
        /// True only in the join-company flow; it reads false until PrepareImpl has stored the
        /// parameter.
        /// </summary>
        public bool ShouldHideUserLanguages => this._nav?.IsJoinCompany ?? false;

        /// <summary>
        /// True when the customization info asks for its logo or its name to be displayed; a null
        /// OpenEltariaInfos gives false.
        /// </summary>
        public bool IsOpenEltaria
        {
            get => (this.OpenEltariaInfos?.DisplayLogo ?? false) || (this.OpenEltariaInfos?.DisplayName ?? false);
        }

        /// <summary>
        /// The company name is shown only when there is one candidate company and no customization
        /// info. The IsMultipleCompanies and OpenEltariaInfos setters raise this property because
        /// it depends on both.
        /// </summary>
        public bool ShouldDisplayCompanyName
        {
            get => !this.IsMultipleCompanies && this.OpenEltariaInfos == null;
        }

        /// <summary>
        /// Checked by IsFormIsValid to block registration. It is false for a null or empty policy
        /// list and true as soon as one policy is not accepted.
        /// </summary>
        public bool NeedsPoliciesApproval
        {
            get
            {
                if (this.Policies == null || !this.Policies.Any<PolicyViewModel>())
                    return false;
                return this.Policies.Any<PolicyViewModel>(p => !p.IsPolicyAccepted);
            }
        }

        /// <summary>
        /// Removal is allowed only while more than one content language remains; with a null
        /// collection the lifted comparison yields false.
        /// </summary>
        public bool CanRemoveUserContentLanguages => this.UserContentLanguages?.Count > 1;

        /// <summary>
        /// Gives empty text when there are no content languages; otherwise the shared extension
        /// builds the label from the list.
        /// </summary>
        public string SelectedUserContentLanguagesLabel
        {
            get
            {
                return this.UserContentLanguages.Safe<OrderedLanguageSdo>().Any<OrderedLanguageSdo>() ? Eltaria.Mobile.Common.Extensions.OrderedLanguageSdoExtensions.GetSelectedUserContentLanguagesLabel(((IEnumerable<OrderedLanguageSdo>)this.UserContentLanguages).Safe<OrderedLanguageSdo>()) : string.Empty;
            }
        }

        public string Login
        {
            get => this._login;
            set => this.SetProperty<string>(ref this._login, value, nameof(Login));
        }

        public List<UserProfileFieldSettingsSdo> ProfileFieldSettingsMandatories
        {
            get => this._profileFieldSettingsMandatories;
            set
            {
                this.SetProperty<List<UserProfileFieldSettingsSdo>>(ref this._profileFieldSettingsMandatories, value, nameof(ProfileFieldSettingsMandatories));
            }
        }

        private List<UserProfileFieldSettingsSdo> _profileFieldSettings = new List<UserProfileFieldSettingsSdo>();

        /// <summary>
        /// The selected company's field settings, assigned in the SelectedCompany setter;
        /// InitUserProfileFields searches them by field to decide what the form shows.
        /// </summary>
        public List<UserProfileFieldSettingsSdo> ProfileFieldSettings
        {
            get => this._profileFieldSettings;
            set => this.SetProperty<List<UserProfileFieldSettingsSdo>>(ref this._profileFieldSettings, value, nameof(ProfileFieldSettings));
        }

        public bool ShouldDisplayMandatoryLabel
        {
            get => this._shouldDisplayMandatoryLabel;
            set => this.SetProperty<bool>(ref this._shouldDisplayMandatoryLabel, value, nameof(ShouldDisplayMandatoryLabel));
        }

        public bool IsLabelsSetted
        {
            get => this._isLabelsSetted;
            set => this.SetProperty<bool>(ref this._isLabelsSetted, value, nameof(IsLabelsSetted));
        }

        /// <summary>
        /// Set to true by InitUserProfileFields once the field settings have been applied, just
        /// before the labels are built.
        /// </summary>
        public bool UserProfileFieldsSettingsUpdated
        {
            get => this._userProfileFieldsSettingsUpdated;
            set
            {
                this.SetProperty<bool>(ref this._userProfileFieldsSettingsUpdated, value, nameof(UserProfileFieldsSettingsUpdated));
            }
        }

        public ObservableCollection<CountryViewModel> Countries
        {
            get => this._countries;
            set => this.SetProperty<ObservableCollection<CountryViewModel>>(ref this._countries, value, nameof(Countries));
        }

        public bool IsShowPassword
        {
            get => this._isShowPassword;
            set => this.SetProperty<bool>(ref this._isShowPassword, value, nameof(IsShowPassword));
        }

        /// <summary>
        /// Only used when IsShowPassword is true. It must then be non-blank, match the optional
        /// pattern from navigation and equal Password2, and it is sent as the request password.
        /// </summary>
        public string Password1
        {
            get => this._password1;
            set => this.SetProperty<string>(ref this._password1, value, nameof(Password1));
        }

        public string Password2
        {
            get => this._password2;
            set
            {
                this._password2 = value;
                // PasswordsAreSame is recomputed only here, from the current Password1.
                // IsFormIsValid compares the two fields directly rather than reading this flag.
                this.PasswordsAreSame = this.Password1 == this._password2;
                this.RaisePropertyChanged<string>(() => this.Password2);
            }
        }

        public bool PasswordsAreSame
        {
            get => this._passwordsAreSame;
            set => this.SetProperty<bool>(ref this._passwordsAreSame, value, nameof(PasswordsAreSame));
        }

        /// <summary>
        /// Raises ShouldDisplayCompanyName too, because that getter reads this flag.
        /// </summary>
        public bool IsMultipleCompanies
        {
            get => this._isMultipleCompanies;
            set
            {
                this.SetProperty<bool>(ref this._isMultipleCompanies, value, nameof(IsMultipleCompanies));
                this.RaisePropertyChanged<bool>(() => this.ShouldDisplayCompanyName);
            }
        }

        public IList<CompanyDetailForRegistration> Companies
        {
            get => this._companies;
            set => this.SetProperty<IList<CompanyDetailForRegistration>>(ref this._companies, value, nameof(Companies));
        }

        public IEnumerable<CompanyUserRegistrationInfoViewModel> CompanyUserRegistrationInfos
        {
            get => this._companyUserRegistrationInfos;
            set
            {
                this.SetProperty<IEnumerable<CompanyUserRegistrationInfoViewModel>>(ref this._companyUserRegistrationInfos, value, nameof(CompanyUserRegistrationInfos));
            }
        }

        /// <summary>
        /// Selecting a company rebuilds everything that depends on it: password visibility,
        /// registration-group view models, policies, logo, e-mail opt-ins and field settings. A
        /// null value changes no derived state and only raises the notifications.
        /// </summary>
        public CompanyDetailForRegistration SelectedCompany
        {
            get => this._selectedCompany;
            set
            {
                this._selectedCompany = value;
                if (value != null)
                {
                    // With the by-code provider, the company decides whether a password is needed;
                    // other providers use NeedToSetPassword from navigation. Joining a company
                    // never shows password fields. Example: EltariaByCode,
                    // IsPasswordNeededOnRegistrationByCode true and IsJoinCompany false give true.
                    this.IsShowPassword = (this._nav.Provider == AccessProviderTypeSdo.EltariaByCode ? value.IsPasswordNeededOnRegistrationByCode : this._nav.NeedToSetPassword) && !this._nav.IsJoinCompany;
                    // Each registration info view model receives this instance and a callback that
                    // runs DoUpdateCGUCommand on a thread-pool task, so group changes inside an
                    // info reload the policies. A null info list becomes an empty one through
                    // Safe.
                    this.CompanyUserRegistrationInfos = value.CompanyUserRegistrationInfos.Safe<CompanyUserRegistrationInfoSdo>().Select<CompanyUserRegistrationInfoSdo, CompanyUserRegistrationInfoViewModel>(c => c.ToViewModel(this, () => Task.Run(async () => await this.DoUpdateCGUCommand()))).ToList<CompanyUserRegistrationInfoViewModel>();
                    // The first policies come from the company data, sorted by SignUpOrder;
                    // DoUpdateCGUCommand later replaces them with the server's answer for the
                    // chosen languages and groups.
                    this.Policies = value.Policies.ToViewModels().OrderBy<PolicyViewModel, int>(p => p.SignUpOrder).ToList<PolicyViewModel>();
                    this.CompanyLogoUrl = value.Logo;
                    // SetupEmailDatas reads SelectedCompany, which the field assignment above has
                    // already updated, so the opt-in defaults match this company.
                    this.SetupEmailDatas();
                    // ProfileFieldSettings has to be assigned before the task below starts,
                    // because InitUserProfileFields reads it.
                    this.ProfileFieldSettings = value.FieldSettings;
                    // InitUserProfileFields runs on a thread-pool task that is not awaited, so the
                    // setter returns before fields, prefilled values and labels are ready. That
                    // method logs its own exceptions.
                    Task.Run(async () =>
                    {
                        try
                        {
                            await this.InitUserProfileFields();
                        }
                        catch (Exception)
                        {
                        }
                    });
                }
                // Notifications are raised for null as well. NeedsPoliciesApproval is raised too
                // because Policies may have been replaced.
                this.RaisePropertyChanged<CompanyDetailForRegistration>(() => this.SelectedCompany);
                this.RaisePropertyChanged<bool>(() => this.NeedsPoliciesApproval);
            }
        }

        public string CompanyLogoUrl
        {
            get => this._companyLogoUrl;
            set => this.SetProperty<string>(ref this._companyLogoUrl, value, nameof(CompanyLogoUrl));
        }

        public string Cgu
        {
            get => this._cgu;
            set => this.SetProperty<string>(ref this._cgu, value, nameof(Cgu));
        }

        public List<PolicyViewModel> Policies
        {
            get => this._policies;
            set => this.SetProperty<List<PolicyViewModel>>(ref this._policies, value, nameof(Policies));
        }

        public bool CguAccepted
        {
            get => this._cguAccepted;
            set => this.SetProperty<bool>(ref this._cguAccepted, value, nameof(CguAccepted));
        }

        /// <summary>
        /// Copies the name flag and logo URL into their own bindable properties, then raises the
        /// three properties computed from it. A null value sets the flag to false and the URL to
        /// null.
        /// </summary>
        public AccessFormsCustomizationInfosSdo OpenEltariaInfos
        {
            get => this._openEltariaInfos;
            set
            {
                this._openEltariaInfos = value;
                this.OpenEltariaInfosDisplayName = value?.DisplayName ?? false;
                this.OpenEltariaInfosLogoUrl = value?.LogoUrl;
                this.RaisePropertyChanged<AccessFormsCustomizationInfosSdo>(() => this.OpenEltariaInfos);
                this.RaisePropertyChanged<bool>(() => this.ShouldDisplayCompanyName);
                this.RaisePropertyChanged<bool>(() => this.IsOpenEltaria);
            }
        }

        public bool OpenEltariaInfosDisplayName
        {
            get => this._openEltariaInfosDisplayName;
            set
            {
                this.SetProperty<bool>(ref this._openEltariaInfosDisplayName, value, nameof(OpenEltariaInfosDisplayName));
            }
        }

        public string OpenEltariaInfosLogoUrl
        {
            get => this._openEltariaInfosLogoUrl;
            set
            {
                this.SetProperty<string>(ref this._openEltariaInfosLogoUrl, value, nameof(OpenEltariaInfosLogoUrl));
            }
        }

        /// <summary>
        /// Digest opt-in. SetupEmailDatas gives it a default from the company's notifications
        /// opt-in type, and it is sent in MailPreferences in both flows.
        /// </summary>
        public bool EmailDailyDigest
        {
            get => this._emailDailyDigest;
            set
            {
                if (this._emailDailyDigest == value)
                    return;
                this.SetProperty<bool>(ref this._emailDailyDigest, value, nameof(EmailDailyDigest));
            }
        }

        /// <summary>
        /// Newsletter opt-in. Its default comes from the company's newsletters opt-in type, and it
        /// is sent in MailPreferences like the digest flag.
        /// </summary>
        public bool EmailDailyPosts
        {
            get => this._emailDailyPosts;
            set
            {
                if (this._emailDailyPosts == value)
                    return;
                this.SetProperty<bool>(ref this._emailDailyPosts, value, nameof(EmailDailyPosts));
            }
        }

        public bool ShouldDisplayEmailDailyDigest
        {
            get => this._shouldDisplayEmailDailyDigest;
            set
            {
                if (this._shouldDisplayEmailDailyDigest == value)
                    return;
                this.SetProperty<bool>(ref this._shouldDisplayEmailDailyDigest, value, nameof(ShouldDisplayEmailDailyDigest));
            }
        }

        public bool ShouldDisplayEmailDailyPosts
        {
            get => this._shouldDisplayEmailDailyPosts;
            set
            {
                if (this._shouldDisplayEmailDailyPosts == value)
                    return;
                this.SetProperty<bool>(ref this._shouldDisplayEmailDailyPosts, value, nameof(ShouldDisplayEmailDailyPosts));
            }
        }

        public bool ShouldDisplayOptInExplanation
        {
            get => this._shouldDisplayOptInExplanation;
            set
            {
                if (this._shouldDisplayOptInExplanation == value)
                    return;
                this.SetProperty<bool>(ref this._shouldDisplayOptInExplanation, value, nameof(ShouldDisplayOptInExplanation));
            }
        }

        /// <summary>
        /// Explanation text set from the company in SetupEmailDatas after HTML decoding; it is
        /// shown only when ShouldDisplayOptInExplanation is true.
        /// </summary>
        public string OptInExplanation
        {
            get => this._optInExplanation;
            set
            {
                if (!(this._optInExplanation != value))
                    return;
                this.SetProperty<string>(ref this._optInExplanation, value, nameof(OptInExplanation));
            }
        }

        public string TxtPersonnalWebsiteLabel
        {
            get => this._txtPersonnalWebsiteLabel;
            set
            {
                this.SetProperty<string>(ref this._txtPersonnalWebsiteLabel, value, nameof(TxtPersonnalWebsiteLabel));
            }
        }

        public string TxtBiographyTitle
        {
            get => this._txtBiographyTitle;
            set => this.SetProperty<string>(ref this._txtBiographyTitle, value, nameof(TxtBiographyTitle));
        }

        public string TxtFirstNameLabel
        {
            get => this._txtFirstNameLabel;
            set => this.SetProperty<string>(ref this._txtFirstNameLabel, value, nameof(TxtFirstNameLabel));
        }

        public string TxtLastNameLabel
        {
            get => this._txtLastNameLabel;
            set => this.SetProperty<string>(ref this._txtLastNameLabel, value, nameof(TxtLastNameLabel));
        }

        public string JobLabel
        {
            get => this._jobLabel;
            set => this.SetProperty<string>(ref this._jobLabel, value, nameof(JobLabel));
        }

        public string AddressLabel
        {
            get => this._addressLabel;
            set => this.SetProperty<string>(ref this._addressLabel, value, nameof(AddressLabel));
        }

        public string CityAddressLabel
        {
            get => this._cityAddressLabel;
            set => this.SetProperty<string>(ref this._cityAddressLabel, value, nameof(CityAddressLabel));
        }

        public string CountryAddressLabel
        {
            get => this._countryAddressLabel;
            set
            {
                this.SetProperty<string>(ref this._countryAddressLabel, value, nameof(CountryAddressLabel));
            }
        }

        public string ZipAddressLabel
        {
            get => this._zipAddressLabel;
            set => this.SetProperty<string>(ref this._zipAddressLabel, value, nameof(ZipAddressLabel));
        }

        public string OrganisationLabel
        {
            get => this._organisationLabel;
            set => this.SetProperty<string>(ref this._organisationLabel, value, nameof(OrganisationLabel));
        }

        public string PhoneNumberLabel
        {
            get => this._phoneNumberLabel;
            set => this.SetProperty<string>(ref this._phoneNumberLabel, value, nameof(PhoneNumberLabel));
        }

        public string TxtRecoveryTitleLabel
        {
            get => this._txtRecoveryTitleLabel;
            set
            {
                this.SetProperty<string>(ref this._txtRecoveryTitleLabel, value, nameof(TxtRecoveryTitleLabel));
            }
        }

        public string TxtEmailDailyPostsLabel
        {
            get => this._txtEmailDailyPostsLabel;
            set
            {
                this.SetProperty<string>(ref this._txtEmailDailyPostsLabel, value, nameof(TxtEmailDailyPostsLabel));
            }
        }

        public string TxtEmailDailyDigestLabel
        {
            get => this._txtEmailDailyDigestLabel;
            set
            {
                this.SetProperty<string>(ref this._txtEmailDailyDigestLabel, value, nameof(TxtEmailDailyDigestLabel));
            }
        }

        /// <summary>
        /// All languages the user may choose, loaded once in SetupForm for the UI language. The
        /// language pickers receive it, and the non-Android picker gets only the entries not yet
        /// chosen.
        /// </summary>
        public ObservableCollection<OrderedLanguageSdo> AvailableContentLanguages
        {
            get => this._availableContentLanguages;
            set
            {
                this.SetProperty<ObservableCollection<OrderedLanguageSdo>>(ref this._availableContentLanguages, value, nameof(AvailableContentLanguages));
            }
        }

        /// <summary>
        /// Replacing the collection also raises the label and removal flags derived from it.
        /// In-place Add or Remove bypasses this setter, so code that edits the collection raises
        /// UserContentLanguages itself or assigns a new collection. On iOS the list holds an entry
        /// with a null Language, which request builders filter out.
        /// </summary>
        public ObservableCollection<OrderedLanguageSdo> UserContentLanguages
        {
            get => this._userContentLanguages;
            set
            {
                this.SetProperty<ObservableCollection<OrderedLanguageSdo>>(ref this._userContentLanguages, value, nameof(UserContentLanguages));
                this.RaisePropertyChanged<string>(() => this.SelectedUserContentLanguagesLabel);
                this.RaisePropertyChanged<bool>(() => this.CanRemoveUserContentLanguages);
            }
        }

        public UserProfileMailPreferencesSdo MailPreferences
        {
            get => this._mailPreferences;
            set
            {
                this.SetProperty<UserProfileMailPreferencesSdo>(ref this._mailPreferences, value, nameof(MailPreferences));
            }
        }

        public string MyPersonnalWebsite
        {
            get => this._myPersonnalWebsite;
            set
            {
                if (!(this._myPersonnalWebsite != value))
                    return;
                this.SetProperty<string>(ref this._myPersonnalWebsite, value, nameof(MyPersonnalWebsite));
            }
        }

        public string Biography
        {
            get => this._biography;
            set
            {
                if (!(this._biography != value))
                    return;
                this.SetProperty<string>(ref this._biography, value, nameof(Biography));
            }
        }

        public UserProfileFieldSettingsSdo MobileFieldSetting
        {
            get => this._mobileFieldSetting;
            set => this.SetProperty<UserProfileFieldSettingsSdo>(ref this._mobileFieldSetting, value, nameof(MobileFieldSetting));
        }

        public UserProfileFieldSettingsSdo NameFieldSetting
        {
            get => this._nameFieldSetting;
            set => this.SetProperty<UserProfileFieldSettingsSdo>(ref this._nameFieldSetting, value, nameof(NameFieldSetting));
        }

        public UserProfileFieldSettingsSdo JobFieldSetting
        {
            get => this._jobFieldSetting;
            set => this.SetProperty<UserProfileFieldSettingsSdo>(ref this._jobFieldSetting, value, nameof(JobFieldSetting));
        }

        public UserProfileFieldSettingsSdo PostalAddressFieldSetting
        {
            get => this._postalAddressFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._postalAddressFieldSetting, value, nameof(PostalAddressFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo CountryFieldSetting
        {
            get => this._countryFieldSetting;
            set => this.SetProperty<UserProfileFieldSettingsSdo>(ref this._countryFieldSetting, value, nameof(CountryFieldSetting));
        }

        public UserProfileFieldSettingsSdo SegmentationGroupsFieldSetting
        {
            get => this._segmentationGroupsFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._segmentationGroupsFieldSetting, value, nameof(SegmentationGroupsFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo BiographyFieldSetting
        {
            get => this._biographyFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._biographyFieldSetting, value, nameof(BiographyFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo WebsiteUrlFieldSetting
        {
            get => this._websiteUrlFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._websiteUrlFieldSetting, value, nameof(WebsiteUrlFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo RecoveryMailFieldSetting
        {
            get => this._recoveryMailFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._recoveryMailFieldSetting, value, nameof(RecoveryMailFieldSetting));
            }
        }

        public string JobTitle
        {
            get => this._jobTitle;
            set
            {
                if (!(this._jobTitle != value))
                    return;
                this.SetProperty<string>(ref this._jobTitle, value, nameof(JobTitle));
            }
        }

        public string FirstName
        {
            get => this._firstName;
            set
            {
                if (!(this._firstName != value))
                    return;
                this.SetProperty<string>(ref this._firstName, value, nameof(FirstName));
            }
        }

        public string LastName
        {
            get => this._lastName;
            set
            {
                if (!(this._lastName != value))
                    return;
                this.SetProperty<string>(ref this._lastName, value, nameof(LastName));
            }
        }

        public string Street
        {
            get => this._street;
            set
            {
                if (!(this._street != value))
                    return;
                this.SetProperty<string>(ref this._street, value, nameof(Street));
            }
        }

        public string AddressSupplement
        {
            get => this._addressSupplement;
            set
            {
                if (!(this._addressSupplement != value))
                    return;
                this.SetProperty<string>(ref this._addressSupplement, value, nameof(AddressSupplement));
            }
        }

        public string City
        {
            get => this._city;
            set
            {
                if (!(this._city != value))
                    return;
                this.SetProperty<string>(ref this._city, value, nameof(City));
            }
        }

        public string State
        {
            get => this._state;
            set
            {
                if (!(this._state != value))
                    return;
                this.SetProperty<string>(ref this._state, value, nameof(State));
            }
        }

        public string ZipCode
        {
            get => this._zipCode;
            set
            {
                if (!(this._zipCode != value))
                    return;
                this.SetProperty<string>(ref this._zipCode, value, nameof(ZipCode));
            }
        }

        /// <summary>
        /// Null means no country chosen. Its Country.Code becomes both the request CountryCode and,
        /// when the country field is a subscription field, the address country.
        /// </summary>
        public CountryViewModel SelectedCountry
        {
            get => this._selectedCountry;
            set
            {
                if (this._selectedCountry == value)
                    return;
                this.SetProperty<CountryViewModel>(ref this._selectedCountry, value, nameof(SelectedCountry));
            }
        }

        public string CurrentCompanyName
        {
            get => this._currentCompanyName;
            set
            {
                this.SetProperty<string>(ref this._currentCompanyName, value, nameof(CurrentCompanyName));
            }
        }

        public string RecoveryMail
        {
            get => this._recoveryMail;
            set
            {
                if (!(this._recoveryMail != value))
                    return;
                this.SetProperty<string>(ref this._recoveryMail, value, nameof(RecoveryMail));
            }
        }

        /// <summary>
        /// Computed at the end of InitUserProfileFields from the postal address and country
        /// settings.
        /// </summary>
        public bool IsAddressOrCountryEnabled
        {
            get => this._isAddressOrCountryEnabled;
            set
            {
                this.SetProperty<bool>(ref this._isAddressOrCountryEnabled, value, nameof(IsAddressOrCountryEnabled));
            }
        }

        public bool DisplayLanguageChanged
        {
            get => this._displayLanguageChanged;
            set
            {
                this.SetProperty<bool>(ref this._displayLanguageChanged, value, nameof(DisplayLanguageChanged));
            }
        }

        public LanguageSdo SelectedDisplayLanguage
        {
            get => this._selectedDisplayLanguage;
            set
            {
                this.SetProperty<LanguageSdo>(ref this._selectedDisplayLanguage, value, nameof(SelectedDisplayLanguage));
            }
        }

        /// <summary>
        /// Assigned once in the constructor from UserProfileService; SetupForm picks
        /// SelectedDisplayLanguage from this list.
        /// </summary>
        public List<LanguageSdo> DisplayLanguagesList
        {
            get => this._displayLanguagesList;
            set
            {
                if (value == this._displayLanguagesList)
                    return;
                this.SetProperty<List<LanguageSdo>>(ref this._displayLanguagesList, value, nameof(DisplayLanguagesList));
            }
        }

        /// <summary>
        /// Usually holds the number without its region prefix; for a new registration
        /// DoFinalizeRegistration adds PhoneNumberRegionDigitPrefix back in front.
        /// </summary>
        public string PhoneNumber
        {
            get => this._phoneNumber;
            set
            {
                if (!(this._phoneNumber != value))
                    return;
                this.SetProperty<string>(ref this._phoneNumber, value, nameof(PhoneNumber));
            }
        }

        /// <summary>
        /// The setter always prepends "+". Example: setting "44" stores "+44"; a null value, from a
        /// region code that is not in PhoneNumberSupportedRegions, stores just "+".
        /// </summary>
        public string PhoneNumberRegionDigitPrefix
        {
            get => this._phoneNumberRegionDigitPrefix;
            set
            {
                this._phoneNumberRegionDigitPrefix = "+" + value;
                this.RaisePropertyChanged<string>(() => this.PhoneNumberRegionDigitPrefix);
            }
        }

        /// <summary>
        /// Setting the code also derives the digit prefix from PhoneNumberSupportedRegions, so code
        /// and prefix stay consistent; assign the code rather than the prefix. An unknown code
        /// matches the default tuple, whose prefix is null, which gives "+".
        /// </summary>
        public string PhoneNumberRegionCode
        {
            get => this._phoneNumberRegionCode;
            set
            {
                this._phoneNumberRegionCode = value;
                this.PhoneNumberRegionDigitPrefix = this.PhoneNumberSupportedRegions.FirstOrDefault(r => r.Code == this._phoneNumberRegionCode).NumberPrefix;
                this.RaisePropertyChanged<string>(() => this.PhoneNumberRegionCode);
            }
        }

        public UserProfileFieldSettingsSdo PronounFieldSetting
        {
            get => this._pronounFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._pronounFieldSetting, value, nameof(PronounFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo HiringDateFieldSetting
        {
            get => this._hiringDateFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._hiringDateFieldSetting, value, nameof(HiringDateFieldSetting));
            }
        }

        public UserProfileFieldSettingsSdo BirthDateFieldSetting
        {
            get => this._birthDateFieldSetting;
            set
            {
                this.SetProperty<UserProfileFieldSettingsSdo>(ref this._birthDateFieldSetting, value, nameof(BirthDateFieldSetting));
            }
        }

        public string Pronoun
        {
            get => this._pronoun;
            set
            {
                if (!(this._pronoun != value))
                    return;
                this.SetProperty<string>(ref this._pronoun, value, nameof(Pronoun));
            }
        }

        /// <summary>
        /// Also raises OnlyBirthDateLabel, because that text is computed from this value.
        /// </summary>
        public DateTime BirthDate
        {
            get => this._birthDate;
            set
            {
                this.SetProperty<DateTime>(ref this._birthDate, value, nameof(BirthDate));
                this.RaisePropertyChanged<string>(() => this.OnlyBirthDateLabel);
            }
        }

        /// <summary>
        /// Also raises OnlyHiringDateLabel, because that text is computed from this value.
        /// </summary>
        public DateTime HiringDate
        {
            get => this._hiringDate;
            set
            {
                this.SetProperty<DateTime>(ref this._hiringDate, value, nameof(HiringDate));
                this.RaisePropertyChanged<string>(() => this.OnlyHiringDateLabel);
            }
        }

        /// <summary>
        /// Shows the select-date prompt while the date counts as unset; otherwise it shows a
        /// two-digit day, an abbreviated month name and a four-digit year in the current UI
        /// culture.
        /// </summary>
        public string OnlyHiringDateLabel
        {
            get
            {
                return this.HiringDate.IsMinOrDefault() ? EmbeddedResources.User.TxtUserSelectDate : this.HiringDate.ToString("dd MMM yyyy", CultureInfo.CurrentUICulture);
            }
        }

        public string OnlyBirthDateLabel
        {
            get
            {
                return this.BirthDate.IsMinOrDefault() ? EmbeddedResources.User.TxtUserSelectDate : this.BirthDate.ToString("dd MMM yyyy", CultureInfo.CurrentUICulture);
            }
        }

        public string TxtPronounLabel
        {
            get => this._txtPronounLabel;
            set => this.SetProperty<string>(ref this._txtPronounLabel, value, nameof(TxtPronounLabel));
        }

        public string TxtHiringDateLabel
        {
            get => this._txtHiringDateLabel;
            set
            {
                this.SetProperty<string>(ref this._txtHiringDateLabel, value, nameof(TxtHiringDateLabel));
            }
        }

        public string TxtBirthDateLabel
        {
            get => this._txtBirthDateLabel;
            set
            {
                this.SetProperty<string>(ref this._txtBirthDateLabel, value, nameof(TxtBirthDateLabel));
            }
        }

        /// <summary>
        /// A null collection or a language that is not in it is ignored. After the in-place removal
        /// the UserContentLanguages notification is raised so bindings refresh; policies are not
        /// reloaded here.
        /// </summary>
        private void DoRemovePreferedLanguage(OrderedLanguageSdo language)
        {
            if (this.UserContentLanguages?.Contains(language) != true)
                return;
            this.UserContentLanguages.Remove(language);
            this.RaisePropertyChanged<ObservableCollection<OrderedLanguageSdo>>(() => this.UserContentLanguages);
        }

        /// <summary>
        /// The IsBusy guard ignores taps while a picker is open. Android uses a picker that returns
        /// the whole new list, and other platforms use one that returns languages to append.
        /// </summary>
        private async Task DoShowSelectPreferedLanguages()
        {
            try
            {
                if (this.IsBusy)
                    return;
                this.IsBusy = true;
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    SelectPreferedLanguagesResult preferedLanguagesResult = await NavigationService.Instance.Navigate<SelectPreferedLanguagesViewModel, SelectPreferedLanguagesViewModel.Navigation, SelectPreferedLanguagesResult>(new SelectPreferedLanguagesViewModel.Navigation(this.UserContentLanguages, this.AvailableContentLanguages), (IMvxBundle)null, new CancellationToken());
                    // The list is replaced only when the picker reports a change; a cancel or an
                    // unchanged result leaves both the list and the policies as they were.
                    if (preferedLanguagesResult != null && preferedLanguagesResult.HasChanged)
                    {
                        this.UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(preferedLanguagesResult.Languages);
                        // IsBusy is released before DoUpdateCGUCommand because that method returns
                        // at once while IsBusy is true, and the policies would then not reload.
                        this.IsBusy = false;
                        await this.DoUpdateCGUCommand();
                    }
                }
                else
                {
                    // Entries with no Language are skipped, and available languages are matched by
                    // CultureName, so the picker offers only languages the user has not chosen
                    // yet.
                    List<OrderedLanguageSdo> userLanguages = this.UserContentLanguages.Where<OrderedLanguageSdo>(l => l.Language != null).ToList<OrderedLanguageSdo>();
                    List<OrderedLanguageSdo> chosenLanguages = this.AvailableContentLanguages.Where<OrderedLanguageSdo>(l => userLanguages.Any<OrderedLanguageSdo>(ul => ul.Language.CultureName == l.Language.CultureName)).ToList<OrderedLanguageSdo>();
                    SelectLanguagesResult languagesResult = await NavigationService.Instance.Navigate<SelectLanguagesViewModel, SelectLanguagesViewModel.Navigation, SelectLanguagesResult>(new SelectLanguagesViewModel.Navigation(this.AvailableContentLanguages.Except<OrderedLanguageSdo>(chosenLanguages)), (IMvxBundle)null, new CancellationToken());
                    if (languagesResult != null)
                    {
                        // The first returned language that is not already in the list is appended
                        // with Order = Count - 1, counted before the add. Trace: [A order 0,
                        // placeholder order 1] has Count 2, so B gets order 1; after the add Count
                        // is 3, and the placeholder below gets order 2.
                        this.UserContentLanguages.Add(new OrderedLanguageSdo()
                        {
                            Language = languagesResult.Languages.Except<OrderedLanguageSdo>(this.UserContentLanguages).FirstOrDefault<OrderedLanguageSdo>()?.Language,
                            Order = this.UserContentLanguages.Count - 1
                        });
                        OrderedLanguageSdo placeholder = this.UserContentLanguages.FirstOrDefault<OrderedLanguageSdo>(l => l.Language == null);
                        if (placeholder != null)
                            placeholder.Order = this.UserContentLanguages.Count - 1;
                        // Assigning a sorted copy keeps the placeholder last and makes the setter
                        // raise the label and removal flags. The trace above ends as [A, B,
                        // placeholder].
                        this.UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(this.UserContentLanguages.OrderBy<OrderedLanguageSdo, int>(l => l.Order));
                        this.IsBusy = false;
                        await this.DoUpdateCGUCommand();
                    }
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                // Errors go to the base handler, and the busy flag is released so the command can
                // run again.
                this.ManageViewModelException(ex);
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Called with the group picked in the chooser. Each registration info whose Groups contain
        /// that group selects it, and the others stay as they are. Assigning a new list instance
        /// lets SetProperty detect a change and notify the view, and DoUpdateCGUCommand then
        /// reloads policies for the new selection.
        /// </summary>
        public void DoChooseGroup(HierarchicalGroupExtendedSdo group)
        {
            List<CompanyUserRegistrationInfoViewModel> updatedInfos = new List<CompanyUserRegistrationInfoViewModel>();
            List<CompanyUserRegistrationInfoViewModel> currentInfos = this.CompanyUserRegistrationInfos.ToList<CompanyUserRegistrationInfoViewModel>();
            foreach (CompanyUserRegistrationInfoViewModel userRegistrationInfoViewModel in currentInfos)
            {
                if (userRegistrationInfoViewModel.Groups.Contains(group))
                    userRegistrationInfoViewModel.DoChooseGroup(group);
                updatedInfos.Add(userRegistrationInfoViewModel);
            }
            this.CompanyUserRegistrationInfos = updatedInfos;
            this.DoUpdateCGUCommand();
        }

        /// <summary>
        /// Opens the group chooser for one registration info and passes this instance, so the
        /// choice comes back through DoChooseGroup.
        /// </summary>
        private void DoChooseGroupCommand(CompanyUserRegistrationInfoViewModel info)
        {
            XService.Instance.RegisterModalNavigationClient.ShowChooseGroup(this, info.Groups);
        }

        /// <summary>
        /// Fetches the sign-up policies for the current company, content languages and selected
        /// groups, and replaces Policies on success. While IsBusy is true the call returns without
        /// doing anything, so callers release IsBusy first. Failures are logged and keep the
        /// previous Policies.
        /// </summary>
        public async Task DoUpdateCGUCommand()
        {
            try
            {
                if (this.IsBusy)
                    return;
                this.IsBusy = true;
                ObservableCollection<OrderedLanguageSdo> languages;
                // On iOS the entry with no Language is removed before the cultures are sent; other
                // platforms send the collection as it is.
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    IEnumerable<OrderedLanguageSdo> orderedLanguageSdos = this.UserContentLanguages.Where<OrderedLanguageSdo>(l => l.Language != null);
                    languages = new ObservableCollection<OrderedLanguageSdo>(orderedLanguageSdos);
                }
                else
                    languages = this.UserContentLanguages;
                List<SignUpPoliciesRequestGroupSdo> groups = new List<SignUpPoliciesRequestGroupSdo>();
                // Only the first selected group of each registration info is sent, paired with
                // that info's Id as TopGroupId. An info with no selection, or whose first
                // selection has no group, adds nothing.
                foreach (CompanyUserRegistrationInfoViewModel userRegistrationInfo in this.CompanyUserRegistrationInfos)
                {
                    if (userRegistrationInfo.SelectedGroups?.Any<SelectedRegistrationGroupViewModel>() ?? false)
                    {
                        HierarchicalGroupExtendedSdo group = userRegistrationInfo.SelectedGroups.FirstOrDefault<SelectedRegistrationGroupViewModel>().Group;
                        if (group != null)
                            groups.Add(new SignUpPoliciesRequestGroupSdo()
                            {
                                GroupId = group.Id,
                                TopGroupId = userRegistrationInfo.Id
                            });
                    }
                }
                GetSignUpPoliciesRequestSdo request = new GetSignUpPoliciesRequestSdo();
                request.CopId = this.SelectedCompany?.Id;
                // Culture is the ShortId of the first content language. It is empty when the list
                // is empty or that entry has no language, as with the iOS placeholder when nothing
                // else has been chosen.
                OrderedLanguageSdo firstLanguage = this.UserContentLanguages?.FirstOrDefault<OrderedLanguageSdo>();
                string shortId = firstLanguage?.Language?.ShortId;
                request.Culture = !string.IsNullOrWhiteSpace(shortId) ? shortId : string.Empty;
                request.Groups = groups;
                // Builds the culture list from the filtered languages computed above, one ShortId
                // per entry.
                request.UserContentCultures = languages != null ? languages.Safe<OrderedLanguageSdo>().Select<OrderedLanguageSdo, string>(c => c.Language.ShortId).ToList<string>() : null;
                // Joining a company sends the invitation key, and a new registration sends the
                // registration key from navigation.
                request.RegistrationKey = this.GetIsJoinCompany() ? this._nav.InvitationKey : this._nav.RegistrationKey;
                GetSignUpPoliciesResponseSdo response = await AuthenticationService.Instance.GetSignUpPolicies(request);
                if (response != null && response.Success)
                {
                    // Server policies are sorted by SignUpOrder, like those taken from
                    // SelectedCompany. NeedsPoliciesApproval is raised because the new list may
                    // contain policies that are not yet accepted.
                    this.Policies = response.Policies.ToViewModels().OrderBy<PolicyViewModel, int>(p => p.SignUpOrder).ToList<PolicyViewModel>();
                    await this.RaisePropertyChanged<bool>(() => this.NeedsPoliciesApproval);
                }
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// The picker opens on the current hiring date, or on today when none is set. A default
        /// result or the same date leaves everything unchanged; a new date is stored, and
        /// UpdateMandatoriesStates refreshes the labels.
        /// </summary>
        public async Task DoShowHiringDateTimePicker()
        {
            DateTime now = this.HiringDate != new DateTime() ? this.HiringDate : DateTime.Today;
            DateTime dateTime = await UgcHelper.ShowDateTimePickers(now, now.TimeOfDay, true);
            if (dateTime == new DateTime() || !(dateTime != this.HiringDate))
                return;
            this.HiringDate = dateTime;
            this.UpdateMandatoriesStates();
        }

        /// <summary>
        /// Resets to the DateTime default. OnlyHiringDateLabel and IsFormIsValid test that value
        /// through IsMinOrDefault, so it shows the prompt again and counts as missing when the
        /// field is mandatory.
        /// </summary>
        public async Task DoResetHiringDateTimePicker() => this.HiringDate = new DateTime();

        /// <summary>
        /// Same flow as the hiring-date picker: it opens on the birth date or today, and only a new
        /// non-default result is stored and followed by a label refresh.
        /// </summary>
        public async Task DoShowBirthDateTimePicker()
        {
            DateTime now = this.BirthDate != new DateTime() ? this.BirthDate : DateTime.Today;
            DateTime dateTime = await UgcHelper.ShowDateTimePickers(now, now.TimeOfDay, true);
            if (dateTime == new DateTime() || !(dateTime != this.BirthDate))
                return;
            this.BirthDate = dateTime;
            this.UpdateMandatoriesStates();
        }

        /// <summary>
        /// Resets the birth date to the DateTime default, which the label and validation treat as
        /// unset.
        /// </summary>
        public async Task DoResetBirthDateTimePicker() => this.BirthDate = new DateTime();

        /// <summary>
        /// Runs before Initialize and stores the parameter that SetupForm and later steps read;
        /// IsBusy is cleared so the first command is not blocked.
        /// </summary>
        protected override void PrepareImpl(AccessRegisterViewModel.Navigation parameter)
        {
            this.IsBusy = false;
            this._nav = parameter;
        }

        /// <summary>
        /// Loads the display languages before SetupForm needs them to pick SelectedDisplayLanguage.
        /// </summary>
        public AccessRegisterViewModel()
        {
            this.DisplayLanguagesList = UserProfileService.Instance.DisplayLanguagesList;
        }

        private void DoViewAppearing()
        {
            WhatsUpService.Instance.IsRegisterInProgress = true;
        }

        private void DoDisappearing()
        {
            ExternalActivationService.Instance.CleanInvitationKey();
        }

        private Task InitializeLogic()
        {
            try
            {
                return this.SetupForm();
            }
            catch (Exception ex)
            {
                this.ManageViewModelException(ex);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Marks the view busy and loading, then copies the login, password visibility and provider
        /// names, and loads content languages. It parses the companies and selects the first one,
        /// which starts the field setup. When the companies cannot be parsed or are absent, the
        /// method stops before any company is selected.
        /// </summary>
        private async Task SetupForm()
        {
            this.IsBusy = this.IsLoading = true;
            this.Login = this._nav.Login;
            // Initial password visibility; the SelectedCompany assignment below recomputes it from
            // the chosen company whenever that company is non-null.
            this.IsShowPassword = this._nav.NeedToSetPassword && !this._nav.IsJoinCompany;
            this.FirstName = this._nav.SignupResponse?.ProviderUserInfo?.Firstname;
            this.LastName = this._nav.SignupResponse?.ProviderUserInfo?.LastName;
            // Available languages are requested for the UI language's two-letter code, for example
            // "fr" for a French UI.
            IEnumerable<OrderedLanguageSdo> availableLanguages = await UserService.Instance.AvailableContentLanguages(this.CancellationToken, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, true);
            this.AvailableContentLanguages = new ObservableCollection<OrderedLanguageSdo>(availableLanguages.Safe<OrderedLanguageSdo>());
            // A new registration starts with no content languages. Joining a company loads the
            // user's current cultures, maps them onto the available languages and orders them by
            // Order.
            this.UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>();
            this.SelectedDisplayLanguage = UserHelper.GetUserCurrentLanguageSdo(string.Empty, this.DisplayLanguagesList);
            if (this._nav.IsJoinCompany)
            {
                IEnumerable<OrderedUserContentCultureSdo> contentLanguages = await UserService.Instance.CurrentUserContentLanguages(this.CancellationToken, false);
                this.UserContentLanguages = new ObservableCollection<OrderedLanguageSdo>(availableLanguages.Safe<OrderedLanguageSdo>().GetUserContentLanguages(contentLanguages).OrderBy<OrderedLanguageSdo, int>(l => l.Order));
            }
            // On iOS an entry with no Language is appended and the change is raised by hand,
            // because Add does not go through the setter; request builders and validation skip
            // such entries.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                this.UserContentLanguages.Add(new OrderedLanguageSdo());
                await this.RaisePropertyChanged<ObservableCollection<OrderedLanguageSdo>>(() => this.UserContentLanguages);
            }
            try
            {
                // RegistrationCompanies is a JSON string in the navigation parameter. A parse
                // error is logged and leaves Companies null. The companies are sorted by name, so
                // the default choice is the first one alphabetically.
                List<CompanyDetailForRegistration> companies = JsonConvert.DeserializeObject<List<CompanyDetailForRegistration>>(this._nav.RegistrationCompanies);
                this.Companies = companies?.OrderBy<CompanyDetailForRegistration, string>(c => c.Name).ToList<CompanyDetailForRegistration>();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
            if (this.Companies == null)
                return;
            // More than one company sets IsMultipleCompanies, which also hides the company name
            // through ShouldDisplayCompanyName.
            if (this.Companies.Count > 1)
            {
                this.IsMultipleCompanies = true;
                this.IsShowPassword = false;
            }
            // The regions must be loaded before SelectedCompany starts InitUserProfileFields,
            // which uses them for the phone prefix and the fallback region; they are loaded at
            // most once per instance.
            if (!this.PhoneNumberSupportedRegions.Any<(string Code, string NumberPrefix, string FlagEmoji)>())
                this.PhoneNumberSupportedRegions = PhoneNumbersService.Instance.GetSupportedRegions();
            // Picking the first company runs the SelectedCompany setter with all its effects,
            // including the background field setup.
            this.SelectedCompany = this.Companies.FirstOrDefault<CompanyDetailForRegistration>();
            // Customization is optional JSON. A parse error is logged and leaves OpenEltariaInfos
            // unset.
            if (this._nav.CustomizationInfos != null)
            {
                try
                {
                    this.OpenEltariaInfos = JsonConvert.DeserializeObject<AccessFormsCustomizationInfosSdo>(this._nav.CustomizationInfos);
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }
            }
            // Busy and loading flags are cleared only on this path, which requires a parsed
            // company list.
            this.IsBusy = this.IsLoading = false;
        }

        /// <summary>
        /// For each profile field it looks up the company's setting by Field. A setting is kept
        /// only when it is enabled, a subscription field, and editable or editable when empty;
        /// otherwise the property is set to null and the field is hidden. Kept fields are prefilled
        /// from the current profile when joining, or from the provider's user info otherwise. An
        /// exception is logged and stops the rest.
        /// </summary>
        private async Task InitUserProfileFields()
        {
            try
            {
                UserProfileFieldSettingsSdo nameSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Name);
                // Name, pronouns, hiring date and birthday also require a new registration, so
                // when joining a company these four settings always end up null.
                if (nameSetting != null && nameSetting.IsEnabled && nameSetting.IsSubscriptionField && (nameSetting.IsEditable || nameSetting.IsEditableWhenEmpty) && !this._nav.IsJoinCompany)
                {
                    this.NameFieldSetting = nameSetting;
                    // Provider names are copied again here, after SetupForm already copied them,
                    // so they fill the fields shown by this setting.
                    if (this._nav?.SignupResponse?.ProviderUserInfo != null)
                    {
                        this.FirstName = this._nav.SignupResponse.ProviderUserInfo.Firstname;
                        this.LastName = this._nav.SignupResponse.ProviderUserInfo.LastName;
                    }
                }
                else
                    this.NameFieldSetting = null;

                UserProfileFieldSettingsSdo pronounsSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Pronouns);
                if (pronounsSetting != null && pronounsSetting.IsEnabled && pronounsSetting.IsSubscriptionField && (pronounsSetting.IsEditable || pronounsSetting.IsEditableWhenEmpty) && !this._nav.IsJoinCompany)
                {
                    this.PronounFieldSetting = pronounsSetting;
                    if (this._nav?.SignupResponse?.ProviderUserInfo != null)
                        this.Pronoun = this._nav.SignupResponse.ProviderUserInfo.Pronouns ?? string.Empty;
                }
                else
                    this.PronounFieldSetting = null;

                UserProfileFieldSettingsSdo hiringDateSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.HiringDate);
                if (hiringDateSetting != null && hiringDateSetting.IsEnabled && hiringDateSetting.IsSubscriptionField && (hiringDateSetting.IsEditable || hiringDateSetting.IsEditableWhenEmpty) && !this._nav.IsJoinCompany)
                {
                    this.HiringDateFieldSetting = hiringDateSetting;
                    if (this._nav?.SignupResponse?.ProviderUserInfo != null)
                    {
                        DateTime? hiringDate = this._nav.SignupResponse.ProviderUserInfo.HiringDate;
                        // A missing provider date becomes the DateTime default, the form's "not
                        // set" value.
                        this.HiringDate = hiringDate.GetValueOrDefault();
                    }
                }
                else
                    this.HiringDateFieldSetting = null;

                UserProfileFieldSettingsSdo birthdaySetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Birthday);
                if (birthdaySetting != null && birthdaySetting.IsEnabled && birthdaySetting.IsSubscriptionField && (birthdaySetting.IsEditable || birthdaySetting.IsEditableWhenEmpty) && !this._nav.IsJoinCompany)
                {
                    this.BirthDateFieldSetting = birthdaySetting;
                    if (this._nav?.SignupResponse?.ProviderUserInfo != null)
                    {
                        DateTime? birthday = this._nav.SignupResponse.ProviderUserInfo.Birthday;
                        this.BirthDate = birthday.GetValueOrDefault();
                    }
                }
                else
                    this.BirthDateFieldSetting = null;

                UserProfileFieldSettingsSdo jobTitleSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.JobTitle);
                if (jobTitleSetting != null && jobTitleSetting.IsEnabled && jobTitleSetting.IsSubscriptionField && (jobTitleSetting.IsEditable || jobTitleSetting.IsEditableWhenEmpty))
                {
                    this.JobFieldSetting = jobTitleSetting;
                    // Job title: joining takes the current profile's value, while a new
                    // registration takes the provider's value only when it is non-empty and keeps
                    // the existing value otherwise.
                    if (this._nav.IsJoinCompany)
                        this.JobTitle = EltariaApp.Instance.CurrentUserProfile?.JobTitle;
                    else if (!string.IsNullOrEmpty(this._nav?.SignupResponse?.ProviderUserInfo?.JobTitle))
                        this.JobTitle = this._nav.SignupResponse.ProviderUserInfo.JobTitle;
                }
                else
                    this.JobFieldSetting = null;

                UserProfileFieldSettingsSdo mobileSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Mobile);
                if (mobileSetting != null && mobileSetting.IsEnabled && mobileSetting.IsSubscriptionField && (mobileSetting.IsEditable || mobileSetting.IsEditableWhenEmpty))
                {
                    this.MobileFieldSetting = mobileSetting;
                    if (this._nav.IsJoinCompany)
                    {
                        // When joining, the region comes from the profile's PhoneCode. The stored
                        // number is treated as starting with that prefix, and
                        // PhoneNumberRegionDigitPrefix.Length characters are removed. Example:
                        // prefix "+44" (3 characters) turns "+447700" into "7700".
                        this.PhoneNumberRegionCode = EltariaApp.Instance.CurrentUserProfile?.PhoneCode;
                        if (!string.IsNullOrWhiteSpace(EltariaApp.Instance.CurrentUserProfile?.PhoneNumber) && !string.IsNullOrWhiteSpace(this.PhoneNumberRegionCode))
                            this.PhoneNumber = EltariaApp.Instance.CurrentUserProfile?.PhoneNumber.Remove(0, this.PhoneNumberRegionDigitPrefix.Length) ?? string.Empty;
                    }
                    else if (this._nav?.SignupResponse?.ProviderUserInfo != null && !string.IsNullOrEmpty(this._nav.SignupResponse.ProviderUserInfo.PhoneNumber))
                    {
                        // A provider number in international form has its region detected and its
                        // prefix removed the same way. A number without "+" is kept whole, and
                        // DoFinalizeRegistration later sends it without adding a prefix.
                        if (this._nav.SignupResponse.ProviderUserInfo.PhoneNumber.StartsWith("+"))
                        {
                            this.PhoneNumberRegionCode = PhoneNumbersService.Instance.GetRegionCodeForExistingNumber(this._nav.SignupResponse.ProviderUserInfo.PhoneNumber);
                            this.PhoneNumber = this._nav.SignupResponse.ProviderUserInfo.PhoneNumber.Remove(0, this.PhoneNumberRegionDigitPrefix.Length) ?? string.Empty;
                        }
                        else
                            this.PhoneNumber = this._nav.SignupResponse.ProviderUserInfo.PhoneNumber;
                    }
                    // Without a region so far, the UI language code in upper case is used when it
                    // is a supported region code, for example "fr" gives "FR". Otherwise the first
                    // supported region is used.
                    if (string.IsNullOrWhiteSpace(this.PhoneNumberRegionCode))
                    {
                        if (this.PhoneNumberSupportedRegions.Exists(sr => sr.Code == CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant()))
                            this.PhoneNumberRegionCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
                        else
                            this.PhoneNumberRegionCode = this.PhoneNumberSupportedRegions.FirstOrDefault().Code;
                    }
                }
                else
                    this.MobileFieldSetting = null;

                UserProfileFieldSettingsSdo postalAddressSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.PostalAddress);
                if (postalAddressSetting != null && postalAddressSetting.IsEnabled && postalAddressSetting.IsSubscriptionField && (postalAddressSetting.IsEditable || postalAddressSetting.IsEditableWhenEmpty))
                {
                    this.PostalAddressFieldSetting = postalAddressSetting;
                    if (this._nav.IsJoinCompany)
                    {
                        this.Street = EltariaApp.Instance.CurrentUserProfile?.Address.Street;
                        this.AddressSupplement = EltariaApp.Instance.CurrentUserProfile?.Address.Additional;
                        this.City = EltariaApp.Instance.CurrentUserProfile?.Address.City;
                        this.State = EltariaApp.Instance.CurrentUserProfile?.Address.State;
                        this.ZipCode = EltariaApp.Instance.CurrentUserProfile?.Address.ZipCode;
                    }
                    else if (this._nav?.SignupResponse?.ProviderUserInfo != null)
                    {
                        this.Street = this._nav.SignupResponse.ProviderUserInfo.StreetAddress;
                        this.City = this._nav.SignupResponse.ProviderUserInfo.City;
                        this.State = this._nav.SignupResponse.ProviderUserInfo.StateOrProvince;
                        this.ZipCode = this._nav.SignupResponse.ProviderUserInfo.PostalCode;
                        this.AddressSupplement = this._nav.SignupResponse.ProviderUserInfo.StreetAddressSupplement;
                    }
                }
                else
                    this.PostalAddressFieldSetting = null;

                UserProfileFieldSettingsSdo countrySetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Country);
                if (countrySetting != null && countrySetting.IsEnabled && countrySetting.IsSubscriptionField && (countrySetting.IsEditable || countrySetting.IsEditableWhenEmpty))
                {
                    // Countries are loaded from the server and sorted by name. A null answer gives
                    // an empty collection, so Countries is never null after this block.
                    List<CountrySdo> activeCountries = await UserService.Instance.GetActiveCountries(this.CancellationToken, false);
                    if (activeCountries != null)
                        this.Countries = new ObservableCollection<CountryViewModel>(activeCountries.ToViewModels().OrderBy<CountryViewModel, string>(ctr => ctr.Name));
                    else
                        this.Countries = new ObservableCollection<CountryViewModel>();
                    if (this.Countries != null)
                    {
                        CountryViewModel countryViewModel = null;
                        // The preselected country matches the profile's country code when joining,
                        // or the provider's country otherwise; without a match SelectedCountry
                        // becomes null.
                        if (this._nav.IsJoinCompany && !string.IsNullOrEmpty(EltariaApp.Instance.CurrentUserProfile?.Address.CountryCode))
                            countryViewModel = this.Countries.FirstOrDefault<CountryViewModel>(c => c.Country?.Code == EltariaApp.Instance.CurrentUserProfile.Address.CountryCode);
                        else if (this._nav?.SignupResponse?.ProviderUserInfo != null && !string.IsNullOrEmpty(this._nav.SignupResponse.ProviderUserInfo.Country))
                            countryViewModel = this.Countries.FirstOrDefault<CountryViewModel>(c => c.Country.Code == this._nav.SignupResponse.ProviderUserInfo.Country);
                        this.SelectedCountry = countryViewModel;
                    }
                    this.CountryFieldSetting = countrySetting;
                }
                else
                    this.CountryFieldSetting = null;
                // True when the postal address setting or the country setting was kept and is a
                // subscription field.
                this.IsAddressOrCountryEnabled = this.PostalAddressFieldSetting != null && this.PostalAddressFieldSetting.IsSubscriptionField || this.CountryFieldSetting != null && this.CountryFieldSetting.IsSubscriptionField;
                // The segmentation setting is evaluated only when the company has registration
                // infos. The Any() inside the condition is then always true, so the editable flags
                // make no difference here; with no infos the property keeps its current value.
                if (this.CompanyUserRegistrationInfos.Any<CompanyUserRegistrationInfoViewModel>())
                {
                    UserProfileFieldSettingsSdo segmentationGroupsSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.SegmentationGroups);
                    if (segmentationGroupsSetting != null && segmentationGroupsSetting.IsEnabled && segmentationGroupsSetting.IsSubscriptionField && (segmentationGroupsSetting.IsEditable || segmentationGroupsSetting.IsEditableWhenEmpty || this.CompanyUserRegistrationInfos.Any<CompanyUserRegistrationInfoViewModel>()))
                        this.SegmentationGroupsFieldSetting = segmentationGroupsSetting;
                    else
                        this.SegmentationGroupsFieldSetting = null;
                }

                UserProfileFieldSettingsSdo biographySetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.Biography);
                if (biographySetting != null && biographySetting.IsEnabled && biographySetting.IsSubscriptionField && (biographySetting.IsEditable || biographySetting.IsEditableWhenEmpty))
                {
                    this.BiographyFieldSetting = biographySetting;
                    // When joining, the biography is read from the current user profile.
                    if (this._nav.IsJoinCompany)
                        this.Biography = EltariaApp.Instance.CurrentUserProfile.Biography;
                    else if (!string.IsNullOrEmpty(this._nav?.SignupResponse?.ProviderUserInfo?.AboutMe))
                        this.Biography = this._nav.SignupResponse.ProviderUserInfo.AboutMe;
                }
                else
                    this.BiographyFieldSetting = null;

                UserProfileFieldSettingsSdo websiteUrlSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.WebsiteUrl);
                if (websiteUrlSetting != null && websiteUrlSetting.IsEnabled && websiteUrlSetting.IsSubscriptionField && (websiteUrlSetting.IsEditable || websiteUrlSetting.IsEditableWhenEmpty))
                {
                    this.WebsiteUrlFieldSetting = websiteUrlSetting;
                    if (this._nav.IsJoinCompany)
                        this.MyPersonnalWebsite = EltariaApp.Instance.CurrentUserProfile?.WebsiteUrl;
                    else if (!string.IsNullOrEmpty(this._nav?.SignupResponse?.ProviderUserInfo?.Website))
                        this.MyPersonnalWebsite = this._nav.SignupResponse.ProviderUserInfo.Website;
                }
                else
                    this.WebsiteUrlFieldSetting = null;

                UserProfileFieldSettingsSdo recoveryMailSetting = this.ProfileFieldSettings.FirstOrDefault<UserProfileFieldSettingsSdo>(stgs => stgs.Field == UserProfileFieldsSdo.RecoveryMail);
                // The recovery mail field also requires the selected company to allow a recovery
                // e-mail; only the join flow prefills it.
                if (recoveryMailSetting != null && recoveryMailSetting.IsEnabled && recoveryMailSetting.IsSubscriptionField && (recoveryMailSetting.IsEditable || recoveryMailSetting.IsEditableWhenEmpty) && this.SelectedCompany.CanDisplayRecoveryEmail)
                {
                    this.RecoveryMailFieldSetting = recoveryMailSetting;
                    if (this._nav.IsJoinCompany)
                        this.RecoveryMail = EltariaApp.Instance.CurrentUserProfile?.RecoveryEmail;
                }
                else
                    this.RecoveryMailFieldSetting = null;

                // The mandatory legend appears when some field is mandatory without
                // IsForcedMandatory, when the company has registration infos, and for every new
                // registration.
                bool profileMandatoriesDefined = this.ProfileFieldSettings.Any<UserProfileFieldSettingsSdo>(p => !p.IsForcedMandatory() && p.IsMandatory);
                bool segmentationGroupsDefined = this.CompanyUserRegistrationInfos.Any<CompanyUserRegistrationInfoViewModel>();
                this.ShouldDisplayMandatoryLabel = profileMandatoriesDefined || segmentationGroupsDefined || !this._nav.IsJoinCompany;
                // Marks the setup as done, then builds the labels for the kept fields.
                this.UserProfileFieldsSettingsUpdated = true;
                this.UpdateMandatoriesStates();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the label of each kept field from its resource text and appends "*" when the
        /// setting is mandatory; a mandatory job setting, for example, gives the job title label
        /// followed by "*". Fields whose setting is null keep their previous label. It is called
        /// after field setup and after a date is picked.
        /// </summary>
        public void UpdateMandatoriesStates()
        {
            if (this.NameFieldSetting != null)
            {
                this.TxtLastNameLabel = EmbeddedResources.User.TxtLastNameLabel;
                this.TxtFirstNameLabel = EmbeddedResources.User.TxtFirstNameLabel;
                if (this.NameFieldSetting.IsMandatory)
                {
                    this.TxtLastNameLabel = $"{EmbeddedResources.User.TxtLastNameLabel}*";
                    this.TxtFirstNameLabel = $"{EmbeddedResources.User.TxtFirstNameLabel}*";
                }
            }
            if (this.PronounFieldSetting != null)
            {
                this.TxtPronounLabel = EmbeddedResources.User.TxtPronounLabel;
                if (this.PronounFieldSetting.IsMandatory)
                    this.TxtPronounLabel = $"{EmbeddedResources.User.TxtPronounLabel}*";
            }
            if (this.BirthDateFieldSetting != null)
            {
                this.TxtBirthDateLabel = EmbeddedResources.User.TxtBirthDateLabel;
                if (this.BirthDateFieldSetting.IsMandatory)
                    this.TxtBirthDateLabel = $"{EmbeddedResources.User.TxtBirthDateLabel}*";
            }
            if (this.HiringDateFieldSetting != null)
            {
                this.TxtHiringDateLabel = EmbeddedResources.User.TxtHiringDateLabel;
                if (this.HiringDateFieldSetting.IsMandatory)
                    this.TxtHiringDateLabel = $"{EmbeddedResources.User.TxtHiringDateLabel}*";
            }
            if (this.JobFieldSetting != null)
            {
                this.JobLabel = EmbeddedResources.User.TxtJobTitleLabel;
                if (this.JobFieldSetting.IsMandatory)
                    this.JobLabel += "*";
            }
            if (this.MobileFieldSetting != null)
            {
                this.PhoneNumberLabel = EmbeddedResources.User.TxtPhoneNumberLabel;
                if (this.MobileFieldSetting.IsMandatory)
                    this.PhoneNumberLabel += "*";
            }
            if (this.WebsiteUrlFieldSetting != null)
            {
                this.TxtPersonnalWebsiteLabel = EmbeddedResources.User.TxtPersonnalWebsiteLabel;
                if (this.WebsiteUrlFieldSetting.IsMandatory)
                    this.TxtPersonnalWebsiteLabel += "*";
            }
            if (this.RecoveryMailFieldSetting != null)
            {
                this.TxtRecoveryTitleLabel = EmbeddedResources.User.TxtRecoveryTitleLabel;
                if (this.RecoveryMailFieldSetting.IsMandatory)
                    this.TxtRecoveryTitleLabel += "*";
            }
            if (this.PostalAddressFieldSetting != null)
            {
                // A mandatory address marks street, city and zip code, the three parts
                // IsFormIsValid requires; supplement and state use fixed labels.
                this.AddressLabel = EmbeddedResources.User.TxtStreetLabel;
                this.CityAddressLabel = EmbeddedResources.User.TxtCityLabel;
                this.ZipAddressLabel = EmbeddedResources.User.TxtZipCodeLabel;
                if (this.PostalAddressFieldSetting.IsMandatory)
                {
                    this.AddressLabel += "*";
                    this.CityAddressLabel += "*";
                    this.ZipAddressLabel += "*";
                }
            }
            if (this.CountryFieldSetting != null)
            {
                this.CountryAddressLabel = EmbeddedResources.User.TxtCountryLabel;
                if (this.CountryFieldSetting.IsMandatory)
                    this.CountryAddressLabel += "*";
            }
            if (this.SegmentationGroupsFieldSetting != null)
            {
                this.OrganisationLabel = EmbeddedResources.User.OrganisationLabel;
                if (this.SegmentationGroupsFieldSetting.IsMandatory)
                    this.OrganisationLabel += "*";
            }
            if (this.BiographyFieldSetting != null)
            {
                this.TxtBiographyTitle = EmbeddedResources.User.TxtBiographyTitle;
                if (this.BiographyFieldSetting.IsMandatory)
                    this.TxtBiographyTitle += "*";
            }
            // On Android the IsLabelsSetted notification is raised without changing the value, as
            // a signal that the labels have been set.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
                this.RaisePropertyChanged<bool>(() => this.IsLabelsSetted);
        }

        /// <summary>
        /// Reads the opt-in settings of SelectedCompany and does nothing without one. Each checkbox
        /// takes its default from its opt-in type and is shown only for the UnknownMessage or
        /// KnownMessage types. The explanation is shown when the notifications type has a message,
        /// and its text is HTML-decoded.
        /// </summary>
        private void SetupEmailDatas()
        {
            if (this.SelectedCompany == null)
                return;
            this.EmailDailyDigest = this.SelectedCompany.OptInNotificationsType.IsCheckedByDefault();
            this.EmailDailyPosts = this.SelectedCompany.OptInNewslettersType.IsCheckedByDefault();
            this.ShouldDisplayEmailDailyDigest = this.SelectedCompany.OptInNotificationsType == OptInNotificationsTypeSdo.UnknownMessage || this.SelectedCompany.OptInNotificationsType == OptInNotificationsTypeSdo.KnownMessage;
            this.ShouldDisplayEmailDailyPosts = this.SelectedCompany.OptInNewslettersType == OptInNotificationsTypeSdo.UnknownMessage || this.SelectedCompany.OptInNewslettersType == OptInNotificationsTypeSdo.KnownMessage;
            this.ShouldDisplayOptInExplanation = this.SelectedCompany.OptInNotificationsType.HasMessage();
            this.OptInExplanation = this.SelectedCompany.OptInExplanation.DecodeHtml();
            this.TxtEmailDailyDigestLabel = this.SelectedCompany.IsDailyEmailWantedLabel;
            this.TxtEmailDailyPostsLabel = this.SelectedCompany.IsDailyNewPostsEmailWantedLabel;
        }

        /// <summary>
        /// Validates with IsFormIsValid. An invalid form only refreshes the list of fields to
        /// highlight. A valid form builds a join request or a registration request and sends it; on
        /// success each policy is stored as accepted for the company and the app moves on. Failures
        /// show an error toast and release IsBusy.
        /// </summary>
        private async Task DoFinalizeRegistration()
        {
            if (!this.IsFormIsValid())
            {
                // Notifies the view of the fields to highlight. The missing-fields toast appears
                // only when one listed setting is mandatory, because format errors can list
                // optional fields and have already shown their own toast.
                if (this.ProfileFieldSettingsMandatories.Safe<UserProfileFieldSettingsSdo>().Any<UserProfileFieldSettingsSdo>())
                {
                    await this.RaisePropertyChanged<List<UserProfileFieldSettingsSdo>>(() => this.ProfileFieldSettingsMandatories);
                    this.IsBusy = this.IsLoading = false;
                    if (this.ProfileFieldSettingsMandatories.Safe<UserProfileFieldSettingsSdo>().Any<UserProfileFieldSettingsSdo>(p => p.IsMandatory))
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.User.TxtUserProfilSavedMissingFieldsLabel, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                }
            }
            else
            {
                // Checked only after validation passes, so a second tap during sending does
                // nothing.
                if (this.IsBusy)
                    return;
                this.IsBusy = true;
                try
                {
                    // Read once and used both for the address country and for the request's own
                    // CountryCode.
                    string countryCode = this.SelectedCountry?.Country.Code;
                    // Entries with no Language are excluded from the cultures sent for a new
                    // registration.
                    ObservableCollection<OrderedLanguageSdo> contentLanguages = new ObservableCollection<OrderedLanguageSdo>(this.UserContentLanguages.Where<OrderedLanguageSdo>(l => l.Language != null));
                    // Recovery mail and website are lower-cased through their properties, so the
                    // visible fields change as well as the values sent.
                    if (!string.IsNullOrWhiteSpace(this.RecoveryMail))
                        this.RecoveryMail = this.RecoveryMail.ToLowerInvariant();
                    if (!string.IsNullOrWhiteSpace(this.MyPersonnalWebsite))
                        this.MyPersonnalWebsite = this.MyPersonnalWebsite.ToLowerInvariant();
                    // The address object is always sent. Its street parts are filled only when the
                    // address is a subscription field, its country only when the country is one,
                    // and blank parts become null.
                    UserAddressSdo postalAddress = new UserAddressSdo();
                    if (this.PostalAddressFieldSetting != null && this.PostalAddressFieldSetting.IsSubscriptionField)
                    {
                        postalAddress.Street = !string.IsNullOrWhiteSpace(this.Street) ? this.Street : null;
                        postalAddress.City = !string.IsNullOrWhiteSpace(this.City) ? this.City : null;
                        postalAddress.Additional = !string.IsNullOrWhiteSpace(this.AddressSupplement) ? this.AddressSupplement : null;
                        postalAddress.State = !string.IsNullOrWhiteSpace(this.State) ? this.State : null;
                        postalAddress.ZipCode = !string.IsNullOrWhiteSpace(this.ZipCode) ? this.ZipCode : null;
                    }
                    if (this.CountryFieldSetting != null && this.CountryFieldSetting.IsSubscriptionField)
                        postalAddress.CountryCode = countryCode;
                    if (this._nav.IsJoinCompany)
                    {
                        // The join request sends PhoneNumber without prefix together with
                        // PhoneCode. HiringDate and Birthday are always wrapped as non-null
                        // values, so an unset date is sent as the DateTime default.
                        JoinCompanyRequest request = new JoinCompanyRequest()
                        {
                            RequestKey = this._nav.JoinCompanyRequestKey,
                            CompanyUserRegistrationInfoValues = this.CompanyUserRegistrationInfos.ToCompanyUserRegistrationInfoValues(),
                            CountryCode = countryCode,
                            MailPreferences = new UserProfileMailPreferencesSdo()
                            {
                                EmailDailyDigest = this.EmailDailyDigest,
                                EmailDailyPosts = this.EmailDailyPosts,
                                CompanyId = this.SelectedCompany.Id
                            },
                            UseFieldSettings = true,
                            JobTitle = this.JobTitle,
                            Bio = this.Biography,
                            PhoneCode = this.PhoneNumberRegionCode,
                            PhoneNumber = this.PhoneNumber,
                            WebsiteUrl = this.MyPersonnalWebsite,
                            PostalAddress = postalAddress,
                            Pronouns = this.Pronoun,
                            HiringDate = new DateTime?(this.HiringDate),
                            Birthday = new DateTime?(this.BirthDate)
                        };
                        if (await InvitationRegistrationService.Instance.ValidateInvitationAsync(this.SelectedCompany.Id, request, this.CancellationToken))
                        {
                            // After a successful join the invitation key is cleared, and each
                            // shown policy is recorded as accepted for this company in local
                            // preferences.
                            ExternalActivationService.Instance.CleanInvitationKey();
                            foreach (PolicyViewModel policy in this.Policies)
                                PreferencesService.Instance.SetPolicyAcceptedForCop(this.SelectedCompany.Id, policy.CguType, true);
                            // Channel selection is skipped for OpenEltaria and for companies that
                            // do not ask for it. Otherwise the channel list is cleared before the
                            // channel editor opens.
                            if (OpenEltariaHelper.Instance.IsOpenEltaria || !this.SelectedCompany.NeedSelectChannels)
                            {
                                await RootNavigationHelper.GoToRoot();
                            }
                            else
                            {
                                await ChannelsService.Instance.ClearChannels();
                                await ((IMvxNavigationService)NavigationService.Instance).Navigate<EditMyEltariaViewModel>();
                            }
                            this.IsBusy = this.IsLoading = false;
                        }
                        else
                        {
                            this.IsBusy = this.IsLoading = false;
                            // A false result from the invitation service shows the API error toast
                            // and leaves the form open for another try.
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ApiError, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                        }
                    }
                    else
                    {
                        // The number sent is the prefix plus the local number, unless the provider
                        // gave a number without "+", which was kept whole. Example: prefix "+44"
                        // and PhoneNumber "7700" give "+447700"; an empty PhoneNumber gives "+44"
                        // alone.
                        string phoneNumber;
                        if (string.IsNullOrEmpty(this._nav.SignupResponse?.ProviderUserInfo?.PhoneNumber))
                            phoneNumber = this.PhoneNumberRegionDigitPrefix + this.PhoneNumber;
                        else if (this._nav.SignupResponse.ProviderUserInfo.PhoneNumber.StartsWith("+"))
                            phoneNumber = this.PhoneNumberRegionDigitPrefix + this.PhoneNumber;
                        else
                            phoneNumber = this.PhoneNumber;
                        RegisterRequest request = new RegisterRequest()
                        {
                            ProviderType = this._nav.Provider,
                            UseFieldSettings = true
                        };
                        request.CompanyId = this.SelectedCompany.Id;
                        request.Culture = CultureInfo.CurrentUICulture.Name;
                        request.Email = this.Login;
                        request.FirstName = this.FirstName;
                        request.LastName = this.LastName;
                        request.RegistrationKey = this._nav.RegistrationKey;
                        request.OpenEltariaKey = OpenEltariaHelper.Instance.OpenEltariaCode;
                        request.CompanyUserRegistrationInfoValues = this.CompanyUserRegistrationInfos.ToCompanyUserRegistrationInfoValues();
                        request.CountryCode = countryCode;
                        // Cultures are numbered by position, not by their Order field: the first
                        // kept language gets 0, the next 1, and so on.
                        request.OrderedContentCultures = contentLanguages.Safe<OrderedLanguageSdo>().Select<OrderedLanguageSdo, OrderedUserContentCultureSdo>((l, i) => new OrderedUserContentCultureSdo()
                        {
                            Culture = l.Language.CultureName,
                            Order = i
                        }).ToList<OrderedUserContentCultureSdo>();
                        request.MailPreferences = new UserProfileMailPreferencesSdo()
                        {
                            EmailDailyDigest = this.EmailDailyDigest,
                            EmailDailyPosts = this.EmailDailyPosts,
                            CompanyId = this.SelectedCompany.Id
                        };
                        request.RecoveryEmail = this.RecoveryMail;
                        request.JobTitle = this.JobTitle;
                        request.Bio = this.Biography;
                        request.PhoneCode = this.PhoneNumberRegionCode;
                        request.PhoneNumber = phoneNumber;
                        request.WebsiteUrl = this.MyPersonnalWebsite;
                        request.PostalAddress = postalAddress;
                        request.Pronouns = this.Pronoun;
                        request.HiringDate = new DateTime?(this.HiringDate);
                        request.Birthday = new DateTime?(this.BirthDate);
                        // The password is added only when the form showed password fields. A
                        // by-code registration that sets a password is sent with the EltariaByForm
                        // provider type.
                        if (this.IsShowPassword)
                        {
                            request.Password = this.Password1;
                            if (this._nav.Provider == AccessProviderTypeSdo.EltariaByCode)
                                request.ProviderType = AccessProviderTypeSdo.EltariaByForm;
                        }
                        // Success handling matches the join flow: the key is cleared, policies are
                        // stored as accepted, and navigation goes to the root or to channel
                        // editing.
                        if (await AuthenticationService.Instance.FinalizeRegistrationAsync(request, this.CancellationToken))
                        {
                            ExternalActivationService.Instance.CleanInvitationKey();
                            foreach (PolicyViewModel policy in this.Policies)
                                PreferencesService.Instance.SetPolicyAcceptedForCop(this.SelectedCompany.Id, policy.CguType, true);
                            if (OpenEltariaHelper.Instance.IsOpenEltaria || !this.SelectedCompany.NeedSelectChannels)
                            {
                                await RootNavigationHelper.GoToRoot();
                            }
                            else
                            {
                                await ChannelsService.Instance.ClearChannels();
                                await ((IMvxNavigationService)NavigationService.Instance).Navigate<EditMyEltariaViewModel>();
                            }
                            this.IsBusy = false;
                        }
                        else
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.ApiError, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                            this.IsBusy = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unexpected errors show a generic error toast and go to the base handler;
                    // IsBusy is released so the user can retry.
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.Error, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                    this.ManageViewModelException(ex);
                    this.IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Checks mandatory profile fields first and adds each failing setting to
        /// ProfileFieldSettingsMandatories, so all missing fields are reported together. An invalid
        /// website or recovery mail format returns at once with its own toast. Then company,
        /// password presence, password pattern, password match, policy approval and content
        /// languages are checked in that order, each failing with a toast. Returns true only when
        /// every check passes.
        /// </summary>
        public bool IsFormIsValid()
        {
            bool profileFieldsComplete = true;
            this.RaisePropertyChanged<List<UserProfileFieldSettingsSdo>>(() => this.ProfileFieldSettingsMandatories);
            // The same list instance is reused: Clear empties it in place, and
            // DoFinalizeRegistration raises its notification again after the checks.
            this.ProfileFieldSettingsMandatories.Clear();
            // The name is checked only for new registrations, and the same setting is added once
            // for a blank first name and once for a blank last name.
            if (this.NameFieldSetting != null && this.NameFieldSetting.IsMandatory && !this._nav.IsJoinCompany)
            {
                if (string.IsNullOrWhiteSpace(this.FirstName))
                {
                    this.ProfileFieldSettingsMandatories.Add(this.NameFieldSetting);
                    profileFieldsComplete = false;
                }
                if (string.IsNullOrWhiteSpace(this.LastName))
                {
                    this.ProfileFieldSettingsMandatories.Add(this.NameFieldSetting);
                    profileFieldsComplete = false;
                }
            }
            if (this.PronounFieldSetting != null && this.PronounFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(this.Pronoun))
            {
                this.ProfileFieldSettingsMandatories.Add(this.PronounFieldSetting);
                profileFieldsComplete = false;
            }
            if (this.HiringDateFieldSetting != null && this.HiringDateFieldSetting.IsMandatory && this.HiringDate.IsMinOrDefault())
            {
                this.ProfileFieldSettingsMandatories.Add(this.HiringDateFieldSetting);
                profileFieldsComplete = false;
            }
            if (this.BirthDateFieldSetting != null && this.BirthDateFieldSetting.IsMandatory && this.BirthDate.IsMinOrDefault())
            {
                this.ProfileFieldSettingsMandatories.Add(this.BirthDateFieldSetting);
                profileFieldsComplete = false;
            }
            if (this.CountryFieldSetting != null && this.CountryFieldSetting.IsMandatory && this.SelectedCountry == null)
            {
                this.ProfileFieldSettingsMandatories.Add(this.CountryFieldSetting);
                profileFieldsComplete = false;
            }
            List<string> invalidGroupNames;
            // AreValid also reports invalid group names through the out parameter; only the true
            // or false result is used here.
            if (this.SegmentationGroupsFieldSetting != null && this.SegmentationGroupsFieldSetting.IsMandatory && !this.CompanyUserRegistrationInfos.AreValid(out invalidGroupNames))
            {
                this.ProfileFieldSettingsMandatories.Add(this.SegmentationGroupsFieldSetting);
                profileFieldsComplete = false;
            }
            if (this.JobFieldSetting != null && this.JobFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(this.JobTitle))
            {
                this.ProfileFieldSettingsMandatories.Add(this.JobFieldSetting);
                profileFieldsComplete = false;
            }
            if (this.BiographyFieldSetting != null && this.BiographyFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(this.Biography))
            {
                this.ProfileFieldSettingsMandatories.Add(this.BiographyFieldSetting);
                profileFieldsComplete = false;
            }
            // A non-blank number is checked against the selected region even when the field is
            // optional; an invalid one adds the setting and shows the invalid-number toast.
            if (this.MobileFieldSetting != null)
            {
                if (this.MobileFieldSetting.IsMandatory && string.IsNullOrWhiteSpace(this.PhoneNumber))
                {
                    this.ProfileFieldSettingsMandatories.Add(this.MobileFieldSetting);
                    profileFieldsComplete = false;
                }
                if (!string.IsNullOrWhiteSpace(this.PhoneNumber) && !PhoneNumbersService.Instance.IsValidPhoneNumber(this.PhoneNumber, this.PhoneNumberRegionCode))
                {
                    this.ProfileFieldSettingsMandatories.Add(this.MobileFieldSetting);
                    profileFieldsComplete = false;
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.User.TxtInvalidPhoneNumber, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                }
            }
            // A mandatory address needs street, city and zip code; supplement and state stay
            // optional.
            if (this.PostalAddressFieldSetting != null && this.PostalAddressFieldSetting.IsMandatory && (string.IsNullOrWhiteSpace(this.Street) || string.IsNullOrWhiteSpace(this.City) || string.IsNullOrWhiteSpace(this.ZipCode)))
            {
                this.ProfileFieldSettingsMandatories.Add(this.PostalAddressFieldSetting);
                profileFieldsComplete = false;
            }
            if (string.IsNullOrWhiteSpace(this.MyPersonnalWebsite))
            {
                if (this.WebsiteUrlFieldSetting != null && this.WebsiteUrlFieldSetting.IsMandatory)
                {
                    this.ProfileFieldSettingsMandatories.Add(this.WebsiteUrlFieldSetting);
                    profileFieldsComplete = false;
                }
            }
            else
            {
                if (this.MyPersonnalWebsite.StartsWith("www."))
                    this.MyPersonnalWebsite = $"https://{this.MyPersonnalWebsite}";
                if (!this.MyPersonnalWebsite.IsWebsite())
                {
                    this.ProfileFieldSettingsMandatories.Add(this.WebsiteUrlFieldSetting);
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtUgcLinkInvalid, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                    return false;
                }
            }
            // A blank recovery mail fails only when mandatory; a non-blank value must pass
            // IsEmail, or validation stops with its toast.
            if (string.IsNullOrWhiteSpace(this.RecoveryMail))
            {
                if (this.RecoveryMailFieldSetting != null && this.RecoveryMailFieldSetting.IsMandatory)
                {
                    this.ProfileFieldSettingsMandatories.Add(this.RecoveryMailFieldSetting);
                    profileFieldsComplete = false;
                }
            }
            else if (!this.RecoveryMail.IsEmail())
            {
                this.ProfileFieldSettingsMandatories.Add(this.RecoveryMailFieldSetting);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.User.TxtInvalidEmailRecoveryTitle, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return false;
            }
            // Missing fields stop validation here, before the company and password checks and
            // their toasts.
            if (!profileFieldsComplete)
                return false;
            // Without a selected company the form cannot be sent, because both requests read the
            // company Id.
            if (this.SelectedCompany == null)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessNoCompany, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return false;
            }
            if (this.IsShowPassword && (string.IsNullOrWhiteSpace(this.Password1) || string.IsNullOrWhiteSpace(this.Password2)))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.MissingPassword, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return false;
            }
            // The optional pattern from navigation must match Password1. A pattern that cannot be
            // compiled is caught and shows a generic error toast.
            if (this.IsShowPassword && !string.IsNullOrWhiteSpace(this._nav.ValidationPasswordRegEx))
            {
                try
                {
                    if (!new Regex(this._nav.ValidationPasswordRegEx).IsMatch(this.Password1))
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.MissingPassword, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                        return false;
                    }
                }
                catch (Exception)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.Error, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                    return false;
                }
            }
            // Compares the current values of both password fields.
            if (this.IsShowPassword && this.Password1 != this.Password2)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessPasswordNoMatch, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return false;
            }
            // Unaccepted policies block registration with the policy toast.
            if (this.NeedsPoliciesApproval)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, CoreErrorCode.CoreAccessCguNeeded, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                return false;
            }
            // Content languages are required only for new registrations. On iOS the entry with no
            // Language is ignored, so at least one real language is needed; other platforms need a
            // non-empty list.
            if (!this._nav.IsJoinCompany)
            {
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    if (!this.UserContentLanguages.Safe<OrderedLanguageSdo>().Where<OrderedLanguageSdo>(l => l.Language != null).Safe<OrderedLanguageSdo>().Any<OrderedLanguageSdo>())
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, EmbeddedResources.Access.TxtRegisterPreferedLanguagesRequired, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                        return false;
                    }
                }
                else if (!this.UserContentLanguages.Safe<OrderedLanguageSdo>().Any<OrderedLanguageSdo>())
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, EmbeddedResources.Access.TxtRegisterPreferedLanguagesRequired, MvxMsgToast.ToastLength.Long, ToastDestination.LoginRegistration);
                    return false;
                }
            }
            return profileFieldsComplete;
        }

        /// <summary>
        /// Null-safe read of the join flag, used when choosing the key for the policies request.
        /// </summary>
        public bool GetIsJoinCompany() => this._nav?.IsJoinCompany ?? false;

        /// <summary>
        /// Parameters passed when navigating to this view model. RegistrationCompanies and
        /// CustomizationInfos are JSON strings parsed in SetupForm. IsJoinCompany selects the join
        /// flow, which uses JoinCompanyRequestKey and InvitationKey; otherwise RegistrationKey,
        /// Provider and SignupResponse drive a new registration.
        /// </summary>
        public class Navigation
        {
            public AccessProviderTypeSdo Provider { get; set; }

            public string RegistrationCompanies { get; set; }

            public bool NeedToSetPassword { get; set; }

            /// <summary>
            /// Optional pattern checked against Password1 when password fields are shown; a blank
            /// value skips the pattern check.
            /// </summary>
            public string ValidationPasswordRegEx { get; set; }

            public string RegistrationKey { get; set; }

            public string CustomizationInfos { get; set; }

            public bool IsJoinCompany { get; set; }

            public string InvitationKey { get; set; }

            public string Login { get; set; }

            public string JoinCompanyRequestKey { get; set; }

            /// <summary>
            /// Its provider user info prefills the names, pronouns, dates, job, phone, address,
            /// country, biography and website of a new registration.
            /// </summary>
            public SignupResponse SignupResponse { get; set; }
        }
    }
}

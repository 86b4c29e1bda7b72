/*
 * Edits the user's AI sharing preferences: default language, default tone and a free-text
 * self-description. On initialize, the available languages and tones and the current choices are
 * read from ShareService. Each current choice is copied into a matching Initial* property, which
 * serves as the baseline. While _viewInit is true during loading, the setters skip
 * CheckForChanges. After loading, each edit recomputes SaveNeeded by comparing the current values
 * with the baseline. DoSaveConfig sends the current values only when SaveNeeded is set, then moves
 * the baseline to them and shows a confirmation toast.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Share;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.WebAPI.ApiResponses.OpenIA;
using System.Collections.Generic;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Cognitive;

namespace Eltaria.Mobile.Core.ViewModels.NewUserProfile.Sections
{
    public class NewUserProfileEditAIViewModel : UserBase
    {
        #region Fields
        /// <summary>
        /// Set to true for the duration of loading, so that filling the editable properties does
        /// not trigger change detection against a half-filled baseline.
        /// </summary>
        private bool _viewInit;
        private bool _saveNeeded;
        private List<LanguageSdo> _displayAILanguagesList;
        private List<EltariaAITonePromptDisplaySdo> _allToneList;
        private string _defaultAICulture;
        private string _initialDefaultAICulture;
        private string _defaultAICultureName;
        private Guid _defaultToneId;
        private Guid _initialDefaultToneId;
        private string _defaultToneName;
        private string _userAIDescription;
        private string _initialUserAIDescription;


        #endregion

        public override Task Initialize() => InitializeLogic();

        #region Property
        public string TxtSaveButton => EmbeddedResources.User.TxtSaveButton;
        public string LanguageLabel => EmbeddedResources.User.TxtLanguagesAILabel;
        public string ToneLabel => EmbeddedResources.User.TxtToneLabel;
        public string UserAIDescriptionLabel => EmbeddedResources.User.TxtUserAIDescriptionLabel;
        public string ViewEditAITitle => EmbeddedResources.User.TxtEditAITitle;
        public string ViewEditAIDesc => EmbeddedResources.User.TxtEditAIDescription;
        public string TextEditAIDescPlaceHolder => EmbeddedResources.User.TextEditAIDescPlaceHolder;
        #endregion

        #region Commands

        public IMvxAsyncCommand SaveConfigCommand
        {
            get { return new MvxAsyncCommand(DoSaveConfig); }
        }

        #endregion

        #region Properties

        public bool SaveNeeded
        {
            get => _saveNeeded;
            set => SetProperty(ref _saveNeeded, value);
        }

        public List<LanguageSdo> DisplayAILanguagesList
        {
            get => _displayAILanguagesList;
            set
            {
                // Assigning the same list instance returns early without notification; any other
                // instance goes through SetProperty.
                if (value == _displayAILanguagesList)
                    return;

                SetProperty(ref _displayAILanguagesList, value);
            }
        }
        public List<EltariaAITonePromptDisplaySdo> AllToneList
        {
            get => _allToneList;
            set
            {
                if (value == _allToneList)
                    return;
                SetProperty(ref _allToneList, value);
            }
        }
        public string DefaultAICulture
        {
            get
            {
                return _defaultAICulture;
            }
            set
            {
                _defaultAICulture = value;
                RaisePropertyChanged(() => DefaultAICulture);
                // Resolves the display label from DisplayAILanguagesList, so that list must
                // already be set. The label becomes null when no culture name matches.
                DefaultAICultureName = DisplayAILanguagesList.FirstOrDefault(lg => lg.CultureName == DefaultAICulture)?.Label;
                if (!_viewInit)
                    CheckForChanges();
            }
        }

        public string InitialDefaultAICulture
        {
            get
            {
                return _initialDefaultAICulture;
            }
            set
            {
                _initialDefaultAICulture = value;
                RaisePropertyChanged(() => InitialDefaultAICulture);
            }
        }

        public string DefaultAICultureName
        {
            get
            {
                return _defaultAICultureName;
            }
            set
            {
                _defaultAICultureName = value;
                RaisePropertyChanged(() => DefaultAICultureName);
            }
        }

        public Guid DefaultToneId
        {
            get
            {
                return _defaultToneId;
            }
            set
            {
                _defaultToneId = value;
                RaisePropertyChanged(() => DefaultToneId);
                // Resolves the tone name from AllToneList, which must already be set; the name is
                // null when no tone id matches.
                DefaultToneName = AllToneList.FirstOrDefault(lg => lg.TonePromptId == DefaultToneId)?.TonePromptName;
                if (!_viewInit)
                    CheckForChanges();
            }
        }

        public Guid InitialDefaultToneId
        {
            get
            {
                return _initialDefaultToneId;
            }
            set
            {
                _initialDefaultToneId = value;
                RaisePropertyChanged(() => InitialDefaultToneId);
            }
        }

        public string DefaultToneName
        {
            get
            {
                return _defaultToneName;
            }
            set
            {
                _defaultToneName = value;
                RaisePropertyChanged(() => DefaultToneName);
            }
        }

        public string UserAIDescription
        {
            get
            {
                return _userAIDescription;
            }
            set
            {

                // Every keystroke bound here re-runs CheckForChanges once loading has finished.
                _userAIDescription = value;
                RaisePropertyChanged(() => UserAIDescription);
                if (!_viewInit)
                    CheckForChanges();
            }
        }

        public string InitialUserAIDescription
        {
            get
            {
                return _initialUserAIDescription;
            }
            set
            {
                _initialUserAIDescription = value;
                RaisePropertyChanged(() => InitialUserAIDescription);
            }
        }
        #endregion

        private async Task InitializeLogic()
        {
            try
            {
                // The chained assignment sets IsBusy, _viewInit and IsLoading together, so change
                // detection is off during InitAIPreferences.
                IsBusy = _viewInit = IsLoading = true;

                await InitAIPreferences();

                IsBusy = _viewInit = IsLoading = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }

        private async Task InitAIPreferences()
        {
            var aiPreference = await ShareService.Instance.GetAllParametersForPopinShare(CancellationToken.None);

            // The lists are assigned before the default culture and tone because those setters
            // look up labels in them.
            DisplayAILanguagesList = aiPreference.Languages;
            AllToneList = aiPreference.AllTone;
            // A missing language falls back to "en". Each Initial* value is set before its
            // editable copy, so both start equal and SaveNeeded would compute to false.
            InitialDefaultAICulture = aiPreference.DefaulLanguage ?? "en";
            DefaultAICulture = InitialDefaultAICulture;
            InitialDefaultToneId = aiPreference.DefaulToneId;
            DefaultToneId = InitialDefaultToneId;
            // A null description becomes an empty string, so that clearing the text box later
            // compares "" with "" and does not count as a change.
            InitialUserAIDescription = aiPreference.UserAIDescription ?? string.Empty;
            UserAIDescription = InitialUserAIDescription;
        }

        private void CheckForChanges()
        {
            try
            {
                // True if any of the three values differs from its baseline. For example, with
                // initial culture "en", picking "fr" sets true, and picking "en" again sets false,
                // provided tone and description are unchanged. Strings are compared by value and
                // case-sensitively.
                SaveNeeded = (InitialDefaultAICulture != DefaultAICulture
                              || InitialDefaultToneId != DefaultToneId
                              || InitialUserAIDescription != UserAIDescription);
            }
            catch (Exception ex)
            {
                // If the comparison throws, saving is disabled and the exception is logged rather
                // than propagated.
                SaveNeeded = false;
                AppLogger.Instance.TrackException(ex);
            }
        }

        private async Task DoSaveConfig()
        {

            try
            {
                IsBusy = IsLoading = true;

                // With nothing changed, the command only toggles the busy flags: no request is
                // sent and no toast is shown.
                if (SaveNeeded)
                {
                    var addOrUpdateUserAiPreferencesRequest = new DataObject.WebAPI.ApiRequests.OpenAI.AddOrUpdateUserAiPreferencesRequest
                    {
                        DefaultLanguage = DefaultAICulture,
                        DefaultToneId = DefaultToneId,
                        UserAIDescription = UserAIDescription
                    };

                    await ShareService.Instance.SaveAISharePreferences(addOrUpdateUserAiPreferencesRequest);

                    // After the save call returns, the baseline moves to the saved values.
                    // Assigning Initial* does not run CheckForChanges, so SaveNeeded is cleared
                    // explicitly just below.
                    InitialDefaultAICulture = DefaultAICulture;
                    InitialDefaultToneId = DefaultToneId;
                    InitialUserAIDescription = UserAIDescription;

                    SaveNeeded = IsBusy = IsLoading = false;

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.User.TxtUserProfilSavedLabel, Services.Notifications.MvxMsgToast.ToastLength.Long, ToastDestination.Toast);
                }
            }
            catch (Exception ex)
            {
                // If the save call throws, the exception is only logged. The baseline and
                // SaveNeeded are left as they were, so the user can retry.
                AppLogger.Instance.TrackException(ex);
            }
            finally
            {
                IsBusy = IsLoading = false;
            }
        }
        /// <summary>
        /// Closing is delegated to the shared navigation service with this view model.
        /// </summary>
        public override Task Close() => NavigationService.Instance.Close(this);
    }
}

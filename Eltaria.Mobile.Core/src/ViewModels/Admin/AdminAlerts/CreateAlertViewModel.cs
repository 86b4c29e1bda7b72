/*
 * Drives an admin screen that builds a global alert from a title, text, begin and end dates, a
 * mandatory flag, an audience and an optional SMS send. Initialize seeds the dates and the SMS
 * permission, then loads the audience list. Setting SelectedAudience or IsNotifyBySMS re-runs the
 * SMS price estimate. The date, time and audience pickers are separate view models opened through
 * NavigationService, and their results are written back into the properties the bindings read.
 * Sending builds a CreateGlobalNotificationRequest only while CanSend holds, and the screen closes
 * with BoolResult(true) after a successful creation or BoolResult(false) on going back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using Eltaria.DataObject.FilterRule;
using Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global;
using Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.AdminContent;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminAlerts
{
    /// <summary>
    /// Receives a Navigation parameter and returns a BoolResult, which tells the caller whether an
    /// alert was created.
    /// </summary>
    public class CreateAlertViewModel : BaseViewModel<CreateAlertViewModel.Navigation, BoolResult>
    {

        #region Attributes

        /// <summary>
        /// Current audience; it can be the all-users entry built in LoadAudienceList rather than an
        /// item returned by the service.
        /// </summary>
        private FilterRuleSdo _selectedAudience;
        /// <summary>
        /// Each pair is a section title and its entries; LoadAudienceList fills two sections,
        /// predefined audiences first, then groups.
        /// </summary>
        private SocObservableCollection<KeyValuePair<string, List<FilterRuleSdo>>> _audienceList;
        private string _title;
        private string _alertText;
        /// <summary>
        /// Both dates stay DateTime.MinValue until InitializeLogic sets them; the labels show "..."
        /// for that value.
        /// </summary>
        private DateTime _beginDate;
        private DateTime _endDate;
        private Guid _mediaId;
        private bool _isMandatory;
        /// <summary>
        /// Company-level permission, while IsNotifyBySMS is the user's choice; DoLoadEstimation
        /// needs both to be true before it asks for a price.
        /// </summary>
        private bool _canNotifyBySMS;
        private bool _isNotifyBySMS;
        private bool _isSMSEstimationDisplay;
        private string _balanceLabel;
        private string _estimationLabel;
        private string _warningLabel;

        #endregion

        #region Init

        public override Task Initialize()
        {
            // Returns the InitializeLogic task so the framework waits for the audience load.
            return InitializeLogic();
        }

        #endregion

        /*****************************************************
         ************************Commands*********************
         ***************************************************/
        public IMvxAsyncCommand LoadEstimationCommand => new MvxAsyncCommand(() => DoLoadEstimation());
        public IMvxAsyncCommand CreateAlertCommand => new MvxAsyncCommand(() => DoCreateAlert());
        public IMvxAsyncCommand ShowBeginDateTimePickerCommand => new MvxAsyncCommand(() => DoShowBeginDateTimePicker());
        public IMvxAsyncCommand ShowEndDateTimePickerCommand => new MvxAsyncCommand(() => DoShowEndDateTimePicker());
        public IMvxAsyncCommand ShowAudiencePickerCommand => new MvxAsyncCommand(() => DoShowAudiencePicker());
        public IMvxAsyncCommand GoBackCommand => new MvxAsyncCommand(DoGoBack);

        /*****************************************************
         ***********************Custom Texts*****************
         ***************************************************/
        public string TxtPredifinedAudienceListTitle =>Mobile.EmbeddedResources.Admin.PredefinedAudience;
        public string TxtAudienceListTitle =>Mobile.EmbeddedResources.Admin.AudienceTitle;


        /*****************************************************
         ***********************Custom Properties*************
         ***************************************************/
        public bool CanSend => !string.IsNullOrWhiteSpace(Title) && !string.IsNullOrWhiteSpace(AlertText) && BeginDate != DateTime.MinValue && EndDate != DateTime.MinValue && EndDate > DateTime.Now && EndDate > BeginDate;

        public FilterRuleSdo SelectedAudience
        {
            get => _selectedAudience;
            set
            {
                SetProperty(ref _selectedAudience, value);
                // Every assignment re-runs the SMS estimate, including the ones LoadAudienceList
                // makes. Execute does not await the command, so the setter returns before the
                // request ends.
                LoadEstimationCommand.Execute();
            }
        }

        public SocObservableCollection<KeyValuePair<string, List<FilterRuleSdo>>> AudienceList
        {
            get => _audienceList;
            set => SetProperty(ref _audienceList, value);
        }


        public string Title
        {
            get => _title;
            set
            {
                SetProperty(ref _title, value);
                // CanSend is computed from Title, AlertText and both dates, so each of those
                // setters raises it. It compares EndDate with DateTime.Now each time it is read.
                // Example: title "Outage", text "Down", begin 09:00 and end 09:00 on the same day
                // gives false, because the end must be strictly later; end 09:00 the next day with
                // now at 10:00 gives true.
                RaisePropertyChanged(() => CanSend);
            }
        }

        public string AlertText
        {
            get => _alertText;
            set
            {
                SetProperty(ref _alertText, value);
                RaisePropertyChanged(() => CanSend);
            }
        }

        public DateTime BeginDate
        {
            get => _beginDate;
            set
            {
                SetProperty(ref _beginDate, value);
                // The two label properties are computed from BeginDate, so they are raised here as
                // well as CanSend.
                RaisePropertyChanged(() => BeginDateLabel);
                RaisePropertyChanged(() => CanSend);
                RaisePropertyChanged(() => OnlyBeginDateLabel);
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                SetProperty(ref _endDate, value);
                RaisePropertyChanged(() => EndDateLabel);
                RaisePropertyChanged(() => CanSend);
                RaisePropertyChanged(() => OnlyEndDateLabel);
            }
        }

        public Guid MediaId
        {
            get => _mediaId;
            set => SetProperty(ref _mediaId, value);
        }

        public bool IsMandatory
        {
            get => _isMandatory;
            set => SetProperty(ref _isMandatory, value);
        }

        public bool CanNotifyBySMS
        {
            get => _canNotifyBySMS;
            set => SetProperty(ref _canNotifyBySMS, value);
        }

        public bool IsNotifyBySMS
        {
            get => _isNotifyBySMS;
            set
            {
                SetProperty(ref _isNotifyBySMS, value);
                // Turning the toggle on fetches a price for the current audience; turning it off
                // goes through the same method, which only hides the estimate block.
                LoadEstimationCommand.Execute();
            }
        }
        public bool IsSMSEstimationDisplay
        {
            get => _isSMSEstimationDisplay;
            set => SetProperty(ref _isSMSEstimationDisplay, value);
        }

        public string BalanceLabel
        {
            get => _balanceLabel;
            set => SetProperty(ref _balanceLabel, value);
        }

        public string EstimationLabel
        {
            get => _estimationLabel;
            set => SetProperty(ref _estimationLabel, value);
        }

        public string WarningLabel
        {
            get => _warningLabel;
            set => SetProperty(ref _warningLabel, value);
        }

        /*****************************************************
         *********************Display Properties*************
         ***************************************************/
        public string BeginDateLabel
        {
            get
            {
                // default is DateTime.MinValue, the value before InitializeLogic runs; in that
                // case "..." is formatted into the same resource text.
                if (BeginDate != default)
                {
                    // "g" is the current culture's general pattern: short date plus short time,
                    // with no seconds.
                    return string.Format(Mobile.EmbeddedResources.AdminAlert.TxtAdminNewAlertBeginDateLabel, BeginDate.ToString("g"));
                }
                return string.Format(Mobile.EmbeddedResources.AdminAlert.TxtAdminNewAlertBeginDateLabel, "...");
            }
        }

        public string OnlyBeginDateLabel
        {
            get
            {
                if (BeginDate != default)
                {
                    // Same value as BeginDateLabel without the surrounding resource text.
                    return BeginDate.ToString("g");
                }
                return "...";
            }
        }

        public string EndDateLabel
        {
            get
            {
                if (EndDate != default)
                {
                    // Mirrors BeginDateLabel for the end date.
                    return string.Format(Mobile.EmbeddedResources.AdminAlert.TxtAdminNewAlertEndDateLabel, EndDate.ToString("g"));
                }
                return string.Format(Mobile.EmbeddedResources.AdminAlert.TxtAdminNewAlertEndDateLabel, "...");
            }
        }

        public string OnlyEndDateLabel
        {
            get
            {
                if (EndDate != default)
                {
                    return EndDate.ToString("g");
                }
                return "...";
            }
        }

        /*****************************************************
         ********************NAVIGATION STUFF******************
         ***************************************************/
        public Navigation Nav { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            // Keeps the parameter, which records the type of the view model that opened this
            // screen.
            Nav = parameter;
        }

        public class Navigation
        {
            public Navigation(Type viewModelFromType)
            {
                ViewModelFromType = viewModelFromType;
            }

            public Type ViewModelFromType { get; set; }
        }


        /// <summary>
        /// Server-side names of built-in calculated audiences. LoadAudienceList compares entry
        /// names with these exactly, case included, and replaces them with localized display names.
        /// </summary>
        private string AllExternalUsersKey => "allexternalusers";

        private string AllInternalUsersKey => "allinternalusers";

        private string OnlyAdminUsersKey => "onlyadminusers";

        /*****************************************************
         ************************METHODS**********************
         ***************************************************/
        private Task InitializeLogic()
        {
            try
            {
                // The dates are set before loading so CanSend and the labels have values. Example:
                // opened at 10:00, the alert runs until 10:00 the next day.
                BeginDate = DateTime.Now;
                EndDate = BeginDate.AddDays(1);

                // The company setting decides whether the SMS toggle has any effect.
                CanNotifyBySMS = EltariaApp.Instance.CurrentCompanyParameters.IsSMSAlertsEnabled;

                // LoadAudienceList catches its own exceptions, so this catch only sees failures
                // from the lines above.
                return LoadAudienceList();
                
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
                return Task.CompletedTask;
            }
            finally
            {
                IsLoading = false;
            }
        }


        private async Task DoLoadEstimation()
        {
            try
            {

                // Without both flags no request is made, and any estimate shown earlier is hidden.
                if (CanNotifyBySMS && IsNotifyBySMS)
                {
                    IsLoading = true;
                    // An audience whose Id is the default, such as the all-users entry, is sent as
                    // a null audience id.
                    var requirementsResult = await CompanyService.Instance.EstimatePrice(CancellationToken, SelectedAudience.Id == default ? null : SelectedAudience.Id);
                    if (requirementsResult.Success)
                    {
                        // Each label joins resource text with one figure from the price info: the
                        // balance, the estimated price, and the number of users in error.
                        BalanceLabel = $"{Mobile.EmbeddedResources.Admin.SmsAccountAmountLabel} {requirementsResult.PriceInfo.Balance} {Mobile.EmbeddedResources.Admin.SmsCreditsLabel}";
                        EstimationLabel = $"{Mobile.EmbeddedResources.Admin.SmsEstimateAmountLabel} {requirementsResult.PriceInfo.EstimatedPrice} {Mobile.EmbeddedResources.Admin.SmsCreditsLabel}";
                        WarningLabel = $"{Mobile.EmbeddedResources.Admin.SmsWarningLabel} {requirementsResult.PriceInfo.NbUserInError} {Mobile.EmbeddedResources.Admin.SmsWarningUsersLabel}";
                        IsSMSEstimationDisplay = true;
                    }
                    else
                    {
                        IsSMSEstimationDisplay = false;
                    }
                }
                else
                {
                    IsSMSEstimationDisplay = false;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, CoreErrorCode.GenericCriticalError);
                // After any exception the SMS option is switched off for this screen. Later
                // audience or toggle changes then skip the price call.
                CanNotifyBySMS = false;
                IsSMSEstimationDisplay = false;
            }
            finally
            {
                IsLoading = false;
            }
        }

        /**
         * Method to load audience list
         */
        private async Task LoadAudienceList()
        {
            try
            {
                IsLoading = true;
                var result = await AdminAlertServices.Instance.GetAudienceListAsync(CancellationToken, false);

                if (result == null)
                {
                    // A null result leaves AudienceList and SelectedAudience unchanged, and the
                    // finally block still clears IsLoading.
                    return;
                }
                if (EltariaApp.Instance.CurrentUserProfile.IsAdmin)
                {
                    // Admins see only audiences that are not scoped; the filtered list feeds both
                    // sections below.
                    result = result.Where(a => !a.IsScoped).ToList();
                }
                if (result.Count > 0)
                {
                    // The first entry is a fallback selection. When calculated entries exist, the
                    // all-users entry replaces it just below, so the estimate can run twice.
                    SelectedAudience = result.FirstOrDefault();
                }

                // Calculated entries form the predefined section.
                var audience = new List<FilterRuleSdo>(result.Where(val => val.IsCalculated == true));


                if (audience != null && audience.Any())
                {
                    // All-users entry placed first. It sets no Id, so it keeps the type's default
                    // Id, which the estimate and create calls turn into a null audience id when it
                    // is empty.
                    audience.Insert(0, new FilterRuleSdo()
                    {
                        Name = Mobile.EmbeddedResources.Admin.AllUsers,
                        IsCalculated = true
                    });
                    // Matches the entry inserted above, because its name is the same resource
                    // string.
                    SelectedAudience = audience.Where(v => v.Name == Mobile.EmbeddedResources.Admin.AllUsers).FirstOrDefault();
                    // Renaming changes the service's objects in place. Example: an entry named
                    // "onlyadminusers" is then shown with the OnlyAdministrators text.
                    var onlyAdminUserList = audience.Where(v => v.Name == OnlyAdminUsersKey).FirstOrDefault();
                    if (onlyAdminUserList != null)
                    {
                        onlyAdminUserList.Name = Mobile.EmbeddedResources.Admin.OnlyAdministrators;
                    }
                    var allExternalUserList = audience.Where(v => v.Name == AllExternalUsersKey).FirstOrDefault();
                    if (allExternalUserList != null)
                    {
                        allExternalUserList.Name = Mobile.EmbeddedResources.Admin.AllExternalUsers;
                    }
                    var allInternalUserList = audience.Where(v => v.Name == AllInternalUsersKey).FirstOrDefault();
                    if (allInternalUserList != null)
                    {
                        allInternalUserList.Name = Mobile.EmbeddedResources.Admin.AllUsersExceptExternals;
                    }

                }


                // Non-calculated entries become the groups section; the query is only run by
                // ToList below.
                var groups = result.Where(v => v.IsCalculated == false);

                // A new collection is assigned, so AudienceList is raised once. With an empty
                // result both sections still exist, each with an empty list, and the previous
                // selection is kept.
                AudienceList = new SocObservableCollection<KeyValuePair<string, List<FilterRuleSdo>>>
                {
                    new KeyValuePair<string, List<FilterRuleSdo>>(TxtPredifinedAudienceListTitle, audience?.ToList()),
                    new KeyValuePair<string, List<FilterRuleSdo>>(TxtAudienceListTitle, groups?.ToList())
                };
                
                

            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
            }
            finally
            {
                IsLoading = false;
            }
        }

        /**
         * Method to create new alert
         */
        private async Task DoCreateAlert()
        {
            try
            {
                IsLoading = false;

                // When CanSend is false nothing is sent and the screen stays open; this method
                // shows no message.
                if (CanSend)
                {
                    var newAlert = new CreateGlobalNotificationRequest()
                    {
                        NotificationText = AlertText,
                        NotificationTitle = Title,
                        StartDate = BeginDate,
                        EndDate = EndDate,
                        IsMandatory = IsMandatory,
                        SendSMS = IsNotifyBySMS
                    };

                    // An empty Guid, as on the all-users entry, becomes a null AudienceId in the
                    // request.
                    if (SelectedAudience.Id != Guid.Empty)
                    {
                        newAlert.AudienceId = SelectedAudience.Id;
                    }
                    else
                    {
                        newAlert.AudienceId = null;
                    }


                    var result = await AdminAlertServices.Instance.CreateNewAlertAsync(CancellationToken, newAlert);
                    // On a failed result the screen stays open with the entered values, and this
                    // method shows nothing.
                    if (result.Success)
                    {
                        //Create success
                        await NavigationService.Instance.Close(this, new BoolResult(true));


                    }

                    

                }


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

        /**
         * Method to show datetime picker for AlertBeginDate
         */
        private async Task DoShowBeginDateTimePicker()
        {
            try
            {
                // The current value seeds both pickers: its date goes to the date picker and its
                // time of day to the time picker.
                var curBeginDate = BeginDate;

                var curTime = BeginDate.TimeOfDay;

                DateTimeResult date = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(new NewDatePickerViewModel.Navigation()
                {
                    InitialDate = curBeginDate.Date
                });

                // A null or default date counts as a cancel. BeginDate stays unchanged and the
                // time picker never opens.
                if (date == null || date.Value == default)
                {
                    return;
                }

                TimeSpanResult time = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(new NewTimePickerViewModel.Navigation()
                {
                    InitialTime = curTime
                });

                if (time == null)
                {
                    return;
                }

                var retDate = date.Value;

                var retTime = time.Value;

                // Combines the day from the first picker with the hours, minutes and seconds from
                // the second, dropping fractions of a second. Example: a picked day with time
                // 14:30:00 gives 14:30 on that day.
                BeginDate = new DateTime(retDate.Year, retDate.Month, retDate.Day, retTime.Hours, retTime.Minutes, retTime.Seconds);


            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
            }
        }

        /**
         * Method to show datetime picker for AlertEndDate
         */
        private async Task DoShowEndDateTimePicker()
        {
            try
            {
                // If EndDate is not after BeginDate, the pickers open at BeginDate plus 15
                // minutes. Example: begin 14:00 and end 13:00 open the pickers at 14:15 on the
                // begin day.
                var curEndDate = EndDate > BeginDate ? EndDate : BeginDate.AddMinutes(15);

                var curTime = curEndDate.TimeOfDay;

                DateTimeResult date = await NavigationService.Instance.Navigate<NewDatePickerViewModel, NewDatePickerViewModel.Navigation, DateTimeResult>(new NewDatePickerViewModel.Navigation()
                {
                    InitialDate = curEndDate.Date
                });

                // Cancelling either picker leaves EndDate as it was.
                if (date == null || date.Value == default)
                {
                    return;
                }

                TimeSpanResult time = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, TimeSpanResult>(new NewTimePickerViewModel.Navigation()
                {
                    InitialTime = curTime
                });

                if (time == null)
                {
                    return;
                }

                var retDate = date.Value;

                var retTime = time.Value;

                // The result is not compared with BeginDate here; CanSend refuses an end that is
                // not later than the begin or is already past.
                EndDate = new DateTime(retDate.Year, retDate.Month, retDate.Day, retTime.Hours, retTime.Minutes, retTime.Seconds);

            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
            }
        }

        /**
         * Method to show picker for choose alert audience
         */
        private async Task DoShowAudiencePicker()
        {
            try
            {
                // Passes the current sections and selection so the picker can show them; its
                // result carries the new selection.
                var navResult = await NavigationService.Instance
                                                 .Navigate
                                                  <AudiencePickerViewModel,
                                                   AudiencePickerViewModel.Navigation,
                                                   AudiencePickerViewModel.Result>
                                       (new AudiencePickerViewModel.Navigation
                                       {
                                           AudienceList = AudienceList,
                                           SelectedAudience = SelectedAudience
                                       });
                if (navResult == null)
                {
                    // A null result means the picker was dismissed, so the selection and the
                    // estimate stay as they were.
                    return;
                }

                // Goes through the setter, so the SMS estimate is refreshed for the new audience.
                SelectedAudience = navResult.NewSelectedAudience;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex, null);
            }
        }

        private Task DoGoBack()
        {
            // False tells the caller that no alert was created.
            return NavigationService.Instance.Close(this, new BoolResult(false));
        }
    }
}

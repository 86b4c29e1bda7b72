/*
 * Edits the user's quiet-hours settings. Initialize copies the configuration held on
 * EltariaApp.Instance into local properties and builds one entry per weekday in the device
 * culture's order. The time pickers and day toggles change only that local copy, and
 * HasConfigurationChanged compares it field by field with the stored configuration. SaveCommand
 * sends the local copy to QuietHoursService and, on success, makes it the stored configuration, so
 * the comparison returns false again. CanModifyConfig gates every command, and each setter raises
 * notifications for the labels and flags derived from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.DataObject.QuietHours;
using Eltaria.DataObject.WebAPI.ApiRequests.QuietHours;
using Eltaria.DataObject.WebAPI.ApiResponses.QuietHours;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.QuietHours;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.QuietHours
{
    public class ChooseQuietHoursViewModel: BaseViewModel
    {
        #region Public Method

        /// <summary>
        /// With no stored configuration nothing is set and InitDayInfos never runs, so DayInfos
        /// stays null.
        /// </summary>
        public override async Task Initialize()
        {
            var userConfiguration = EltariaApp.Instance.UserQuietHoursConfiguration?.Configuration;

            if (userConfiguration != null)
            {
                // Enabled is set before the times: its setter resets the times to 19:00 and 08:00
                // when false, and the next two lines then put the stored times back.
                AreQuietHoursEnabled = userConfiguration.AreQuietHoursEnabled;
                BeginTime = userConfiguration.QuietHoursStart;
                EndTime = userConfiguration.QuietHoursEnd;

                // Must run before the loop below, which marks entries in the collection it builds.
                InitDayInfos();

                var quietsDays = userConfiguration.QuietDays;

                if (quietsDays != null && quietsDays.Any())
                {
                    foreach (var day in quietsDays)
                    {
                        // DayInfos holds all seven days once each, so every stored day finds its
                        // entry; a day listed twice just sets Selected again.
                        DayInfos.FirstOrDefault(d => d.DayOfWeek == day).Selected = true;
                    }
                }

                // Set last so its setter refreshes the three opacity flags after the other values
                // are in place.
                CanModifyConfig = userConfiguration.CanUserChangeValues;
            }
        }

        #endregion

        #region Public Property

        public ObservableCollection<QuietHoursDayInfoViewModel> DayInfos
        {
            get => _dayInfos;
            set
            {
                _dayInfos = value;
                RaisePropertyChanged(() => DayInfos);
            }
        }

        public TimeSpan BeginTime
        {
            get => _beginTime;
            set
            {
                _beginTime = value;
                RaisePropertyChanged(() => BeginTime);
                RaisePropertyChanged(() => BeginTimeLabel);
                // Also notifies HasConfigurationChanged, which compares BeginTime with the stored
                // start.
                RaisePropertyChanged(() => HasConfigurationChanged);
            }
        }

        /// <summary>
        /// The "hh" format gives the hours part of the TimeSpan, so 8:00 shows as "08:00", while a
        /// zero TimeSpan (midnight) shows as an empty label.
        /// </summary>
        public string BeginTimeLabel => BeginTime != default(TimeSpan) ? $"{BeginTime.ToString(@"hh\:mm")}" : string.Empty;

        public TimeSpan EndTime
        {
            get => _endTime;
            set
            {
                _endTime = value;
                RaisePropertyChanged(() => EndTime);
                RaisePropertyChanged(() => EndTimeLabel);
                RaisePropertyChanged(() => HasConfigurationChanged);
            }
        }

        public string EndTimeLabel => EndTime != default(TimeSpan) ? $"{EndTime.ToString(@"hh\:mm")}" : string.Empty;

        public bool CanModifyConfig
        {
            get => _canModifyConfig;
            set
            {
                _canModifyConfig = value;
                RaisePropertyChanged(() => CanModifyConfig);
                RaisePropertyChanged(() => ShouldLowerQuietHoursOpacity);
                RaisePropertyChanged(() => ShouldLowerQuietHoursButtonOpacity);
                RaisePropertyChanged(() => ShouldLowerDaysOpacity);
            }
        }

        /// <summary>
        /// The hours area is dimmed when either the user cannot edit or quiet hours are off, while
        /// the button and day flags depend on CanModifyConfig alone.
        /// </summary>
        public bool ShouldLowerQuietHoursOpacity => !CanModifyConfig || !AreQuietHoursEnabled;

        public bool ShouldLowerQuietHoursButtonOpacity => !CanModifyConfig;

        public bool ShouldLowerDaysOpacity => !CanModifyConfig;

        public bool AreQuietHoursEnabled
        {
            get => _areQuietHoursEnabled;
            set
            {
                _areQuietHoursEnabled = value;
                RaisePropertyChanged(() => AreQuietHoursEnabled);
                RaisePropertyChanged(() => ShouldLowerQuietHoursOpacity);

                // Turning quiet hours off resets the times through their setters, so the labels
                // and change flag are notified too.
                if (!value)
                {
                    BeginTime = new TimeSpan(19, 0, 0);
                    EndTime = new TimeSpan(8, 0, 0);
                }

                RaisePropertyChanged(() => HasConfigurationChanged);
            }
        }

        /// <summary>
        /// Indicates whether the actual configuration in app is different from user configuration.
        /// </summary>
        public bool HasConfigurationChanged
        {
            get
            {
                // A missing stored configuration, or one the user may not change, never reports a
                // change.
                if (EltariaApp.Instance.UserQuietHoursConfiguration == null)
                {
                    return false;
                }

                if (!EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.CanUserChangeValues)
                {
                    return false;
                }

                if (EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.AreQuietHoursEnabled != AreQuietHoursEnabled)
                {
                    return true;
                }

                if (EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.QuietHoursStart != BeginTime)
                {
                    return true;
                }

                if (EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.QuietHoursEnd != EndTime)
                {
                    return true;
                }

                // Counts are compared first, then each direction of containment. Stored {Mon, Tue}
                // against selected {Mon, Wed} passes this check with two each, then returns true
                // in the next loop because Tue is not selected.
                if (EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.QuietDays.Safe().Count() != DayInfos.Where(d => d.Selected).Count())
                {
                    return true;
                }

                foreach (var day in EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.QuietDays.Safe())
                {
                    if (!DayInfos.Safe().Where(d => d.Selected).Select(d => d.DayOfWeek).Contains(day))
                    {
                        return true;
                    }
                }

                // Opposite direction: every selected day must also appear in the stored list.
                foreach (DayOfWeek day in DayInfos.Safe().Where(d => d.Selected).Select(d => d.DayOfWeek))
                {
                    if (!EltariaApp.Instance.UserQuietHoursConfiguration.Configuration.QuietDays.Safe().Contains(day))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The getter builds a new command object each time it is read.
        /// </summary>
        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(DoSaveCommand);

        private async Task DoSaveCommand()
        {
            if (!CanModifyConfig)
            {
                return;
            }

            IsLoading = true;
            this.IsBusy(true);

            try
            {
                // CanUserChangeValues is always true here, because of the guard above.
                var config = new UserQuietHoursConfigurationSdo
                {
                    CanUserChangeValues = CanModifyConfig,
                    AreQuietHoursEnabled = AreQuietHoursEnabled,
                    QuietHoursStart = BeginTime,
                    QuietHoursEnd = EndTime,
                    QuietDays = DayInfos.Where(d => d.Selected).Select(d => d.DayOfWeek).ToList()
                };

                var response = await QuietHoursService.Instance.SaveQuietHoursConfiguration(new UpdateUserQuietHoursConfigurationRequest
                {
                    Configuration = config
                });

                // The object sent becomes the stored configuration, so the local values now equal
                // it and HasConfigurationChanged returns false.
                if (response != null && response.Success)
                {
                    EltariaApp.Instance.UserQuietHoursConfiguration.Configuration = config;

                    await RaisePropertyChanged(() => HasConfigurationChanged);
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, $"{EmbeddedResources.Settings.TxtQuietHoursSaveSuccess}");
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, $"{response.Message}");
                }
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, $"{EmbeddedResources.Settings.TxtQuietHoursSaveError}");
            }

            // Runs after the try and catch, so the busy state is cleared both after a response and
            // after a caught exception.
            IsLoading = false;
            this.IsBusy(false);
        }

        public IMvxAsyncCommand ShowBeginTimePickerCommand => new MvxAsyncCommand(ShowBeginTimePicker);

        public async Task ShowBeginTimePicker()
        {
            if (!CanModifyConfig || !AreQuietHoursEnabled)
            {
                return;
            }

            // The picker opens at the current BeginTime; the navigation result is null-checked
            // before its Value is read.
            var time = (await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = BeginTime
            }))?.Value;

            // No result means the picker was dismissed.
            if (time == null)
            {
                return;
            }

            BeginTime = time.Value;
        }

        public IMvxAsyncCommand ShowEndTimePickerCommand => new MvxAsyncCommand(ShowEndTimePicker);

        public async Task ShowEndTimePicker()
        {
            if (!CanModifyConfig || !AreQuietHoursEnabled)
            {
                return;
            }

            // Same flow as ShowBeginTimePicker, seeded and applied to EndTime; a null result means
            // the picker was dismissed.
            var time = (await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = EndTime
            }))?.Value;

            if (time == null)
            {
                return;
            }

            EndTime = time.Value;
        }

        public IMvxCommand<QuietHoursDayInfoViewModel> DayClickedCommand => new MvxCommand<QuietHoursDayInfoViewModel>(DayClicked);

        /// <summary>
        /// Changing a day's Selected flag does not replace the collection, so the change flag is
        /// raised here by hand.
        /// </summary>
        private void DayClicked(QuietHoursDayInfoViewModel day)
        {
            if (!CanModifyConfig)
            {
                return;
            }

            day.Selected = !day.Selected;
            RaisePropertyChanged(() => HasConfigurationChanged);
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Builds seven day entries starting from the culture's first day. .NET DayNames always
        /// begins on Sunday, so for a culture whose FirstDayOfWeek is Monday (1), Skip(1) followed
        /// by Take(1) gives Monday to Sunday. In English the labels become M, T, W, T, F, S, S, and
        /// the labels can repeat.
        /// </summary>
        private void InitDayInfos()
        {
            var cultureInfo = CultureInfo.CurrentCulture;                                                                                     // Get Culture Info for device language
            var dayNames = cultureInfo.DateTimeFormat.DayNames;                                                                               // Get day names for device language
            var firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;                                                                   // Get first day of week 0 = Sunday, 1 = Monday
            var daysFormatted = dayNames.Skip((int)firstDayOfWeek).Concat(dayNames.Take((int)firstDayOfWeek));                               // Set day of week depending the culture info
            var daysFormattedFirstLetters = daysFormatted.Select(d => d[0].ToString().ToUpperInvariant()).ToList();                               // Get first character of each day for the day of week label 
            var fullDaysList = new List<DayOfWeek> { DayOfWeek.Sunday, DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday };
            // Rotated by the same amount as the names, so position i pairs the right label with
            // the right DayOfWeek.
            fullDaysList = fullDaysList.Skip((int)firstDayOfWeek).Concat(fullDaysList.Take((int)firstDayOfWeek)).ToList();

            // Assigned through the setter, so the view is told the collection was replaced.
            DayInfos = new ObservableCollection<QuietHoursDayInfoViewModel>();

            var index = 0;

            foreach (var day in fullDaysList)
            {
                var dayLabel = daysFormattedFirstLetters.ElementAt(index);

                DayInfos.Add(new QuietHoursDayInfoViewModel(dayLabel, day));

                index++;
            }
        }

        #endregion

        #region Private Property

        private ObservableCollection<QuietHoursDayInfoViewModel> _dayInfos;
        private TimeSpan _beginTime;
        private TimeSpan _endTime;
        private bool _canModifyConfig;
        private bool _areQuietHoursEnabled;

        #endregion
    }
}

/*
 * A view model for the quiet-hours notification settings screen: it loads the user's configuration
 * from QuietHoursService, lets the user edit a quiet-hours window and a set of quiet weekdays, and
 * writes the whole configuration back after each edit. The property setters for the times and the
 * two enable switches start DoSaveQuietCommand themselves, so every change is saved at once. Every
 * save returns early while CanModifyConfig is false. InitializeLogic sets CanModifyConfig last, so
 * the setters it calls while loading do not write back. _storedQuietDays keeps the last loaded or
 * saved day list, so re-enabling quiet days restores that selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using MvvmCross.Commands;
using MvvmCross.ViewModels;

using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.QuietHours;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.QuietHours;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Settings;
using Eltaria.DataObject.WebAPI.ApiRequests.QuietHours;
using System.Linq.Expressions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Common.Models.ToastMessaging;



namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    public class NotificationsSettingsQuietViewModel : BaseViewModel<NotificationsSettingsQuietViewModel.Navigation>
    {
        private SocObservableCollection<SettingGroupViewModel> _settingsGroup;
        private ObservableCollection<QuietHoursDayInfoViewModel> _dayInfos;
        private TimeSpan _beginTime;
        private TimeSpan _endTime;
        /// <summary>
        /// The quiet days from the last load or successful save. InitQuietDaysByDefault reads it
        /// when quiet days are switched back on.
        /// </summary>
        private List<DayOfWeek> _storedQuietDays;

        private bool _canModifyConfig;
        private bool _areQuietHoursEnabled;
        private bool _areQuietDaysEnabled;

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public IMvxAsyncCommand SaveQuietCommand
        {
            // Each read of the property builds a new command instance. Calling Execute on it
            // starts DoSaveQuietCommand without waiting for it to finish.
            get { return new MvxAsyncCommand(DoSaveQuietCommand); }
        }
        public IMvxAsyncCommand ShowBeginTimePickerCommand
        {
            get { return new MvxAsyncCommand(DoShowBeginTimePicker); }
        }
        public IMvxAsyncCommand ShowEndTimePickerCommand
        {
            get { return new MvxAsyncCommand(DoShowEndTimePicker); }
        }

        public IMvxCommand<QuietHoursDayInfoViewModel> DayClickedCommand => new MvxCommand<QuietHoursDayInfoViewModel>(DoDayClicked);

        /// <summary>
        /// The view uses these flags to dim sections: a section is dimmed when editing is locked or
        /// when its own switch is off.
        /// </summary>
        public bool ShouldLowerQuietHoursOpacity => !CanModifyConfig || !AreQuietHoursEnabled;
        public bool ShouldLowerQuietDaysOpacity => !CanModifyConfig || !AreQuietDaysEnabled;

        public bool ShouldLowerQuietHoursButtonOpacity => !CanModifyConfig;

        public bool ShouldLowerDaysOpacity => !CanModifyConfig;

        /// <summary>
        /// A zero TimeSpan (midnight) shows as an empty label; otherwise 19:00:00 is shown as
        /// "19:00".
        /// </summary>
        public string BeginTimeLabel => BeginTime != default ? BeginTime.ToString(@"hh\:mm") : string.Empty;
        public string EndTimeLabel => EndTime != default ? EndTime.ToString(@"hh\:mm") : string.Empty;

        public SocObservableCollection<SettingGroupViewModel> SettingsGroups
        {
            get => _settingsGroup;
            set => SetProperty(ref _settingsGroup, value);
        }

        public ObservableCollection<QuietHoursDayInfoViewModel> DayInfos
        {
            get => _dayInfos;
            set => SetProperty(ref _dayInfos, value);
        }

        public TimeSpan BeginTime
        {
            get => _beginTime;
            set
            {
                // Every assignment starts a save, including the ones made while loading and after
                // a picker returns.
                SetProperty(ref _beginTime, value);
                RaisePropertyChanged(() => BeginTimeLabel);
                SaveQuietCommand.Execute();
            }
        }

        public TimeSpan EndTime
        {
            get => _endTime;
            set
            {
                SetProperty(ref _endTime, value);
                RaisePropertyChanged(() => EndTimeLabel);
                SaveQuietCommand.Execute();
            }
        }

        public bool CanModifyConfig
        {
            get => _canModifyConfig;
            set
            {
                // The four opacity flags depend on this value, so each one is raised here.
                SetProperty(ref _canModifyConfig, value);
                RaisePropertyChanged(() => ShouldLowerQuietHoursOpacity);
                RaisePropertyChanged(() => ShouldLowerQuietDaysOpacity);
                RaisePropertyChanged(() => ShouldLowerDaysOpacity);
                RaisePropertyChanged(() => ShouldLowerQuietHoursButtonOpacity);
            }
        }

        public bool AreQuietHoursEnabled
        {
            get => _areQuietHoursEnabled;
            set
            {
                SetProperty(ref _areQuietHoursEnabled, value);

                RaisePropertyChanged(() => ShouldLowerQuietHoursOpacity);

                // Turning quiet hours off resets the window to 19:00–08:00; each of those
                // assignments starts its own save, and so does the call below.
                if (!value)
                {
                    BeginTime = new TimeSpan(19, 0, 0);
                    EndTime = new TimeSpan(08, 0, 0);
                }

                SaveQuietCommand.Execute();
            }
        }

        public bool AreQuietDaysEnabled
        {
            get => _areQuietDaysEnabled;
            set
            {
                // The day selection is updated before the flag changes, so the save below sends
                // the new selection: cleared when off, restored or defaulted when on.
                InitQuietDaysByDefault(value);

                SetProperty(ref _areQuietDaysEnabled, value);

                RaisePropertyChanged(() => ShouldLowerQuietDaysOpacity);

                SaveQuietCommand.Execute();
            }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
        }

        private async Task InitializeLogic()
        {
            try
            {
                // Any failure during loading is logged in the catch block, and the screen keeps
                // whatever state it had reached by then.
                var configResponse = await QuietHoursService.Instance.GetConfiguration();
                var conf = configResponse?.Configuration;
                _storedQuietDays = conf?.QuietDays?.ToList();

                // The collection is created before any setter runs, because the
                // AreQuietDaysEnabled setter iterates it.
                DayInfos = new ObservableCollection<QuietHoursDayInfoViewModel>();

                if (conf != null)
                {
                    // These setters start saves, but CanModifyConfig still holds its default false
                    // value here, so DoSaveQuietCommand returns at once.
                    AreQuietHoursEnabled = conf.AreQuietHoursEnabled;
                    BeginTime = conf.QuietHoursStart;
                    EndTime = conf.QuietHoursEnd;

                    InitDayInfos();

                    var days = conf.QuietDays;

                    if (days != null && days.Any())
                    {
                        foreach (var day in days)
                        {
                            var vm = DayInfos.FirstOrDefault(d => d.DayOfWeek == day);

                            if (vm != null)
                            {
                                vm.Selected = true;
                                // This is set again for each matching day. Each time,
                                // InitQuietDaysByDefault reselects _storedQuietDays, which holds
                                // the same days just loaded.
                                AreQuietDaysEnabled = true;
                            }
                        }
                    }
                    else
                    {
                        AreQuietDaysEnabled = false;
                    }

                    // Set last so that editing, and therefore saving, is only allowed once every
                    // loaded value is in place.
                    CanModifyConfig = conf.CanUserChangeValues;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Builds seven day entries starting at the culture's first day of the week. Each entry is
        /// labelled with the uppercased first letter of its localized name. Example: with
        /// FirstDayOfWeek Monday (1), the names are rotated to Monday…Saturday, Sunday, which in
        /// English gives "M","T","W","T","F","S","S".
        /// </summary>
        private void InitDayInfos()
        {
            var currentCulture = System.Globalization.CultureInfo.CurrentCulture;

            var dayNames = currentCulture.DateTimeFormat.DayNames.ToList();
            var firstDayOfWeek = currentCulture.DateTimeFormat.FirstDayOfWeek;

            var orderedDays = dayNames.Skip((int)firstDayOfWeek)
                          .Take(dayNames.Count() - (int)firstDayOfWeek)
                          .Concat(dayNames.Take((int)firstDayOfWeek))
                          .Select(d => d[0].ToString().ToUpperInvariant())
                          .ToList();

            // Enum order is fixed
            var dayOfWeek = new List<DayOfWeek>
            {
                DayOfWeek.Sunday,
                DayOfWeek.Monday,
                DayOfWeek.Tuesday,
                DayOfWeek.Wednesday,
                DayOfWeek.Thursday,
                DayOfWeek.Friday,
                DayOfWeek.Saturday,
            };

            // The enum list is rotated by the same offset, so entry i here matches label i in
            // orderedDays.
            dayOfWeek = dayOfWeek.Skip((int)firstDayOfWeek)
                                 .Take(dayOfWeek.Count() - (int)firstDayOfWeek)
                                 .Concat(dayOfWeek.Take((int)firstDayOfWeek))
                                 .ToList();

            int i = 0;

            foreach (var day in dayOfWeek)
            {
                var label = orderedDays.ElementAt(i);

                DayInfos.Add(new QuietHoursDayInfoViewModel(label, day));

                i++;
            }

            // Raised so the view refreshes after the items are added.
            RaisePropertyChanged(() => DayInfos);
        }

        private void InitQuietDaysByDefault(bool isEnabled)
        {

            // Switching off clears every selection, so the next save sends an empty day list.
            if (!isEnabled)
            {
                for (int i = 0; i < DayInfos.Count; i++)
                {
                    DayInfos[i].Selected = false;
                }
            }
            else
            {
                // Switching on restores the last loaded or saved days; if there are none, Saturday
                // and Sunday are selected.
                var days = _storedQuietDays;

                if (days != null && days.Any())
                {
                    foreach (var day in days)
                    {
                        var vm = DayInfos.FirstOrDefault(d => d.DayOfWeek == day);

                        if (vm != null)
                            vm.Selected = true;
                    }
                }
                else
                {
                    DayInfos.FirstOrDefault(d => d.DayOfWeek == DayOfWeek.Saturday).Selected = true;
                    DayInfos.FirstOrDefault(d => d.DayOfWeek == DayOfWeek.Sunday).Selected = true;
                }
            }
        }

        private async Task DoSaveQuietCommand()
        {
            // When editing is locked, nothing is fetched or written.
            if (!CanModifyConfig) return;

            IsLoading = true;

            this.IsBusy(true);

            try
            {
                // The current server configuration is fetched first. Fields this screen does not
                // edit keep their stored values, and the edited fields are overwritten below.
                var configResponse = await QuietHoursService.Instance.GetConfiguration();
                var conf = configResponse?.Configuration;

                // With no stored configuration, a new object is filled and sent instead.
                if (conf == null) conf = new DataObject.QuietHours.UserQuietHoursConfigurationSdo();

                conf.CanUserChangeValues = CanModifyConfig;
                conf.AreQuietHoursEnabled = AreQuietHoursEnabled;
                conf.QuietHoursStart = BeginTime;
                conf.QuietHoursEnd = EndTime;
                // Only the selected days are sent, in display order; if none are selected, the
                // list is empty.
                conf.QuietDays = DayInfos
                                        .Where(d => d.Selected)
                                        ?.Select(d => d.DayOfWeek)
                                        ?.ToList();

                await QuietHoursService.Instance.SaveConfiguration(new UpdateUserQuietHoursConfigurationRequest
                {
                    Configuration = conf
                });
                // Updated only after SaveConfiguration returns without throwing, so a failed save
                // keeps the previous days for a later re-enable.
                _storedQuietDays = conf.QuietDays?.ToList();
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                // On failure, the exception is logged and an error toast is shown. The busy state
                // is still cleared below, because the catch handles every exception.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Settings.TxtQuietHoursSaveError);
            }

            IsLoading = false;

            this.IsBusy(false);
        }

        private async Task DoShowBeginTimePicker()
        {
            // The picker is not opened while editing is locked or quiet hours are off.
            if (!CanModifyConfig || !AreQuietHoursEnabled) return;

            var time = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = BeginTime,
            });

            // A cancelled picker leaves the time unchanged.
            if (time == null) return;

            // Assigning through the setter updates the label and starts a save.
            BeginTime = time.Value;
        }

        private async Task DoShowEndTimePicker()
        {
            if (!CanModifyConfig || !AreQuietHoursEnabled) return;

            var time = await NavigationService.Instance.Navigate<NewTimePickerViewModel, NewTimePickerViewModel.Navigation, NavigationResults.TimeSpanResult>(new NewTimePickerViewModel.Navigation
            {
                InitialTime = EndTime,
            });

            if (time == null) return;

            // As with the begin time, the setter refreshes the label and starts a save.
            EndTime = time.Value;
        }

        private void DoDayClicked(QuietHoursDayInfoViewModel day)
        {
            // Taps are ignored while editing is locked or quiet days are off.
            if (!CanModifyConfig || !AreQuietDaysEnabled) return;

            day.Selected = !day.Selected;

            // Deselecting the last selected day turns quiet days off entirely. Through
            // InitQuietDaysByDefault(false), that clears all selections and saves.
            if (!day.Selected)
            {
                if (DayInfos != null && DayInfos.Any())
                {
                    var dayExists = DayInfos.FirstOrDefault(d => d.Selected);

                    if (dayExists == null)
                    {
                        AreQuietDaysEnabled = false;
                    }
                }
                else
                {
                    AreQuietDaysEnabled = false;
                }
            }

            // A save runs for every accepted tap. When the last day was deselected, this follows
            // the save already started by the AreQuietDaysEnabled setter.
            SaveQuietCommand.Execute();
        }

        public class Navigation
        {
        }
    }
}

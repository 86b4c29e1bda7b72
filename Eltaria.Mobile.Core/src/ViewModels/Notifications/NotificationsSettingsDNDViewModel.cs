/*
 * Lets the user turn quiet hours on for a chosen number of hours, or off, and keeps that state in
 * step with the configuration held by QuietHoursService. Initialize loads the stored
 * configuration, and a DoNotDisturbUntil that is still in the future switches the toggle on
 * without saving again. After that, each flip of AreDndEnabled runs SaveDNDCommand. The command
 * re-reads the configuration, writes an end time computed from the selected duration index, saves
 * it, and then logs the result or shows an error. The field
 * DndNeedToBeActivatedToDisplayExistingConfig tells the toggle setter whether a change came from
 * loaded data or from the user.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Org.Renlaro.EchoBoost.InformationContracts.Sdo;
using Eltaria.DataObject;
using Eltaria.DataObject.Notification;
using Eltaria.DataObject.QuietHours;
using Eltaria.DataObject.WebAPI.ApiRequests.QuietHours;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Favorites;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.QuietHours;
using Eltaria.Mobile.Core.Utils.Constants;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.EmbeddedResources;
using Settings = Eltaria.Mobile.EmbeddedResources.Settings;

namespace Eltaria.Mobile.Core.ViewModels.Notifications
{
    public class NotificationsSettingsDNDViewModel : BaseViewModel<NotificationsSettingsDNDViewModel.Navigation>
    {
        /// <summary>
        /// Durations in hours, parsed with int.Parse when saving. PositionOfSelectedDurationOption
        /// indexes this list, so position 2 gives "6" and an end time six hours after the current
        /// UTC time.
        /// </summary>
        public List<string> TmpListOfChoices = new List<string>()
                {
                    "1",
                    "3",
                    "6",
                    "12",
                    "24"
                };
        private bool _canModifyConfig;
        private bool _shouldShowDndLayout;
        private bool _shouldShowDndLayoutMaskView;

        /// <summary>
        /// Set just before the toggle is switched on from a loaded configuration, so that the
        /// AreDndEnabled setter skips the save. The setter clears it again after every change.
        /// </summary>
        private bool DndNeedToBeActivatedToDisplayExistingConfig;
        private DateTime _dndLastDateInConfig;
        private string _dndLastDateInConfigLabel;
        private bool _areDndEnabled;
        private int _positionOfSelectedDurationOption;

        public override Task Initialize()
        {
            return InitializeLogic();
        }

       

        public IMvxAsyncCommand SaveDNDCommand => new MvxAsyncCommand(DoSaveDNDCommand);

        public bool CanModifyConfig
        {
            get => _canModifyConfig;
            set => SetProperty(ref _canModifyConfig, value);
        }

        public bool ShouldShowDndLayout
        {
            get => _shouldShowDndLayout;
            set => SetProperty(ref _shouldShowDndLayout, value);
        }

        public bool ShouldShowDndLayoutMaskView
        {
            get => _shouldShowDndLayoutMaskView;
            set => SetProperty(ref _shouldShowDndLayoutMaskView, value);
        }

        public DateTime DndLastDateInConfig
        {
            get => _dndLastDateInConfig;
            set
            {
                // Stored in local time, then converted back to UTC for the comparison. A loaded
                // end time counts as active only while it is later than now.
                _dndLastDateInConfig = value.ToLocalTime();
                if (_dndLastDateInConfig.ToUniversalTime() > DateTime.UtcNow)
                {
                    DndLastDateInConfigLabel = _dndLastDateInConfig.ToShortTimeString();
                    // Setting this flag before AreDndEnabled lets the toggle show the loaded state
                    // without running SaveDNDCommand.
                    DndNeedToBeActivatedToDisplayExistingConfig = true;
                    AreDndEnabled = true;

                }
              
                // Raised whether or not the end time is still in the future. A past end time
                // leaves the label and the toggle unchanged.
                RaisePropertyChanged(() => DndLastDateInConfig);
            }
        }

        public string DndLastDateInConfigLabel
        {
            get => _dndLastDateInConfigLabel;
            set => SetProperty(ref _dndLastDateInConfigLabel, value);
        }

        public bool AreDndEnabled
        {
            get => _areDndEnabled;
            set
            {
                _areDndEnabled = value;
                // The mask view covers the duration layout while quiet hours are off.
                ShouldShowDndLayoutMaskView = !value;
                if (!_areDndEnabled)
                {
                    // Turning off resets the duration choice to the first entry and saves at once,
                    // and the save writes a null DoNotDisturbUntil.
                    PositionOfSelectedDurationOption = 0;
                    SaveDNDCommand.Execute();
                }
                else
                {
                    // Turning on saves with the currently selected duration, unless the change
                    // comes from the loaded configuration.
                    if (!DndNeedToBeActivatedToDisplayExistingConfig)
                    {
                        SaveDNDCommand.Execute();
                    }
                }

                DndNeedToBeActivatedToDisplayExistingConfig = false;
                RaisePropertyChanged(() => AreDndEnabled);
            }
        }

        public int PositionOfSelectedDurationOption
        {
            get => _positionOfSelectedDurationOption;
            set => SetProperty(ref _positionOfSelectedDurationOption, value);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            
        }

        private async Task InitializeLogic()
        {
            try
            {
                IsLoading = true;

                var config = await QuietHoursService.Instance.GetConfiguration();

                // GetConfiguration may return null or a result without a Configuration. In that
                // case CanModifyConfig and the toggle keep their current values.
                if (config?.Configuration != null)
                {
                    CanModifyConfig = config.Configuration.CanUserChangeValues;
                    if (config.Configuration.DoNotDisturbUntil.HasValue)
                    {
                        // Goes through the property setter, which may switch the toggle on and
                        // fill in the time label.
                        DndLastDateInConfig = config.Configuration.DoNotDisturbUntil.Value;
                    }
                    
                }

                IsLoading = false;
            }
            catch (Exception e)
            {
                // Failures are only logged, and the loading indicator is still cleared.
                AppLogger.Instance.TrackException(e);
                IsLoading = false;
            }

            return;
        }

        private async Task DoSaveDNDCommand()
        {
            IsLoading = true;
            this.IsBusy(true);
            try
            {
                
                // Re-read before each save so that the fields this view model does not edit are
                // sent back as stored. A missing configuration falls back to a new object.
                var dndConfigResult = await QuietHoursService.Instance.GetConfiguration();
                var dndConfig = dndConfigResult?.Configuration ?? new UserQuietHoursConfigurationSdo();

                dndConfig.CanUserChangeValues = CanModifyConfig;
                
                if (!AreDndEnabled)
                {
                    dndConfig.DoNotDisturbUntil = null;
                }
                else
                {
                    // The end time is UTC now plus the hours at the selected index; for example,
                    // index 0 gives now plus 1 hour.
                    dndConfig.DoNotDisturbUntil = (DateTime.UtcNow.AddHours(int.Parse(TmpListOfChoices[PositionOfSelectedDurationOption])));
                }

                var req = new UpdateUserQuietHoursConfigurationRequest()
                {
                    Configuration = dndConfig
                };

                var saveResult = await QuietHoursService.Instance.SaveConfiguration(req);
                if (saveResult != null && saveResult.Success)
                {
                    // The logged duration is the selected hour count as text, or "-1" when quiet
                    // hours were turned off.
                    var durationOfDnd = AreDndEnabled ? int.Parse(TmpListOfChoices[PositionOfSelectedDurationOption]).ToString() : "-1";
                    AppLogger.Instance.TrackEvent(
                        "DNDActivation",
                        new Dictionary<string, string>
                        {
                            {
                                "durationOfDnd", durationOfDnd
                            }
                        }
                    );

                }
                else
                {
                    // An unsuccessful result shows its own message as an error toast.
                    ToastMessagingService.Instance.SendToast(
                        this,
                        ToastMessageType.Error,
                        saveResult.Message
                    );
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported with the generic save-error text instead.
                AppLogger.Instance.TrackException(ex);
                ToastMessagingService.Instance.SendToast(
                    this,
                    ToastMessageType.Error,
                    Eltaria.Mobile.EmbeddedResources.Settings.TxtQuietHoursSaveError
                );
            }

            
            
            // Reached after both the normal path and the exception path, so the loading and busy
            // states are released.
            IsLoading = false;
            this.IsBusy(false);
        }

        public class Navigation
        {
           
        }
    }
}

/*
 * Base for the share and UGC calendar entries: holds the preview image flags and a scheduled time,
 * and formats that time according to the calendar display mode. The DisplayMode and ScheduledTime
 * setters raise change notifications for the derived IsCalendarDisplay and ScheduledTimeLabel,
 * since those have no backing fields.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using DataObject.Content.Tiles;
    using MvvmCross.ViewModels;
    using System;
    using DataObject.Content.Tiles.PostSocTiles;
    using EmbeddedResources;

    public class CalendarItemSubViewModel : MvxViewModel
    {
        private CalendarViewModel.DisplayModeEnum _displayMode;
        private string _isMultiphotoLabel;
        private bool _isMultiphoto;
        private bool _isVideo;
        private string _imageUrl;
        private DateTime _scheduledTime;

        public bool IsCalendarDisplay => DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar;

        public CalendarViewModel.DisplayModeEnum DisplayMode
        {
            get => _displayMode;
            // Raises directly instead of calling SetProperty, so the dependent properties are
            // notified even when the mode is unchanged.
            set {
                _displayMode = value;

                RaisePropertyChanged(() => DisplayMode);
                RaisePropertyChanged(() => IsCalendarDisplay);
                RaisePropertyChanged(() => ScheduledTimeLabel);
            }
        }

        public string IsMultiphotoLabel
        {
            get => _isMultiphotoLabel;
            set => SetProperty(ref _isMultiphotoLabel, value);
        }

        public bool IsMultiphoto
        {
            get => _isMultiphoto;
            set => SetProperty(ref _isMultiphoto, value);
        }

        public bool IsVideo
        {
            get => _isVideo;
            set => SetProperty(ref _isVideo, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public DateTime ScheduledTime
        {
            get => _scheduledTime;
            set {
                // Stored as local time, so ShouldDisplayCancelShare compares it against
                // DateTime.Now in the same zone.
                _scheduledTime = value.ToLocalTime();
                RaisePropertyChanged(() => ScheduledTime);
                RaisePropertyChanged(() => ScheduledTimeLabel);

                // ShouldDisplayCancelShare on the share subclass is computed from ScheduledTime,
                // so it is announced again here.
                if (this is CalendarShareViewModel shareViewModel)
                {
                    shareViewModel.RaisePropertyChanged(() => shareViewModel.ShouldDisplayCancelShare);
                }
            } 
        }

        public string ScheduledTimeLabel
        {
            // In Calendar mode this shows only the short time of day; in any other mode it shows
            // the long date.
            get => DisplayMode == CalendarViewModel.DisplayModeEnum.Calendar ? ScheduledTime.ToLocalTime().ToShortTimeString() : ScheduledTime.ToLocalTime().ToString("D");
        }

        /// <summary>
        /// Announces the three display-dependent properties one after another; because the method
        /// is async void, callers cannot wait for it to finish.
        /// </summary>
        public async void RaisePropertyChangedAfterDisplayUpdate()
        {
            await RaisePropertyChanged(() => DisplayMode);
            await RaisePropertyChanged(() => IsCalendarDisplay);
            await RaisePropertyChanged(() => ScheduledTimeLabel);
        }
    }
}

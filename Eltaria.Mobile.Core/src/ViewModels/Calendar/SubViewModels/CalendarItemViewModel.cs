/*
 * Wraps one calendar entry as either a share or a UGC item, identified by its post id and type,
 * and holds the matching sub view model. Display-mode changes are forwarded to whichever sub view
 * model is set, with the share one taking precedence.
 */
namespace Eltaria.Mobile.Core.ViewModels.Calendar.SubViewModels
{
    using System;
    using DataObject.Content.Tiles;
    using MvvmCross.ViewModels;

    public class CalendarItemViewModel : MvxViewModel
    {
        /// <summary>
        /// CalendarSubViewModel sets Share together with ShareVm and UGC together with UGCVm.
        /// </summary>
        public enum EventTypeEnum
        {
            Share,
            UGC,
        }

        private Guid _postId;
        private CalendarShareViewModel _shareVm;
        private CalendarUGCViewModel _ugcVm;
        private EventTypeEnum _scheduleType;

        public CalendarItemViewModel(Guid postId, EventTypeEnum type)
        {
            PostId = postId;
            ScheduleType = type;
        }

        public Guid PostId
        {
            get => _postId;
            set
            {
                _postId = value;

                RaisePropertyChanged(() => PostId);
            }
        }

        public CalendarShareViewModel ShareVm
        {
            get => _shareVm;
            // Assigning a share view model also refreshes its ShouldDisplayCancelShare, which
            // depends on the current time.
            set
            {
                _shareVm = value;

                RaisePropertyChanged(() => ShareVm);
                if (ShareVm != null)
                {
                    ShareVm.RaisePropertyChanged(() => ShareVm.ShouldDisplayCancelShare);
                }
            }
        }

        public CalendarUGCViewModel UGCVm
        {
            get => _ugcVm;
            set
            {
                _ugcVm = value;

                RaisePropertyChanged(() => UGCVm);
            }
        }

        public EventTypeEnum ScheduleType
        {
            get => _scheduleType;
            set
            {
                _scheduleType = value;
                RaisePropertyChanged(() => ScheduleType);
            }
        }

        /// <summary>
        /// When both sub view models are set, only ShareVm is updated; when neither is set, nothing
        /// happens.
        /// </summary>
        public void RaisePropertyChangedAfterDisplayUpdate(CalendarViewModel.DisplayModeEnum displayMode)
        {
            if (ShareVm != null)
            {
                ShareVm.DisplayMode = displayMode;
                ShareVm.RaisePropertyChangedAfterDisplayUpdate();
            }
            else if (UGCVm != null)
            {
                UGCVm.DisplayMode = displayMode;
                UGCVm.RaisePropertyChangedAfterDisplayUpdate();
            }
        }
    }
}

/*
 * Bindable bases for the step that picks when to share. They expose the schedule date with derived
 * short date and time labels, along with the target network, the screen labels and an abstract
 * ScheduleCommand. The generic subclass forwards MvvmCross's typed Prepare to PrepareImpl.
 * Comment, tagline choice and Post are carried as plain protected fields for subclasses to use
 * when scheduling.
 */
using System;
using System.Windows.Input;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Share.Base
{
    public abstract class ShareChooseScheduleOldBaseViewModel<TParam> : ShareChooseScheduleBaseViewModel, IMvxViewModel<TParam>
        where TParam : class
    {

        /// <summary>
        /// Subclasses read the navigation parameter here.
        /// </summary>
        protected abstract void PrepareImpl(TParam parameter);

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
    
    public abstract class ShareChooseScheduleBaseViewModel : BaseViewModel
    {
        private DateTime _scheduleDate;
        private SocialNetworkNameSdo _targetNetwork;
        private string _scheduleTitleLabel;
        private string _scheduleLabel;
        private string _postButtonLabel;
        private string _scheduleButtonLabel;
        
        /// <summary>
        /// These plain fields raise no notifications, so views cannot bind to changes in them.
        /// </summary>
        protected string Comment;
        protected bool IsCompanyTaglineChecked;
        protected EltariaPostSdo Post;
        
        
        /// <summary>
        /// Both labels are computed from ScheduleDate in the current culture. They refresh only
        /// through the setter's explicit notifications.
        /// </summary>
        public string DateLabel => ScheduleDate.ToString("d");

        public string TimeLabel => ScheduleDate.ToString("t");

        /// <summary>
        /// A plain ICommand, unlike the async commands on the scheduled-share base.
        /// </summary>
        public abstract ICommand ScheduleCommand { get; }

        public DateTime ScheduleDate
        {
            get => _scheduleDate;
            set
            {
                // The notifications for the two derived labels follow SetProperty, so views see
                // the new date before the labels refresh.
                SetProperty(ref _scheduleDate, value);
                RaisePropertyChanged(() => DateLabel);
                RaisePropertyChanged(() => TimeLabel);
            }
        }

        public SocialNetworkNameSdo TargetNetwork
        {
            get => _targetNetwork;
            set => SetProperty(ref _targetNetwork, value);
        }

        public string ScheduleTitleLabel
        {
            get => _scheduleTitleLabel;
            set => SetProperty(ref _scheduleTitleLabel, value);
        }

        public string ScheduleLabel
        {
            get => _scheduleLabel;
            set => SetProperty(ref _scheduleLabel, value);
        }

        public string PostButtonLabel
        {
            get => _postButtonLabel;
            set => SetProperty(ref _postButtonLabel, value);
        }

        public string ScheduleButtonLabel
        {
            get => _scheduleButtonLabel;
            set => SetProperty(ref _scheduleButtonLabel, value);
        }

        /// <summary>
        /// This applies the same rule as the scheduled-share base: reject dates past
        /// SchedulingMaxDays, in the past, or on today's day and month with fewer than 14 minutes
        /// to go. For example, with now at 09:30, 09:44 passes because 09:45 is not less than
        /// 09:45, while 09:43 fails.
        /// </summary>
        protected bool ScheduleDateIsNotValid()
        {
            var maxScheduledDate = DateTime.Now.AddDays(EltariaApp.Instance.CurrentCompanyParameters.SchedulingMaxDays);
            var atLeastFifteenFromNowTime = DateTime.Now.AddMinutes(15);

            return ScheduleDate > maxScheduledDate ||
                   ScheduleDate < DateTime.Now ||
                   (ScheduleDate.Day == DateTime.Now.Day &&
                    ScheduleDate.Month == DateTime.Now.Month &&
                    ScheduleDate.AddMinutes(1) < atLeastFifteenFromNowTime);
        }
    }
}

using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Share.Video;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.Mobile.Core.ViewModels.Share
{
    /// <summary>
    /// A video share the background worker is running, shown above the home screen: the post, the
    /// network it goes to, how far it is and its state, as of the last report.
    /// </summary>
    public class ShareWorkerItemViewModel : MvxNotifyPropertyChanged
    {
        private int _progress;
        private WorkerVideoShareStateSdo _state;

        public Guid JobId { get; set; }

        public string JobPostTitle { get; set; }

        public SocialNetworkNameSdo TargetNetwork { get; set; }

        public DateTime LastEditionDate { get; set; }

        public int Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public WorkerVideoShareStateSdo State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }
    }
}

/*
 * Mirrors the state of the shared global player onto bindable properties: the current item, its
 * progress in seconds, elapsed and remaining time labels, and its image. On initialize and each
 * time the view appears it subscribes to the player's item and progress events and pulls the
 * current item once. When the view disappears it unsubscribes. Both event handlers feed the same
 * label logic, built on AudioHelper.GetDuration. Subclasses extend InitializeLogic, RegisterEvents
 * and UnregisterEvents and must call the base versions, or the player subscriptions are lost.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;

namespace Eltaria.Mobile.Core.ViewModels.Audio
{
    /// <summary>
    /// Base for screens that mirror the shared player. They subscribe to player events on
    /// initialize and when the view appears, and unsubscribe when the view disappears.
    /// </summary>
    public abstract class BaseGlobalPlayerViewModel<TParam> : BaseViewModel<TParam> where TParam : class
    {
        private GlobalPlayerItem _currentItem;
        private double _currentProgress;
        private string _remainingDurationLabel;
        private string _trackImageUrl;
        private string _currentDurationLabel;

        #region Overrides of BaseViewModel

        /// <summary>
        /// Delegates to the virtual InitializeLogic so subclasses can add setup steps after the
        /// base subscriptions.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Removing first keeps a single subscription when the view appears right after initialize.
            UnregisterEvents();
            RegisterEvents();
            // Events fired while the view was hidden were missed, so the current state is read
            // directly instead of waiting for the next event.
            SetCurrentItem(XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerItem());
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();

            // Handlers are added again in ViewAppeared, so the view gets no player updates until
            // it appears again.
            CloseView();
        }

        #endregion

        /// <summary>
        /// The getter builds a new command on each read. The float argument reaches DoPlayPause,
        /// but that method does not use it.
        /// </summary>
        public IMvxCommand PlayPauseCommand => new MvxCommand<float>(DoPlayPause);

        public GlobalPlayerItem CurrentItem
        {
            get => _currentItem;
            set => SetProperty(ref _currentItem, value);
        }

        public double CurrentProgress
        {
            get => _currentProgress;
            set => SetProperty(ref _currentProgress, value);
        }

        public string RemainingDurationLabel
        {
            get => _remainingDurationLabel;
            set => SetProperty(ref _remainingDurationLabel, value);
        }

        public string TrackImageUrl
        {
            get => _trackImageUrl;
            set => SetProperty(ref _trackImageUrl, value);
        }

        public string CurrentDurationLabel
        {
            get => _currentDurationLabel;
            set => SetProperty(ref _currentDurationLabel, value);
        }

        /// <summary>
        /// Subscribes first, then reads the current item synchronously. The returned task is
        /// already completed.
        /// </summary>
        protected virtual Task InitializeLogic()
        {
            RegisterEvents();

            SetCurrentItem(XService.Instance.GlobalPlayerClient.GetCurrentGlobalPlayerItem());

            return Task.CompletedTask;
        }

        /// <summary>
        /// Virtual so subclasses can add more subscriptions. Keeping adds and removes in matching
        /// pairs lets ViewAppeared's remove-then-add step avoid duplicates for them too.
        /// </summary>
        protected virtual void RegisterEvents()
        {
            XService.Instance.GlobalPlayerClient.CurrentPlayingItemUpdated += AudioClient_CurrentPlayingItemUpdated;
            XService.Instance.GlobalPlayerClient.ProgressUpdated += AudioClient_ProgressUpdated;
        }

        protected virtual void UnregisterEvents()
        {
            XService.Instance.GlobalPlayerClient.CurrentPlayingItemUpdated -= AudioClient_CurrentPlayingItemUpdated;
            XService.Instance.GlobalPlayerClient.ProgressUpdated -= AudioClient_ProgressUpdated;
        }

        private void CloseView()
        {
            UnregisterEvents();
        }

        /// <summary>
        /// Progress is in seconds, because it is subtracted from Duration.TotalSeconds. For a 180 s
        /// track at progress 45, the remaining value is 135 and the label is "-" followed by
        /// GetDuration(135).
        /// </summary>
        private void AudioClient_ProgressUpdated(object sender, double progress)
        {
            CurrentProgress = progress;
            CurrentDurationLabel = AudioHelper.GetDuration(progress);

            double remaining = CurrentItem.Duration.TotalSeconds - progress;
            RemainingDurationLabel = "-" + AudioHelper.GetDuration(remaining);
        }

        private void AudioClient_CurrentPlayingItemUpdated(object sender, GlobalPlayerItem e)
        {
            SetCurrentItem(e);
        }

        /// <summary>
        /// Elapsed time comes from CurrentDuration and remaining time from Duration minus
        /// CurrentDuration. For example, 3:00 minus 1:00 gives 120 seconds, labelled with a leading
        /// "-". CurrentProgress is set in seconds, the same unit as the progress event.
        /// </summary>
        private void SetCurrentItem(GlobalPlayerItem item)
        {
            CurrentItem = item;
            CurrentDurationLabel = AudioHelper.GetDuration(CurrentItem.CurrentDuration.TotalSeconds);
            var remainingDuration = CurrentItem.Duration - CurrentItem.CurrentDuration;
            RemainingDurationLabel = "-" + AudioHelper.GetDuration(remainingDuration.TotalSeconds);

            TrackImageUrl = CurrentItem.Image;
            CurrentProgress = item.CurrentDuration.TotalSeconds;
        }

        /// <summary>
        /// The choice uses IsPlaying from the last item snapshot received, not a fresh query to the
        /// player.
        /// </summary>
        private void DoPlayPause(float progress)
        {
            if (CurrentItem.IsPlaying)
            {
                XService.Instance.GlobalPlayerClient.PausePlayer();
            }
            else
            {
                XService.Instance.GlobalPlayerClient.ResumePlayer();
            }
        }
    }
}

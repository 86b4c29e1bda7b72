/*
 * Carries upload progress for binding, with change notifications on each property. There are
 * separate constructors for a byte count, an explicit percentage and a completion state. The
 * byte-count constructor adds to static counters shared by all instances, so UploadedBytes keeps
 * growing across instances until reset. It maps bytes to at most 90 percent, which leaves 100 to
 * the completion constructor.
 */
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.Services.Ugc
{
    public class UploadProgressViewModel : MvxNotifyPropertyChanged
    {
        private int _progressPercentage;

        public UploadProgressViewModel()
        {
        }
        public UploadProgressViewModel(long currentlyUploadedBytes)
        {
            IsCompleted = false;
            // Adds to the shared static total, so each instance reports the running amount rather
            // than this chunk alone.
            UploadedBytes += currentlyUploadedBytes;

            // A zero-byte chunk leaves the percentage at its default of 0.
            if (currentlyUploadedBytes == 0)
                return;

            // Avoids dividing by zero when no total has been set.
            if (TotalBytesToUpload == 0)
            {
                ProgressPercentage = 0;
                return;
            }

            // Scales to 90; for example, 500 of 1000 bytes gives 0.5 × 90 = 45.
            ProgressPercentage = (int)System.Math.Round(((double)UploadedBytes / TotalBytesToUpload) * 90);

            // Caps the value at 90 when uploaded bytes reach or pass the total.
            ProgressPercentage = ProgressPercentage >= 90 ? 90 : ProgressPercentage;

        }

        public UploadProgressViewModel(int percentage)
        {
            ProgressPercentage = percentage;
            IsCompleted = false;
        }

        /// <summary>
        /// Sets 100 percent even when isCompleted is false.
        /// </summary>
        public UploadProgressViewModel(bool isCompleted)
        {
            ProgressPercentage = 100;
            IsCompleted = isCompleted;
        }

        /// <summary>
        /// Static and shared across every instance; it must be set before byte-based instances can
        /// report anything above 0.
        /// </summary>
        public static long TotalBytesToUpload;
        public static long UploadedBytes;

        public int ProgressPercentage
        {
            get => _progressPercentage;
            set => SetProperty(ref _progressPercentage, value, nameof(ProgressPercentage));
        }

        private bool _isCompleted;
        public bool IsCompleted
        {
            get => _isCompleted;
            set
            {
                SetProperty(ref _isCompleted, value, nameof(IsCompleted));
                RaisePropertyChanged(() => IsCompleted);
            }
        }

        private bool _isCancelled;
        public bool IsCancelled
        {
            get => _isCancelled;
            set
            {
                SetProperty(ref _isCancelled, value, nameof(IsCancelled));
                RaisePropertyChanged(() => IsCancelled);
            }
        }
    }
}

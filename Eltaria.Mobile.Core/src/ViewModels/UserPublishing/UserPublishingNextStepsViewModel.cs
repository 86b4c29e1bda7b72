/*
 * A step that asks the user what to do next: share now, schedule, or cancel. Each command closes
 * this view model and returns a NextStepNavigationResult with the chosen NextStepType. A caller
 * that awaits a result from navigation gets that choice.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Content;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public class UserPublishingNextStepsViewModel : BaseViewModel, IMvxViewModelResult<NextStepNavigationResult>
    {
            /// <summary>
            /// Completion source for closing, declared for MvvmCross's view-model-result contract.
            /// </summary>
            public TaskCompletionSource<object> CloseCompletionSource { get; set; }

            /// <summary>
            /// Each command property builds a new MvxAsyncCommand every time it is read.
            /// </summary>
            public IMvxAsyncCommand ShareNowCommand => new MvxAsyncCommand(DoShareNow);

            public IMvxAsyncCommand ScheduleCommand => new MvxAsyncCommand(DoSchedule);

            public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(DoCancel);

            private Task DoShareNow()
            {
                return NavigationService.Instance.Close(this, new NextStepNavigationResult(NextStepType.ShareNow));
            }

            private Task DoSchedule()
            {
                return NavigationService.Instance.Close(this, new NextStepNavigationResult(NextStepType.Schedule));
            }

            private Task DoCancel()
            {
                // Cancel also returns a result instead of closing without one, so the caller
                // always gets a NextStepType.
                return NavigationService.Instance.Close(this, new NextStepNavigationResult(NextStepType.Cancel));
            }
    }
}

/*
 * Lets the user pick a GIF and returns it as this view model's result. Initialize subscribes to
 * selection messages on the main thread. A selection closes the view model with that GIF.
 * Destroying the view drops the subscription and cancels any result still pending.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Gif;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Gifs;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Gifs
{
    public class GifChooserViewModel : BaseViewModel<GifChooserViewModel.Navigation, GifItemSdo>
    {
        public class Navigation
        {
        }

        /// <summary>
        /// Passed by ref so that subscribing and unsubscribing can store and clear the token.
        /// </summary>
        private MvxSubscriptionToken _gifSelectedToken;


        public override Task Initialize()
        {
            return InitializeLogic();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Cleanup runs before the base teardown.
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
        }

        private Task InitializeLogic()
        {
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<GifSelectedMessage>(ref _gifSelectedToken, OnGifSelected);

            return Task.CompletedTask;
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            EltariaMvxMessenger.Instance.Unsubscribe<GifSelectedMessage>(ref _gifSelectedToken);

            // Cancels only when the view is finishing and no result has been set, so an awaiting
            // caller gets a canceled task.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                CloseCompletionSource?.TrySetCanceled();
            }
        }

        /// <summary>
        /// Because this is async void, exceptions from Close never reach the messenger.
        /// </summary>
        private async void OnGifSelected(GifSelectedMessage message)
        {
            await NavigationService.Instance.Close(this, message.SelectedGif);
        }
    }
}

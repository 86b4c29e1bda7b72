/*
 * Base for screens that link, relink or unlink social sign-in providers. While the view is
 * visible, it listens on the app messenger for provider authorization messages, which it hands to
 * AuthenticationHelper with this screen's view location. It also listens for social action
 * acknowledgements, which reset the sharing flag. Subscriptions are made when the view appears and
 * dropped when it is destroyed or disposed, and the three commands pass provider requests to
 * AuthenticationHelper with the same location and the view model's cancellation token.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.SocialActions.Messages.Events;
using Eltaria.Mobile.Core.ViewModels.Access;

namespace Eltaria.Mobile.Core.ViewModels.Base
{
    public abstract class BaseOAuthViewModel: BaseViewModel, IDisposable
    {
        /// <summary>
        /// Passed to every AuthenticationHelper call, both from commands and from incoming
        /// messages.
        /// </summary>
        private readonly ViewLocation _viewLocation;
        private bool _isSharing;
        /// <summary>
        /// Passed by ref to the messenger's subscribe and unsubscribe calls.
        /// </summary>
        protected MvxSubscriptionToken AcknowledgementToken;
        protected MvxSubscriptionToken MvxProviderActionToken;

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            DoViewAppearing();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            DoViewDestroy();
        }

        #region Commands

        public IMvxAsyncCommand<SocialNetworkAssociation> ReconnectProviderCommand =>
            new MvxAsyncCommand<SocialNetworkAssociation>(DoReconnectProvider);

        public IMvxAsyncCommand<AccessProviderTypeSdo> AddProviderCommand =>
            new MvxAsyncCommand<AccessProviderTypeSdo>(DoAddProvider);

        public IMvxAsyncCommand<AccessProviderTypeSdo> RemoveProviderCommand =>
            new MvxAsyncCommand<AccessProviderTypeSdo>(DoRemoveProvider);

        #endregion

        protected BaseOAuthViewModel(
            ViewLocation socialAuthorizationLocation,
            bool initRefreshCommand = false)
        {
            _viewLocation = socialAuthorizationLocation;
        }

        /// <summary>
        /// Disposal skips unsubscribing while a share is in progress and on Android, where
        /// ViewDestroy still unsubscribes.
        /// </summary>
        public void Dispose()
        {
            if(_isSharing)
                return;

            if (EltariaApp.Instance.CurrentDevice.Os != DeviceName.Droid)
            {
                UnsubscribeAuthenticationToken();
            }
        }

        void DoViewAppearing()
        {
            SubscribeAuthenticationToken();
        }

        void DoViewDestroy()
        {
            UnsubscribeAuthenticationToken();
        }

        protected void UnsubscribeAuthenticationToken()
        {
            // Unsubscribe failures are swallowed, so running this from both ViewDestroy and
            // Dispose does not throw here.
            try
            {
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgProviderAuthorization>(ref MvxProviderActionToken);
                EltariaMvxMessenger.Instance.Unsubscribe<MvxMsgSocialActionSucceed>(ref AcknowledgementToken);
            }
            catch
            {
                // ignored
            }
        }

        protected void SubscribeAuthenticationToken()
        {
            // Handlers run on the main thread; the lambda starts the asynchronous handler, but the
            // messenger does not await its completion.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgProviderAuthorization>(
                ref MvxProviderActionToken,
                async (message) => { await OnProviderActionMessageReceived(message); });

            EltariaMvxMessenger.Instance.SubscribeOnMainThread<MvxMsgSocialActionSucceed>(
                ref AcknowledgementToken,
                OnShareFinished);
        }

        async Task OnProviderActionMessageReceived(MvxMsgProviderAuthorization message)
        {
            await AuthenticationHelper.Instance.OnProviderActionMessageReceived(
                _viewLocation, 
                message,
                CancellationToken);
        }

        /// <summary>
        /// An override that does not call the base leaves _isSharing unchanged, which keeps Dispose
        /// from unsubscribing.
        /// </summary>
        protected virtual void OnShareFinished(MvxMsgSocialActionSucceed acknowledgement)
        {
            _isSharing = false;
        }

        /// <summary>
        /// Relinking reuses the association's own provider and authorization mode, whereas adding
        /// always uses SocialAuthorizationMode.Add.
        /// </summary>
        Task DoReconnectProvider(SocialNetworkAssociation sna)
        {
            return AuthenticationHelper.Instance.ProcessSocialProviderAsync(
                _viewLocation, 
                sna.AccessProvider, 
                sna.AuthorizationMode,
                CancellationToken);
        }

        Task DoAddProvider(AccessProviderTypeSdo provider)
        {
            return AuthenticationHelper.Instance.ProcessSocialProviderAsync(
                _viewLocation, 
                provider,
                SocialAuthorizationMode.Add,
                CancellationToken);
        }

        Task DoRemoveProvider(AccessProviderTypeSdo provider)
        {
            return AuthenticationHelper.Instance.RemoveProviderAsync(
                _viewLocation, 
                provider,
                false, 
                CancellationToken);
        }
    }

    /// <summary>
    /// Adds MvvmCross parameter passing: Prepare forwards the navigation parameter to PrepareImpl,
    /// which subclasses implement.
    /// </summary>
    public abstract class BaseOAuthViewModel<TParam> : BaseOAuthViewModel, IMvxViewModel<TParam>
        where TParam : class
    {
        protected abstract void PrepareImpl(TParam parameter);

        protected BaseOAuthViewModel(
            ViewLocation socialAuthorizationLocation) :
            base(
                socialAuthorizationLocation, false)
        {
        }

        public void Prepare(TParam parameter)
        {
            PrepareImpl(parameter);
        }
    }
}

/*
 * Holds the small types used around sign-in and registration. These are an event-args class that
 * carries a busy flag with its handler delegate, two result objects reporting the outcome of a
 * provider sign-in or a plain sign-in, and a view model for the cancel-registration modal. That
 * modal's two commands each publish a CloseModalMessage for the root view model it was given,
 * through the shared messenger instance.
 */
using MvvmCross.Commands;
using System;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.Mobile.Core.CrossPlugins.SocialAuth;
using Eltaria.Mobile.Core.Messenging;
using AccessResources = Eltaria.Mobile.EmbeddedResources.Access;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.DataObject.BiometricAuth;

namespace Eltaria.Mobile.Core.ViewModels.Access

{
    public class AuthenticationEvents
    {
        public class AuthenticationBusyEvent : EventArgs
        {
            /// <summary>
            /// Fixed at construction, so each event instance reports a single busy state to its
            /// listeners.
            /// </summary>
            public readonly bool IsBusy;

            public AuthenticationBusyEvent(bool isBusy)
            {
                IsBusy = isBusy;
            }
        }

        public delegate void AuthenticationBusyEventEventHandler(object sender, AuthenticationBusyEvent e);
    }

    public class ProviderSignInResult
    {
        public bool Success { get; set; }

        public bool ProceedToRegistrationNeeded { get; set; }

        public string RequestJoinCompanyKey { get; set; }

        /// <summary>
        /// Null when the result carries no biometric id.
        /// </summary>
        public Guid? BiometricId { get; set; }

        public CompanyDetailForRegistration RequestJoinCompanyDetail { get; set; }

    }

    public class SignInResult
    {
        public bool Success { get; set; }
    }

    public class CancelRegistrationViewModel : BaseViewModel
    {
        /// <summary>
        /// Passed unchanged into each CloseModalMessage this view model publishes.
        /// </summary>
        private readonly object _rootViewModel;

        /// <summary>
        /// A new MvxCommand is built on every read of this property, and the same holds for
        /// CancelCommand.
        /// </summary>
        public IMvxCommand ContinueCommand => new MvxCommand(DoContinue);

        public IMvxCommand CancelCommand => new MvxCommand(DoCancel);

        public string CancelRegistrationTitle => AccessResources.CancelRegistrationTitle;
        public string ContinueButtonLabel => AccessResources.ContinueRegistrationButtonLabel;
        public string CancelButtonLabel => AccessResources.CancelRegistrationButtonLabel;

        public CancelRegistrationViewModel(object rootViewModel)
        {
            _rootViewModel = rootViewModel;
        }

        private void DoContinue()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));
        }

        private void DoCancel()
        {
            EltariaMvxMessenger.Instance.Publish(new CloseModalMessage(_rootViewModel));
        }
    }
}

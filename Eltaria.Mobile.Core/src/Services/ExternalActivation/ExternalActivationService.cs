using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.ExternalActivation.Handlers;

namespace Eltaria.Mobile.Core.Services.ExternalActivation
{
    /// <summary>
    /// Runs what opens the app from outside (a link, a push notification), published as an
    /// ExternalActivationMessage. Invitation and password reset links run at once, since they do
    /// not need a signed-in user. Any other activation runs at once when the root screen is up;
    /// otherwise it is kept until the root screen pings with checkIfFullActivationNeeded.
    /// </summary>
    public class ExternalActivationService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static ExternalActivationService _instance;

        private readonly InvitationActivationHandler _invitationHandler = new InvitationActivationHandler();
        private readonly Dictionary<ExternalActivationUtils.ActivationType, ExternalActivationHandler> _handlers;
        private MvxSubscriptionToken _activationToken;

        public static ExternalActivationService Instance
        {
            get
            {
                Initialize();
                return _instance;
            }
        }

        public static void Initialize()
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ExternalActivationService();
                        _instance.Subscribe();
                    }
                }
        }

        private ExternalActivationService()
        {
            _handlers = new Dictionary<ExternalActivationUtils.ActivationType, ExternalActivationHandler>
            {
                { ExternalActivationUtils.ActivationType.ViewPost, new ViewPostActivationHandler() },
                { ExternalActivationUtils.ActivationType.Push, new ToastActivationHandler() },
                { ExternalActivationUtils.ActivationType.Invitation, _invitationHandler },
                { ExternalActivationUtils.ActivationType.Channel, new ChannelActivationHandler() },
                { ExternalActivationUtils.ActivationType.ChallengeDetail, new ChallengeActivationHandler() },
                { ExternalActivationUtils.ActivationType.SMC, new SupportMyCauseActivationHandler() },
                { ExternalActivationUtils.ActivationType.MediaDrive, new MediaDriveActivationHandler() },
                { ExternalActivationUtils.ActivationType.Competition, new CompetitionActivationHandler() },
                { ExternalActivationUtils.ActivationType.ForgottenPassword, new ForgottenPasswordResetActivationHandler() }
            };
        }

        /// <summary>
        /// True between the root screen's ping and the sign-out's ping with false.
        /// </summary>
        public bool IsRootVmActive { get; private set; }

        /// <summary>
        /// The last activation, until it has run or is cleared.
        /// </summary>
        public ExternalActivationMessage CachedMessage { get; private set; }

        public ExternalActivationMessage GetCachedMessage() => CachedMessage;

        public void ClearCachedMessage() => CachedMessage = null;

        /// <summary>
        /// The key of the last invitation link, Guid.Empty when there is none.
        /// </summary>
        public Guid InvitationKey() => _invitationHandler.InvitationKey;

        public void CleanInvitationKey() => _invitationHandler.InvitationKey = Guid.Empty;

        /// <summary>
        /// Tells whether the root screen is up. With checkIfFullActivationNeeded, a kept
        /// activation runs now.
        /// </summary>
        public async Task RootVmPing(bool isRootVmActive = true, bool checkIfFullActivationNeeded = false)
        {
            IsRootVmActive = isRootVmActive;

            if (!isRootVmActive || !checkIfFullActivationNeeded || CachedMessage == null)
                return;

            var message = CachedMessage;
            CachedMessage = null;
            await Run(message);
        }

        private void Subscribe()
        {
            EltariaMvxMessenger.Instance.Subscribe<ExternalActivationMessage>(ref _activationToken, OnActivation, MvxReference.Strong);
        }

        private async void OnActivation(ExternalActivationMessage message)
        {
            if (message == null)
                return;

            CachedMessage = message;

            if (IsRootVmActive
                || message.ActivationType == ExternalActivationUtils.ActivationType.Invitation
                || message.ActivationType == ExternalActivationUtils.ActivationType.ForgottenPassword)
            {
                // An invitation stays kept: the sign-in screen reads it when no user is signed in.
                if (message.ActivationType != ExternalActivationUtils.ActivationType.Invitation)
                    CachedMessage = null;

                await Run(message);
            }
        }

        /// <summary>
        /// A link to another site opens in the browser. Failures are logged.
        /// </summary>
        private async Task Run(ExternalActivationMessage message)
        {
            try
            {
                if (_handlers.TryGetValue(message.ActivationType, out var handler))
                {
                    await handler.Process(message.ActivationPayload, CancellationToken.None);
                }
                else if (message.ActivationType == ExternalActivationUtils.ActivationType.OpenPage)
                {
                    XService.Instance.WebBrowser.ShowWebPage(message.ActivationPayload);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}

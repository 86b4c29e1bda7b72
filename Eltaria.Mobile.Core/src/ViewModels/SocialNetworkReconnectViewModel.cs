using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Base;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;

namespace Eltaria.Mobile.Core.ViewModels.SocialNetworks
{
    /// <summary>
    /// Dialog asking the user to connect a social network account again, when its token expired
    /// or lacks a permission. Confirming starts the provider's authorization and sends again the
    /// share that failed, if any; the dialog closes with Done, or Cancel when refused.
    /// </summary>
    public class SocialNetworkReconnectViewModel : BaseOAuthViewModel<SocialNetworkReconnectViewModel.Navigation>, IMvxViewModel<SocialNetworkReconnectViewModel.Navigation, EnumResult>
    {
        public SocialNetworkReconnectViewModel() : base(ViewLocation.UgcPopupSettings)
        {
        }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public Navigation Nav { get; set; }

        public string Title => EmbeddedResources.Share.TxtSocialReconnectTitle;

        public string Message => EmbeddedResources.Share.TxtSocialReconnectLabel;

        public string ConfirmLabel => EmbeddedResources.Share.TxtSocialReconnectConfirmButtonLabel;

        public string CancelLabel => EmbeddedResources.Share.TxtSocialReconnectCancelButtonLabel;

        public IMvxAsyncCommand ConfirmCommand => new MvxAsyncCommand(DoConfirm);

        public IMvxAsyncCommand CancelCommand => new MvxAsyncCommand(() => NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Cancel)));

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        private async Task DoConfirm()
        {
            await AuthenticationHelper.Instance.ProcessSocialProviderAsync(ViewLocation.UgcPopupSettings, Nav.Provider, Nav.AuthorizationMode, CancellationToken);

            if (Nav.Request != null)
            {
                ShareService.Instance.Share(Nav.Request);
            }

            await NavigationService.Instance.Close(this, new EnumResult(SimpleResultType.Done));
        }

        public class Navigation
        {
            public AccessProviderTypeSdo Provider { get; set; }

            public SocialAuthorizationMode AuthorizationMode { get; set; }

            /// <summary>
            /// Set when the network needs a business account (Instagram).
            /// </summary>
            public bool IsBusinessAccountNeeded { get; set; }

            /// <summary>
            /// The share that failed, sent again once reconnected.
            /// </summary>
            public ShareRequest Request { get; set; }

            public static Navigation Create(AccessProviderTypeSdo provider, SocialAuthorizationMode authorizationMode, bool isBusinessAccountNeeded = false, ShareRequest request = null)
            {
                return new Navigation
                {
                    Provider = provider,
                    AuthorizationMode = authorizationMode,
                    IsBusinessAccountNeeded = isBusinessAccountNeeded,
                    Request = request,
                };
            }
        }
    }
}
